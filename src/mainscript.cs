/*
 * Runs one level of the gameplay scene. Start loads the saved ambulance colour, sound setting and
 * level number, then turns on the matching level object. Level 7 enables driving at once; the
 * other levels start an intro chained through timed Invoke calls, where fadein and fadeout show
 * and hide a fade object between camera cuts. Each chain ends in a gameplay method that shows a
 * banner and activates the RCC canvas, the mission dialog and the level's destination cube.
 * levelvalue is 1-based and is read as levelvalue - 1 into child lists. The public handlers pause,
 * resume, leave the scene with interstitial ads, and toggle the horn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;

public class mainscript : MonoBehaviour {

	public GameObject ads;
	public GameObject loading;

	/// <summary>
	/// lights[0] and lights[1] switch with the horn; level 4 keeps lights[0] off until its gameplay
	/// starts.
	/// </summary>
	public GameObject[] lights;

	public GameObject Environment;

	public Texture[] ambulancetex;
	public Material ambulancemat;
	int texturevalue;

	private int hornvalue;
	public AudioSource source;
	public AudioClip hornsound;
	private int levelvalue;

	public GameObject minimapfortarget;

	public GameObject fadeimg;
	public GameObject timer;

	public GameObject minimap;

	public GameObject pausedialog;

	public GameObject level1anim;
	public GameObject levels;
	public GameObject fadeImage;
	public GameObject levelpositions;
	public GameObject amubalce;
	public GameObject rcccam;
	public GameObject dialogbox;

	public GameObject destinationcubes;

	public GameObject rcccanvas;


	public GameObject doctorcharacter;


	public AudioClip rescueher;

	[Header("Level2 Data")]
	public GameObject level2anim;
	public Animator doctoranimforsit;

	[Header("Level3 Data")]
	public GameObject camforplane;

	public GameObject campositionforplane;

	/// <summary>
	/// Set by enablegameplay; from then on, Update keeps level3anim inactive in level 3.
	/// </summary>
	bool disable;

	public GameObject level3anim;



	public GameObject destroyplane;

	public GameObject firebrigde;


	[Header("Level4 Data")]
	public GameObject autolevel4text;
	public GameObject level4anim;


	[Header("Level5 Data")]
	public GameObject level5anim;
	public AudioClip level5startsound;
	public AudioClip stormsound;
	public AudioClip crashsound;
	public AudioClip helicoptersound;
	public AudioSource helisource;
	int soundvalue;
	/// <summary>
	/// The sound setting mutes or unmutes only the first three entries, so at least three are
	/// needed.
	/// </summary>
	public AudioSource[] sourceforchecking;
	public GameObject crackimg;
	public AudioClip helpsound;


	[Header("Level6 Data")]
	public AudioClip level6startsound;
	public GameObject lookatcam;
	public GameObject mensuciding;
	public GameObject parentobj;

	public GameObject lookatcampositions;
	public GameObject[] bloodsimgandparticle;









	[Header("Level8 Data")]
	public AudioClip helicoptercrashsound;
	public GameObject level8anim;
	public GameObject[] level8anim2cams;
	public GameObject[] level8anim2Fires;

	public GameObject fans;
	public GameObject mirrors;
	public GameObject civilliandied;


	[Header("Level9 Data")]
	public GameObject level9anim;



	// Use this for initialization
	void Start () {
		// OnPauseclick sets timeScale to 0, and the Invoke delays below count scaled time, so they
		// would not advance at 0.
		Time.timeScale = 1;
		// Any inspector value is replaced by the scene object named admobads; every ad call goes
		// through its admobads component.
		ads = GameObject.Find ("admobads");
		Environment.SetActive (true);

		// Only a stored 1 picks ambulancetex[1]; any other value, including 0 for a missing key,
		// gives ambulancetex[0].
		texturevalue = PlayerPrefs.GetInt ("Ambulancecolor");
		if (texturevalue == 1) {
			ambulancemat.SetTexture ("_MainTex", ambulancetex [1]);
		} else {
			ambulancemat.SetTexture ("_MainTex", ambulancetex [0]);
		}




		// A missing key counts as 1 (sound on); any stored value other than 1 mutes.
		soundvalue = PlayerPrefs.GetInt ("soundvalue", 1);
		if (soundvalue == 1) {
			for (int q = 0; q < 3; q++) {
				sourceforchecking [q].mute = false;
			}
		} else {
			for (int q = 0; q < 3; q++) {
				sourceforchecking [q].mute = true;
			}
		}
		// A stored 10 is played as level 3, so it activates levels child 2.
		levelvalue = PlayerPrefs.GetInt ("levelvalue", 1);

		if (levelvalue == 10) {
			levelvalue = 3;
		}
		levels.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		print (levelvalue);
		// Level 1 timeline: fadein at 7 s, then phonecall at 8 s, which queues playsound at 13 s,
		// fadein at 15 s and gameplayenable at 16 s.
		if (levelvalue == 1) {
			firebrigde.SetActive (false);




			minimap.SetActive (false);
			rcccanvas.SetActive (false);

			rcccam.SetActive (false);
			amubalce.transform.position = levelpositions.transform.GetChild (levelvalue-1).gameObject.transform.position;
			amubalce.transform.rotation = levelpositions.transform.GetChild (levelvalue-1).gameObject.transform.rotation;

			Invoke ("phonecall", 8f);

			Invoke ("fadein", 7f);
		} else if (levelvalue == 2) {
			// Level 2: the doctor sits at 3 s, and doctorishere at 5 s queues fadein at 9 s and
			// gameplay at 10 s.
			firebrigde.SetActive (false);

			rcccanvas.SetActive (false);

			rcccam.SetActive (false);
			minimap.SetActive (false);

			amubalce.transform.position = levelpositions.transform.GetChild (levelvalue-1).gameObject.transform.position;
			amubalce.transform.rotation = levelpositions.transform.GetChild (levelvalue-1).gameObject.transform.rotation;
			Invoke ("doctorsitforcheckup", 3f);

			Invoke ("doctorishere", 5f);
		} else if (levelvalue == 3) {

			// Level 3 is driven in the fire truck: the minimap marker is parented to it and the
			// RCC camera follows it. The timeline plays at once, the camera jumps at 6.3 s,
			// fadeimg shows from 9 s to 11 s, and gameplay starts at 17 s.
			minimapfortarget.transform.SetParent (firebrigde.transform);
			minimapfortarget.transform.position = firebrigde.transform.position;
			minimapfortarget.transform.rotation = firebrigde.transform.rotation;
			firebrigde.SetActive (true);
			rcccam.transform.GetComponent<RCC_Camera> ().playerCar = firebrigde.transform;

			rcccam.SetActive (false);



			minimap.SetActive (false);
			amubalce.SetActive (false);

			rcccanvas.SetActive (false);



			level3anim.transform.GetChild (0).gameObject.transform.GetComponent<PlayableDirector> ().Play ();
			Invoke ("enablefadeimg", 9f);
			Invoke ("campositionchange", 6.3f);
			Invoke ("enablegameplay", 17f);
		} else if (levelvalue == 4) {
			// Level 4: the text shows for 8 s, then carryanimation queues fadein at 14 s and
			// enablegameplay4 at 15 s.
			autolevel4text.SetActive (true);
			rcccanvas.SetActive (false);
			lights [0].gameObject.SetActive (false);
			minimap.SetActive (false);
			amubalce.transform.position = levelpositions.transform.GetChild (levelvalue-1).gameObject.transform.position;
			amubalce.transform.rotation = levelpositions.transform.GetChild (levelvalue-1).gameObject.transform.rotation;

			amubalce.SetActive (true);
			Invoke ("carryanimation", 8f);
		} else if (levelvalue == 5) {
			// Level 5: the storm loop starts at 3 s, the crash and crack image at 18 s, and
			// gameplay at 20 s, with the ambulance kept where it is placed here.
			firebrigde.SetActive (false);

			source.PlayOneShot (level5startsound);



			rcccanvas.SetActive (false);


			minimap.SetActive (false);
			amubalce.transform.position = levelpositions.transform.GetChild (levelvalue-1).gameObject.transform.position;
			amubalce.transform.rotation = levelpositions.transform.GetChild (levelvalue-1).gameObject.transform.rotation;

			level5anim.transform.GetChild (0).gameObject.SetActive (true);
			Invoke ("enablestormsound", 3f);
			Invoke ("enablecrashsound", 18f);
			Invoke ("enablegameplaylevel5", 20f);

		} else if (levelvalue == 6) {
			// Level 6 moves the look-at camera through lookatcampositions children 0 to 3. The run
			// starts at 2 s, the jump at 3 s and the ragdoll at 3.2 s, then blood follows at 7.7
			// s, fadein at 9.2 s and gameplay at 10.2 s.
			rcccam.SetActive (false);
			rcccanvas.SetActive (false);
			minimap.SetActive (false);
			lookatcam.transform.position = lookatcampositions.transform.GetChild (0).transform.position;
			source.PlayOneShot(level6startsound);

			lookatcam.transform.rotation = lookatcampositions.transform.GetChild (0).transform.rotation;
			Invoke ("level6anim1", 2f);
		} else if (levelvalue == 7) {
			
			// Level 7 has no intro; levelpositions child 6 and destinationcubes child 6 match
			// levelvalue - 1.
			ads.GetComponent<admobads> ().showBanner ();
			rcccam.SetActive (true);
			rcccanvas.SetActive (true);
			amubalce.SetActive (true);
			amubalce.transform.position = levelpositions.transform.GetChild (6).gameObject.transform.position;
			amubalce.transform.rotation = levelpositions.transform.GetChild (6).gameObject.transform.rotation;
			dialogbox.SetActive (true);
			dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
			destinationcubes.transform.GetChild (6).gameObject.SetActive (true);
			source.clip = hornsound;
			source.Play ();

		} else if (levelvalue == 8) {
			// Level 8 timeline: fadein at 4.5 s, level8anim1 at 5.5 s, the second camera at 9 s,
			// the third camera at 11.5 s and gameplay at 13.5 s.
			rcccam.SetActive (false);
			source.clip = helicoptersound;
			source.Play ();
			rcccanvas.SetActive (false);
			amubalce.SetActive (true);

			minimap.SetActive (false);

			level8anim.transform.GetChild (0).gameObject.SetActive (true);
			amubalce.transform.position = levelpositions.transform.GetChild (6).gameObject.transform.position;
			amubalce.transform.rotation = levelpositions.transform.GetChild (6).gameObject.transform.rotation;
			Invoke ("fadein", 4.5f);
			Invoke ("level8anim1", 5.5f);
		} else if (levelvalue == 9) {
			// Level 9: fadein at 4 s, then gameplay at 5 s; child 8 equals levelvalue - 1.
			rcccam.SetActive (false);
		
			rcccanvas.SetActive (false);
			amubalce.SetActive (true);

			minimap.SetActive (false);

			level9anim.gameObject.SetActive (true);
			amubalce.transform.position = levelpositions.transform.GetChild (8).gameObject.transform.position;
			amubalce.transform.rotation = levelpositions.transform.GetChild (8).gameObject.transform.rotation;
			Invoke ("fadein", 4f);
			Invoke ("level9anim1", 5f);
		}
	}


	void Update()
	{
		// Because this check runs every frame, level3anim cannot stay active after enablegameplay.
		if (levelvalue == 3) {

			if (disable)
			{
				
				level3anim.SetActive (false);
			}

		}
	}
	void enablefadeimg()
	{
		fadeimg.SetActive (true);
		Invoke ("disablefadeimg", 2f);
	}
	void disablefadeimg()
	{
		fadeimg.SetActive (false);
	}





	/// <summary>
	/// PlayOneShot ignores source.clip, so the help call and the horn loop set afterwards play
	/// together.
	/// </summary>
	void level9anim1(){
		fadeout ();
		ads.GetComponent<admobads> ().showBanner ();
		level9anim.gameObject.SetActive (false);
		minimap.SetActive (true);
		destinationcubes.transform.GetChild (8).gameObject.SetActive (true);
		timer.SetActive (true);
		source.clip = null;
		source.PlayOneShot (helpsound);
		dialogbox.SetActive (true);
		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);

		rcccam.SetActive (true);
		source.clip = hornsound;
		source.Play();
		rcccanvas.SetActive (true);
	}

	void level8anim1()
	{
		fadeout ();
		level8anim.transform.GetChild (0).gameObject.SetActive (false);
		level8anim.transform.GetChild (1).gameObject.SetActive (true);
		Invoke ("enablesecondcam", 3.5f);
	}
	/// <summary>
	/// Level 8 at 9 s: the crash sound replaces the helicopter clip. At 11 s the fans fall and the
	/// screen fades in, it fades out again at 12 s, and the third camera takes over at 11.5 s.
	/// </summary>
	void enablesecondcam()
	{
		source.clip = null;
		source.clip = helicoptercrashsound;
		source.Play ();
		level8anim2Fires [0].gameObject.SetActive (true);
		level8anim2cams [0].gameObject.SetActive (false);
		level8anim2cams [1].gameObject.SetActive (true);
		Invoke ("enablethirdcam", 2.5f);
		Invoke ("fadein", 2f);
		Invoke ("fadeout", 3f);
		Invoke ("fansfallenable", 2f);

	}

	/// <summary>
	/// The spin script stops, and the first four children of fans start falling under gravity with
	/// their colliders on; each child needs a Rigidbody and a BoxCollider.
	/// </summary>
	void fansfallenable()
	{
		fans.transform.GetComponent<rotationscript> ().enabled = false;
		fans.transform.GetChild (0).gameObject.GetComponent<Rigidbody> ().useGravity = true;
		fans.transform.GetChild (1).gameObject.GetComponent<Rigidbody> ().useGravity = true;
		fans.transform.GetChild (2).gameObject.GetComponent<Rigidbody> ().useGravity = true;
		fans.transform.GetChild (3).gameObject.GetComponent<Rigidbody> ().useGravity = true;
		fans.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ().enabled = true;
		fans.transform.GetChild (1).gameObject.GetComponent<BoxCollider> ().enabled = true;
		fans.transform.GetChild (2).gameObject.GetComponent<BoxCollider> ().enabled = true;
		fans.transform.GetChild (3).gameObject.GetComponent<BoxCollider> ().enabled = true;

	}
	void enablethirdcam()
	{
		mirrors.SetActive (false);
		civilliandied.SetActive (true);
		level8anim2Fires [0].gameObject.SetActive (false);
		level8anim2Fires [1].gameObject.SetActive (true);
		level8anim2cams [1].gameObject.SetActive (false);
		level8anim2cams [2].gameObject.SetActive (true);
		Invoke ("enablegameplaylevel8", 2f);
		Invoke ("fadein", 1f);
	}
	/// <summary>
	/// The ambulance moves to levelpositions child 7 here, replacing the child 6 placement made in
	/// Start.
	/// </summary>
	void enablegameplaylevel8()
	{
		fadeout ();
		ads.GetComponent<admobads> ().showBanner ();
		level8anim2cams [2].gameObject.SetActive (false);
		minimap.SetActive (true);
		destinationcubes.transform.GetChild (7).gameObject.SetActive (true);
		timer.SetActive (true);
		source.clip = null;
		source.PlayOneShot (helpsound);
		source.clip = hornsound;
		source.Play ();
		dialogbox.SetActive (true);
		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		amubalce.SetActive (true);
		amubalce.transform.position = levelpositions.transform.GetChild (7).gameObject.transform.position;
		amubalce.transform.rotation = levelpositions.transform.GetChild (7).gameObject.transform.rotation;
		rcccam.SetActive (true);
		rcccanvas.SetActive (true);
	}
	void level6anim1()
	{
		lookatcam.transform.position = lookatcampositions.transform.GetChild (1).transform.position;
		lookatcam.transform.rotation = lookatcampositions.transform.GetChild (1).transform.rotation;


		mensuciding.transform.gameObject.GetComponent<Animator>().SetBool("run",true);
		Invoke ("jumptrue", 1f);
	}




	void jumptrue()
	{
		mensuciding.transform.GetComponent<Animator> ().SetBool ("jump", true);
		Invoke ("enableragdoll", .2f);
	}
	/// <summary>
	/// The Animator and the root's gravity are turned off, child 0 is swapped for child 1, and
	/// child 1 is moved under parentobj; recalculatebonds later reads parentobj child 0 for its
	/// LODGroup.
	/// </summary>
	void enableragdoll()
	{

		mensuciding.transform.GetComponent<Animator> ().enabled = false;

		mensuciding.transform.GetComponent<Rigidbody> ().useGravity = false;
		mensuciding.transform.GetChild (0).gameObject.SetActive (false);
		mensuciding.transform.GetChild (1).gameObject.SetActive (true);
		mensuciding.transform.GetChild (1).transform.SetParent (parentobj.transform);

		lookatcam.transform.position = lookatcampositions.transform.GetChild (2).transform.position;
		lookatcam.transform.rotation = lookatcampositions.transform.GetChild (2).transform.rotation;
		lookatcam.transform.GetComponent<lookat> ().enabled = true;
		Invoke ("recalculatebonds", 2f);	
		Invoke ("enableblood", 4.5f);
		Invoke ("fadein", 6f);
		Invoke ("enablegameplaylevel6", 7f);
	}

	/// <summary>
	/// bloodsimgandparticle[1] is hidden again when gameplay starts, while [0] stays on.
	/// </summary>
	void enableblood()
	{
		lookatcam.transform.position = lookatcampositions.transform.GetChild (3).transform.position;
		lookatcam.transform.rotation = lookatcampositions.transform.GetChild (3).transform.rotation;
		bloodsimgandparticle [0].gameObject.SetActive (true);
		bloodsimgandparticle [1].gameObject.SetActive (true);

	}
	void recalculatebonds()
	{
		parentobj.transform.GetChild(0).transform.GetComponent<LODGroup> ().RecalculateBounds ();


	}

	void enablegameplaylevel6()
	{
		fadeout ();
		ads.GetComponent<admobads> ().showBanner ();
		lookatcam.SetActive (false);
		bloodsimgandparticle [1].gameObject.SetActive (false);
		minimap.SetActive (true);
		destinationcubes.transform.GetChild (5).gameObject.SetActive (true);
		timer.SetActive (true);
		source.clip = null;
		source.clip = hornsound;
		source.Play ();
		source.PlayOneShot (helpsound);
		dialogbox.SetActive (true);
		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		amubalce.SetActive (true);
		amubalce.transform.position = levelpositions.transform.GetChild (5).gameObject.transform.position;
		amubalce.transform.rotation = levelpositions.transform.GetChild (5).gameObject.transform.rotation;

		rcccam.SetActive (true);
		rcccanvas.SetActive (true);


	}



	/// <summary>
	/// The storm plays as source.clip, so it stops when gameplay sets the horn clip at 20 s.
	/// </summary>
	void enablestormsound()
	{
		source.clip = stormsound;
		source.Play ();
	}


	void enablecrashsound()
	{
		crackimg.SetActive (true);
		source.PlayOneShot (crashsound);

	}
	/// <summary>
	/// The level 5 gameplay has no fadeout, and it clears the crack image shown at 18 s.
	/// </summary>
	void enablegameplaylevel5()
	{
		ads.GetComponent<admobads> ().showBanner ();

		minimap.SetActive (true);
		level5anim.transform.GetChild (0).gameObject.SetActive (false);
		destinationcubes.transform.GetChild (4).gameObject.SetActive (true);
		timer.SetActive (true);
		source.clip = null;
		source.clip = hornsound;
		source.Play ();
		source.PlayOneShot (helpsound);
		dialogbox.SetActive (true);
		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		crackimg.SetActive (false);
		amubalce.SetActive (true);
		rcccam.SetActive (true);
		rcccanvas.SetActive (true);
	}


	void carryanimation()
	{
		autolevel4text.SetActive (false);
		level4anim.transform.GetChild(0).gameObject.SetActive (true);
		Invoke ("fadein", 6f);
		Invoke ("enablegameplay4", 7f);
	
	}
	/// <summary>
	/// Dialog child 3 and destination cube 3 come from levelvalue - 1 = 3; the RCC camera is not
	/// touched here.
	/// </summary>
	void enablegameplay4()
	{
		ads.GetComponent<admobads> ().showBanner ();
		fadeout ();
		source.clip = hornsound;
		lights [0].gameObject.SetActive (true);
		source.Play ();
		level4anim.transform.GetChild(0).gameObject.SetActive (false);

		rcccanvas.SetActive (true);
		minimap.SetActive (true);
		dialogbox.SetActive (true);
		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		source.PlayOneShot (helpsound);
		destinationcubes.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		timer.SetActive (true);
	}
	/// <summary>
	/// The director and level3anim are turned off, and the disable flag makes Update keep
	/// level3anim off afterwards.
	/// </summary>
	void enablegameplay()
	{
		ads.GetComponent<admobads> ().showBanner ();
		source.clip = hornsound;
		source.Play ();
		rcccam.SetActive (true);

		level3anim.transform.GetChild(0).gameObject.transform.GetComponent<PlayableDirector>().enabled = false;
		fadeimg.SetActive (false);
		disable = true;
		level3anim.SetActive (false);

		rcccanvas.SetActive (true);
	
		destroyplane.SetActive (true);

		minimap.SetActive (false);
		minimap.SetActive (true);

		dialogbox.SetActive (true);
		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		destinationcubes.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);

	}

	void campositionchange()
	{
		camforplane.transform.position = campositionforplane.transform.position;
		camforplane.transform.rotation = campositionforplane.transform.rotation;


	}

	void doctorsitforcheckup()
	{
		doctoranimforsit.SetBool ("sit", true);
	}

	/// <summary>
	/// At 5 s in level 2 this swaps level2anim child 0 for child 1.
	/// </summary>
	void doctorishere()
	{


		fadeout ();
		level2anim.transform.GetChild (0).gameObject.SetActive (false);
		level2anim.transform.GetChild (1).gameObject.SetActive (true);
		Invoke ("gameplayenablelevel2", 5f);
		Invoke ("fadein", 4f);
	}

	void gameplayenablelevel2()
	{
		ads.GetComponent<admobads> ().showBanner ();
		fadeout ();

		source.clip = hornsound;
		source.Play ();
		dialogbox.SetActive (true);
		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		destinationcubes.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);

		level2anim.transform.GetChild (1).gameObject.SetActive (false);

		rcccam.SetActive (true);

		minimap.SetActive (true);
		dialogbox.SetActive (true);

		rcccanvas.SetActive (true);

		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		destinationcubes.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
	}

	/// <summary>
	/// fadein and fadeout only show or hide fadeImage, so the timing of each Invoke pair sets how
	/// long the fade lasts.
	/// </summary>
	void fadein()
	{
		fadeImage.SetActive (true);
	}

	void fadeout()
	{
		fadeImage.SetActive (false);
	}



	void playsound()
	{
		source.PlayOneShot (rescueher);
	}
	/// <summary>
	/// Fades out the 7 s fadein and swaps level1anim child 0 for child 1.
	/// </summary>
	void phonecall()
	{
		fadeout ();
		Invoke ("playsound", 5f);
		level1anim.transform.GetChild (0).gameObject.SetActive (false);
		level1anim.transform.GetChild (1).gameObject.SetActive (true);
		Invoke ("gameplayenable", 8f);
		Invoke ("fadein", 7f);
	}

	/// <summary>
	/// Swaps level1anim child 1 for child 2 as driving starts.
	/// </summary>
	void gameplayenable()
	{
		fadeout ();
		ads.GetComponent<admobads> ().showBanner ();
		source.clip = hornsound;
		source.Play ();
		destinationcubes.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);

		level1anim.transform.GetChild (1).gameObject.SetActive (false);
		level1anim.transform.GetChild (2).gameObject.SetActive (true);




		rcccam.SetActive (true);
		minimap.SetActive (true);


		rcccanvas.SetActive (true);

		dialogbox.SetActive (true);
		dialogbox.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
		destinationcubes.transform.GetChild (levelvalue - 1).gameObject.SetActive (true);
	}

	/// <summary>
	/// In levels 1, 2, 3 and 7 the gameplay setup never activates the timer, so there it starts
	/// here.
	/// </summary>
	public void OnSkipclick()
	{
		timer.SetActive (true);
		dialogbox.SetActive (false);
	}
	//__________________Global Functions_________________



	public void OnHomeClick()
	{
		// Each scene change hides the banner, requests an interstitial, shows it at once, and then
		// shows the loading overlay before LoadScene.
		ads.GetComponent<admobads> ().HideBanner ();
		ads.GetComponent<admobads> ().requestintersitial ();
		ads.GetComponent<admobads> ().showinterstialad ();
		Time.timeScale = 1;
		loading.SetActive (true);
		minimap.SetActive (false);
		SceneManager.LoadScene ("mainmenu");
	}

	public void OnNextclick()
	{
		ads.GetComponent<admobads> ().HideBanner ();
		ads.GetComponent<admobads> ().requestintersitial ();
		ads.GetComponent<admobads> ().showinterstialad ();
		loading.SetActive (true);
		minimap.SetActive (false);
		SceneManager.LoadScene ("levelselection");
	}

	public void OnRestartclick()
	{
		ads.GetComponent<admobads> ().HideBanner ();
		ads.GetComponent<admobads> ().requestintersitial ();
		ads.GetComponent<admobads> ().showinterstialad ();
		loading.SetActive (true);
		minimap.SetActive (false);
		Time.timeScale = 1;
		SceneManager.LoadScene ("gameplay");
	}

	public void OnResumeclick()
	{
		Time.timeScale = 1;
		pausedialog.SetActive (false);
	}

	public void OnPauseclick()
	{
		// At timeScale 0, the pending intro Invokes wait until OnResumeclick sets the scale back
		// to 1.
		Time.timeScale = 0;
		ads.GetComponent<admobads> ().requestintersitial ();
		ads.GetComponent<admobads> ().showinterstialad ();
		pausedialog.SetActive (true);
	}

	public void OnHornclick()
	{
		// hornvalue starts at 0, so the first press turns both lights off and clears the clip, and
		// the second turns them on and plays the horn; even counts mean off, odd counts mean on.
		if (hornvalue % 2 == 0) {
			lights [0].gameObject.SetActive (false);
			lights [1].gameObject.SetActive (false);
			source.clip = null;
		}
		else{

			lights [0].gameObject.SetActive (true);
			lights [1].gameObject.SetActive (true);
			source.clip = hornsound;
			source.Play ();
		}
		hornvalue++;
	}



}
