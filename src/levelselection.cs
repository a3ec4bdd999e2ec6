/*
 * Runs the level selection screen, with progress kept in PlayerPrefs. "unlock" counts how many
 * levels, from the first, are open. A level button whose first child is active counts as locked.
 * Start and Onwatchvideounlockclick hide that child on each unlocked button. onclick accepts only
 * unlocked levels: it highlights the choice, types its mission text letter by letter through
 * autotype and saves the 1-based level number under "levelvalue" before OnPlayclick loads the
 * gameplay scene. Other handlers show an interstitial through the admobads component, change scene
 * or open external pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
public class levelselection : MonoBehaviour {


	int unlockvalue;

	void Start () {
		
		Time.timeScale = 1;
		ads = GameObject.Find ("admobads");
		ads.GetComponent<admobads> ().requestintersitial ();



		heartsvalue = PlayerPrefs.GetInt ("heartsvalue", 0);
		hearttext.text = heartsvalue.ToString ();

		soundvalue = PlayerPrefs.GetInt ("soundvalue", 1);
		if (soundvalue == 1) {
			source.mute = false;
		}
		else {
			source.mute = true;
		}

		// The default of 1 leaves the first level open on a fresh install, and writing it back
		// stores that default. For example, with unlock = 3 and ten buttons, only buttons 0 to 2
		// lose their first child. The Length bound stops a count above the number of buttons from
		// indexing past the array.
		unlockvalue = PlayerPrefs.GetInt ("unlock", 1);

		PlayerPrefs.SetInt ("unlock", unlockvalue);

		for (int i = 0; i < unlockvalue && i < levels.Length; i++) {
			levels [i].transform.GetChild (0).gameObject.SetActive (false);
		}
			



	}


	// Update is called once per frame
	void Update () {

	}
		
	public Text hearttext;
	public GameObject[] levels;
	public GameObject loading;
	int soundvalue;
	public AudioSource source;
	public string[] leveltext;


	public AudioClip btnsound;

	public Text missiontext;
	int textvalue;

	public void Onwatchvideounlockclick() {
		// Start has already stored the key, so this reads the current count rather than the zero
		// that GetInt returns for a missing key.
		int unlockcheck = PlayerPrefs.GetInt ("unlock");
		unlockcheck += 1;
		PlayerPrefs.SetInt ("unlock", unlockcheck);
		for (int i = 0; i < unlockcheck && i < levels.Length; i++) {
			levels [i].transform.GetChild (0).gameObject.SetActive (false);
		}
	}


	/// <summary>
	/// Adds one character of leveltext[textvalue] to missiontext every 0.05 seconds. It is started
	/// by name so that onclick can stop a run that is still typing.
	/// </summary>
	IEnumerator autotype()
	{
		foreach (char letter in leveltext[textvalue].ToCharArray())
		{
			missiontext.text += letter;

			yield return new WaitForSeconds(.05f);
		}

	}


	int heartsvalue;

	public AudioClip lockedsound;
	public void onclick(int n) {
		source.PlayOneShot (btnsound);
		// n is 1-based, so button n sits at index n - 1.
		if (!(levels [n - 1].transform.GetChild (0).gameObject.activeInHierarchy)) {
			for (int i = 0; i < 10; i++) {
				levels [i].GetComponent<Image> ().color = Color.white;
			}
			levels[n-1].GetComponent<Image>().color = Color.cyan;
			textvalue = n-1;

			// Stopping the old run before clearing the text keeps two runs from mixing their
			// letters into one label.
			StopCoroutine ("autotype");
			missiontext.text = null;
			StartCoroutine ("autotype");
				PlayerPrefs.SetInt ("levelvalue",n);
			} 
		else {
			source.PlayOneShot (lockedsound);
		}
	}

	public GameObject ads;
	public void OnPlayclick() {
			ads.GetComponent<admobads> ().requestintersitial ();
			ads.GetComponent<admobads> ().showinterstialad ();


		loading.SetActive (true);
		source.PlayOneShot (btnsound);
		SceneManager.LoadScene ("gameplay");
		
	}

	public void Onbackclick() {
		ads.GetComponent<admobads> ().requestintersitial ();
		ads.GetComponent<admobads> ().showinterstialad ();
		source.PlayOneShot (btnsound);
		loading.SetActive (true);
		SceneManager.LoadScene ("mainmenu");
	}

	public void OpenCarstuntsGame()
	{
		source.PlayOneShot(btnsound);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.carstuntsdriving");
	}
		
	public void Openfacebookpage() { 
		source.PlayOneShot (btnsound);
		Application.OpenURL ("https://www.facebook.com/samplestudio/?epa=SEARCH_BOX");
	}


	public void Onrateus() {
		source.PlayOneShot (btnsound);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.emergencyambulancerescuedriver");
	}
	public void moreapps() {
		source.PlayOneShot (btnsound);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.emergencyambulancerescuedriver");
	}

	public void Openinstapage() {
		source.PlayOneShot (btnsound);
		Application.OpenURL("https://www.instagram.com/samplestudio/");
	}

	public void Opentwiitterpage() {
		source.PlayOneShot (btnsound);
		Application.OpenURL("https://twitter.com/samplestudio");
	}

	public void Openlinkedinpage() {
		source.PlayOneShot (btnsound);
		Application.OpenURL("https://www.linkedin.com/in/samplestudio/");
	}



}
