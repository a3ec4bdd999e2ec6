/*
 * Shows a privacy dialog on first run. A stored privacyvalue of 0 hides the ambulance, mutes the
 * music and opens the dialog. Continue is enabled only while t and one of the first four toggles
 * are on. Clicking it requests a banner, restores the scene and stores 1, so later starts skip the
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;
public class Privacychecker : MonoBehaviour
{

    int value;



    // Use this for initialization

    public AudioSource source;

    public Toggle t;
    public Button con;

    public GameObject privacydialog;

    public GameObject musicbackground;

    public Toggle[] toogles;
	public GameObject ambulance;

	public admobads ads;
    void Start()
    {
        value = PlayerPrefs.GetInt("privacyvalue", 0);
        PlayerPrefs.SetInt("privacyvalue", value);

        if (value == 0)
        {
			ambulance.SetActive (false);
            musicbackground.transform.GetComponent<AudioSource>().mute = true;

            privacydialog.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // With t on, the toggles are checked in order up to index 3, so the array needs four
        // entries.
        if (t.isOn && toogles[0].isOn)
        {
            con.interactable = true;
        }
        else if (t.isOn && toogles[1].isOn)
        {
            con.interactable = true;
        }
        else if (t.isOn && toogles[2].isOn)
        {
            con.interactable = true;
        }
        else if (t.isOn && toogles[3].isOn)
        {
            con.interactable = true;
        }
        else
        {
            con.interactable = false;
        }
    }
    public void Onagecheck(string s)
    {
        print("Child was " + s);
        PlayerPrefs.SetString ("agecheck", s);
    }

    public void OnContinueclick()
    {
		ads.requestbanner ();
		ambulance.SetActive (true);
			PlayerPrefs.SetInt ("privacyvalue", 1);
        musicbackground.transform.GetComponent<AudioSource>().mute = false;
        value = 1;

        privacydialog.SetActive(false);
    }
}
