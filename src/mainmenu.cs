using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour {

	public GameObject ambulance;
	public GameObject particlesystem;
	public GameObject loading;
	int soundvalue;
	public AudioSource source;

	public AudioClip btnsound;

	public Texture[] Ambulancetex;
	public Material Ambulancemat;
	int texturevalue;
	int heartsvalue;
	int AmbulanceUnlockvalue;
	public GameObject Unlockbutton;

	public Text heartstext;
	public Text equipbutton;
	int ambulancecolor;

	public GameObject[] dots;
	public AudioClip lockambulancesound;
	private string mainmenutextstring = "City is Full of Danger Many Incident Occur with Times but We have to Rescue all Civillians for Humanity and to GetOur Job Done.We also Face Hard time duringRescue So be Ready to Face Because we have a great job to do So lets Start the Job. ";
	public Text cityguidtext;

	public GameObject videobtn;

	public GameObject ads;

	IEnumerator autotype()
	{
		foreach (char letter in mainmenutextstring.ToCharArray())
		{
			cityguidtext.text += letter;


			yield return new WaitForSeconds(.1f);
		}


	}

	void Start () {

		ads = GameObject.Find ("admobads");
		ads.GetComponent<admobads> ().requestintersitial ();

		StartCoroutine ("autotype");


		soundvalue = PlayerPrefs.GetInt ("soundvalue", 1);


		heartsvalue = PlayerPrefs.GetInt ("heartsvalue", 0);
		heartstext.text = heartsvalue.ToString ();
		// Writing the read values back stores their defaults. Later GetInt calls without a
		// default, as in OnNextClick, then find a stored value.
		AmbulanceUnlockvalue = PlayerPrefs.GetInt ("AmbulanceUnlockvalue", 0);

		PlayerPrefs.SetInt ("AmbulanceUnlockvalue", AmbulanceUnlockvalue);

		ambulancecolor = PlayerPrefs.GetInt ("Ambulancecolor", 0);
		PlayerPrefs.SetInt ("Ambulancecolor", ambulancecolor);
		if (ambulancecolor == 1) {
			equipbutton.text = "Equip";
		} else {
			equipbutton.text = "Equiped";
		}
		// The material always starts on the first texture, matching texturevalue's initial 0,
		// whatever skin is stored as equipped.
		Ambulancemat.SetTexture("_MainTex",Ambulancetex[0]);

		if (soundvalue == 1) {
			source.mute = false;
		}
		else {
			source.mute = true;
		}

	}


	// Update is called once per frame
	void Update () {

	}

	public void Onexitclick() {
		source.PlayOneShot (btnsound);

		ads.GetComponent<admobads> ().requestintersitial ();
		ads.GetComponent<admobads> ().showinterstialad ();
	}




	public void Play() {
		ads.GetComponent<admobads> ().requestintersitial ();
		ads.GetComponent<admobads> ().showinterstialad ();
		loading.SetActive (true);
		source.PlayOneShot (btnsound);
		ambulance.SetActive (false);
		SceneManager.LoadScene ("levelselection");
	}
		

	public void yesclick() {
		Application.Quit ();
	}

	public void seconscene() {
		SceneManager.LoadScene ("New Scene");
	}

	/// <summary>
	/// n == 1 unmutes, and any other value mutes. The stored "soundvalue" is what Start here and in
	/// levelselection reads back.
	/// </summary>
	public void OnSoundChangeclick(int n) {
		source.PlayOneShot (btnsound);
		if (n == 1) {
			source.mute = false;
			PlayerPrefs.SetInt ("soundvalue", 1);
		}
		else {
			source.mute = true;
			PlayerPrefs.SetInt ("soundvalue", 0);
		}
	}



	/// <summary>
	/// Called by name through Invoke at 0.9 seconds, after Enableambulance (0.4 seconds) has
	/// already shown the ambulance again.
	/// </summary>
	void disableparticle() {
		particlesystem.SetActive (false);
		ambulance.GetComponent<Animator> ().enabled = false;
	}

	void Enableambulance() {
		ambulance.SetActive (true);
	}

	public void OnNextClick() {
		ambulance.SetActive (false);
		particlesystem.SetActive (true);
		Invoke ("disableparticle", .9f);
		Invoke ("Enableambulance",.4f);

		source.PlayOneShot (btnsound);
		// Only the step from 0 to 1 changes the skin. Pressing Next on the second skin still plays
		// the particle effect and sound but changes nothing else.
		if (texturevalue < 1) {
			dots [1].gameObject.SetActive (true);
			dots [0].gameObject.SetActive (false);
			texturevalue += 1;
			ambulancecolor = PlayerPrefs.GetInt ("Ambulancecolor");
			AmbulanceUnlockvalue = PlayerPrefs.GetInt ("AmbulanceUnlockvalue");
			AmbulanceUnlockvalue = PlayerPrefs.GetInt ("AmbulanceUnlockvalue", 0);
			// The unlock and video buttons appear for the second skin only while it is still
			// locked.
			if (AmbulanceUnlockvalue == 0) {
				Unlockbutton.SetActive (true);
				videobtn.SetActive (true);
			}
			// An "Ambulancecolor" of 1 means the second skin, the one now shown, is equipped.
			if (ambulancecolor == 1) {
				equipbutton.text = "Equiped";
			} else {
				equipbutton.text = "Equip";
			}
			print (texturevalue);
			Ambulancemat.SetTexture ("_MainTex", Ambulancetex [texturevalue]);
		}
	}

	public void OnPreviousClick() {
		ambulance.SetActive (false);
		particlesystem.SetActive (true);
		Invoke ("disableparticle", .9f);
		Invoke ("Enableambulance",.4f);

		source.PlayOneShot (btnsound);
		if (texturevalue > 0) {
			dots [1].gameObject.SetActive (false);
			dots [0].gameObject.SetActive (true);
			texturevalue -= 1;
			ambulancecolor = PlayerPrefs.GetInt ("Ambulancecolor");
			print (texturevalue);
			// The first skin needs no unlock, so both unlock buttons are hidden when returning to
			// it.
			Unlockbutton.SetActive (false);
			videobtn.SetActive (false);
			Ambulancemat.SetTexture ("_MainTex", Ambulancetex [texturevalue]);
			// On the first skin the label reads "Equiped" unless the stored index is 1.
			if (ambulancecolor == 1) {
				equipbutton.text = "Equip";
			} else {
				equipbutton.text = "Equiped";
			}
		}
	}

	public void OnUnlockClick() {
		
		source.PlayOneShot (btnsound);
		// Uses the hearts value loaded in Start or updated by OnwatchvideoUnlockambulance. With 4
		// hearts only the locked sound plays.
		if (heartsvalue >= 5) {
			
			ads.GetComponent<admobads> ().showinterstialad ();
			ads.GetComponent<admobads> ().requestintersitial ();

			PlayerPrefs.SetInt ("AmbulanceUnlockvalue", 1);
			Unlockbutton.SetActive (false);
			videobtn.SetActive (false);
		} else {
			source.PlayOneShot (lockambulancesound);
		}
	}

	public void OnwatchvideoUnlockambulance() {
		// Re-reads the stored count before adding. For example, 3 stored hearts become 8, and both
		// the stored value and the label are updated.
		heartsvalue = PlayerPrefs.GetInt ("heartsvalue", 0);
		heartsvalue += 5;
		PlayerPrefs.SetInt ("heartsvalue", heartsvalue);
		heartstext.text = heartsvalue.ToString ();
	}

	public void OnEquipClick() {
		source.PlayOneShot (btnsound);
		// Stores the index of the skin now shown, 0 or 1, which OnNextClick and OnPreviousClick
		// compare against.
		PlayerPrefs.SetInt ("Ambulancecolor", texturevalue);
		equipbutton.text = "Equiped";
	}

	public void Openfacebook() {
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

	public void OnCarStuntsGame()
	{
		source.PlayOneShot(btnsound);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.carstuntsdriving");
	}
		
	public void OnPrivacypolicyclick() {
		ambulance.SetActive (false);

	}



}
