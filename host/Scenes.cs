// The game's scenes as placeholders: Unity's scene files are not here. Each builder makes named
// objects with the components that the scripts look up, and sets the scripts' public fields as the
// inspector would. Objects are named after the fields that hold them; numbered children after
// their parent, from 1.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load while loading is set, after the last scene's unkept roots
/// are destroyed, so no Awake or OnEnable of a script added here fires until the whole scene exists
/// and Load wakes its roots.
/// </summary>
public static class Scenes {

	// Assets that the scenes share: the ambulance's two paints and its material.
	public static readonly Texture[] paints = { new Texture { name = "paint1" }, new Texture { name = "paint2" } };
	/// <summary>
	/// Being static, these outlive scene loads and Engine.Reset, so a texture set on ambulancemat
	/// in one scene is still there in the next one and after a new Start in the same process.
	/// </summary>
	public static readonly Material ambulancemat = new Material { name = "ambulancemat" };

	/// <summary>
	/// Engine.Load looks the name up in this table, so loading a name that is not registered throws
	/// KeyNotFoundException.
	/// </summary>
	public static void Register () {
		Engine.scenes ["mainmenu"] = mainmenuscene;
		Engine.scenes ["levelselection"] = levelselectionscene;
		Engine.scenes ["gameplay"] = gameplayscene;
		// This builder makes nothing, so after it loads only the roots kept by DontDestroyOnLoad
		// are left.
		Engine.scenes ["New Scene"] = () => { };
	}

	/// <summary>
	/// Makes a named object under parent, with n inactive children.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, int n = 0) {
		// The constructor appends the object to Engine.objects, so creation order here is the
		// order in which Show, Click, Program.Find and GameObject.Find meet objects.
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.SetParent (parent.transform);
		// While a scene is loading, Engine.Awaken returns at once, so activating here fires no
		// Awake or OnEnable.
		g.SetActive (active);
		// Children are numbered from 1: Make ("dialogbox", null, false, 9) gives dialogbox1 to
		// dialogbox9, each inactive and childless.
		for (int i = 1; i <= n; i++)
			Make (name + i, g, false);
		return g;
	}

	/// <summary>
	/// The index counts from 0 while Make's names count from 1: Child (m.levelpositions, 4) is
	/// levelpositions5.
	/// </summary>
	static GameObject Child (GameObject g, int index) {
		return g.transform.GetChild (index).gameObject;
	}

	/// <summary>
	/// The collider matters: Engine.Send hands each side the other's Collider, which is null for an
	/// object without one.
	/// </summary>
	static GameObject Trigger (GameObject g, string tag) {
		g.tag = tag;
		g.AddComponent<BoxCollider> ();
		return g;
	}

	/// <summary>
	/// The name is what AudioSource prints as "Plays name".
	/// </summary>
	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static void mainmenuscene () {
		GameObject ads = Make ("admobads");
		ads.AddComponent<admobads> ();
		ads.AddComponent<donotdestroyonload> ();

		mainmenu m = Make ("mainmenu").AddComponent<mainmenu> ();
		m.ambulance = Make ("ambulance");
		m.ambulance.AddComponent<Animator> ();
		// Inactive objects are still found by the host's Find, but not by GameObject.Find, and
		// Show leaves them out.
		m.particlesystem = Make ("particlesystem", null, false);
		m.loading = Make ("loading", null, false);
		m.source = Make ("source").AddComponent<AudioSource> ();
		m.btnsound = Clip ("btnsound");
		m.lockambulancesound = Clip ("lockambulancesound");
		m.Ambulancetex = paints;
		m.Ambulancemat = ambulancemat;
		m.Unlockbutton = Make ("Unlockbutton", null, false);
		m.videobtn = Make ("videobtn", null, false);
		m.heartstext = Make ("heartstext").AddComponent<Text> ();
		m.equipbutton = Make ("equipbutton").AddComponent<Text> ();
		// Only the first dot starts active.
		m.dots = new[] { Make ("dots1"), Make ("dots2", null, false) };
		m.cityguidtext = Make ("cityguidtext").AddComponent<Text> ();

		Privacychecker p = Make ("Privacychecker").AddComponent<Privacychecker> ();
		p.source = m.source;
		p.ambulance = m.ambulance;
		p.ads = ads.GetComponent<admobads> ();
		p.musicbackground = Make ("musicbackground");
		p.musicbackground.AddComponent<AudioSource> ();
		p.privacydialog = Make ("privacydialog", null, false);
		// These sit under the inactive privacydialog, so Show omits them until the dialog is
		// shown, though "toggle t on" still reaches t.
		p.t = Make ("t", p.privacydialog).AddComponent<Toggle> ();
		p.con = Make ("con", p.privacydialog).AddComponent<Button> ();
		p.toogles = new Toggle [4];
		for (int i = 0; i < 4; i++)
			p.toogles [i] = Make ("toogles" + (i + 1), p.privacydialog).AddComponent<Toggle> ();
	}

	static void levelselectionscene () {
		levelselection l = Make ("levelselection").AddComponent<levelselection> ();
		l.hearttext = Make ("hearttext").AddComponent<Text> ();
		l.missiontext = Make ("missiontext").AddComponent<Text> ();
		l.loading = Make ("loading", null, false);
		l.source = Make ("source").AddComponent<AudioSource> ();
		l.btnsound = Clip ("btnsound");
		l.lockedsound = Clip ("lockedsound");
		l.levels = new GameObject [10];
		l.leveltext = new string [10];
		for (int i = 0; i < 10; i++) {
			// Child 0 of each level button is its lock overlay.
			l.levels [i] = Make ("levels" + (i + 1));
			l.levels [i].AddComponent<Image> ();
			// The lock is active under an active level button, so Show lists it until a script
			// hides it.
			Make ("lock" + (i + 1), l.levels [i]);
			l.leveltext [i] = "Level " + (i + 1) + ": reach the patient in time.";
		}
	}

	static void gameplayscene () {
		// The fire truck is made first: a click on a method that both vehicles have goes to the
		// fire truck when neither is active (level 3's water button).
		GameObject firebrigde = Make ("firebrigde", null, false);
		GameObject amubalce = Make ("amubalce");
		mainscript m = Make ("mainscript").AddComponent<mainscript> ();
		m.firebrigde = firebrigde;
		m.amubalce = amubalce;
		m.Environment = Make ("Environment");
		m.loading = Make ("loading", null, false);
		m.lights = new[] { Make ("lights1", amubalce), Make ("lights2", amubalce) };
		m.minimapfortarget = Make ("minimapfortarget", amubalce);
		m.ambulancetex = paints;
		m.ambulancemat = ambulancemat;
		m.source = Make ("source").AddComponent<AudioSource> ();
		m.helisource = Make ("helisource").AddComponent<AudioSource> ();
		// The first two entries are the same AudioSource instances as source and helisource, not
		// copies.
		m.sourceforchecking = new[] { m.source, m.helisource, Make ("sourceforchecking3").AddComponent<AudioSource> () };
		m.hornsound = Clip ("hornsound");
		m.rescueher = Clip ("rescueher");
		m.level5startsound = Clip ("level5startsound");
		m.stormsound = Clip ("stormsound");
		m.crashsound = Clip ("crashsound");
		m.helicoptersound = Clip ("helicoptersound");
		m.helpsound = Clip ("helpsound");
		m.level6startsound = Clip ("level6startsound");
		m.helicoptercrashsound = Clip ("helicoptercrashsound");
		m.fadeimg = Make ("fadeimg", null, false);
		m.fadeImage = Make ("fadeImage", null, false);
		m.timer = Make ("timer", null, false);
		m.minimap = Make ("minimap");
		m.pausedialog = Make ("pausedialog", null, false);
		m.rcccam = Make ("rcccam");
		// The camera follows the ambulance's transform, not the fire truck's.
		m.rcccam.AddComponent<RCC_Camera> ().playerCar = amubalce.transform;
		m.rcccanvas = Make ("rcccanvas");
		m.autolevel4text = Make ("autolevel4text", null, false);
		m.crackimg = Make ("crackimg", null, false);
		m.dialogbox = Make ("dialogbox", null, false, 9);
		// Make leaves the children inactive, yet their positions can be set and read.
		m.levelpositions = Make ("levelpositions", null, true, 9);
		m.destinationcubes = Make ("destinationcubes", null, true, 9);
		for (int i = 0; i < 9; i++) {
			// x is 100 * (i + 1): levelpositions1 stands at 100, levelpositions9 at 900.
			Child (m.levelpositions, i).transform.position = new Vector3 (100 * (i + 1), 0, 0);
			// Level 5's destination holds its two stops.
			if (i != 4)
				Trigger (Child (m.destinationcubes, i), "destination");
		}
		// The stops are active themselves but stay inactive in hierarchy until destinationcubes5
		// is activated.
		Trigger (Make ("stop1", Child (m.destinationcubes, 4)), "destination");
		Trigger (Make ("stop2", Child (m.destinationcubes, 4)), "destination");
		Trigger (Make ("obstacle"), "obstacle");

		// Each level's cutscene objects sit under that level's child of levels.
		m.levels = Make ("levels", null, true, 9);
		GameObject[] level = new GameObject [9];
		// level [i] is levels(i + 1): level [0] is levels1.
		for (int i = 0; i < 9; i++)
			level [i] = Child (m.levels, i);

		m.level1anim = Make ("level1anim", level [0], true, 3);
		// Only the first of the three children starts active.
		Child (m.level1anim, 0).SetActive (true);
		GameObject trigger = Make ("level1accidentragdollenabling", level [0]);
		trigger.AddComponent<BoxCollider> ();
		level1accidentragdollenabling accident = trigger.AddComponent<level1accidentragdollenabling> ();
		accident.source = m.source;
		accident.shrinksound = Clip ("shrinksound");
		accident.female = Trigger (Make ("female", level [0], true, 2), "female");
		accident.female.transform.position = new Vector3 (0, 0, 10);
		accident.female.AddComponent<Animator> ();
		Child (accident.female, 0).SetActive (true);
		accident.audience = Make ("audience", level [0], true, 5);
		for (int i = 0; i < 5; i++) {
			GameObject bystander = Child (accident.audience, i);
			bystander.SetActive (true);
			navmshtarget run = bystander.AddComponent<navmshtarget> ();
			// Engine.Frame calls Start and Update only on enabled scripts, so the bystanders stay
			// still until a script enables them.
			run.enabled = false;
			run.target = accident.female;
			bystander.AddComponent<Animator> ();
			bystander.AddComponent<NavMeshAgent> ().enabled = false;
		}

		m.level2anim = Make ("level2anim", level [1], true, 3);
		Child (m.level2anim, 0).SetActive (true);
		m.doctoranimforsit = Make ("doctoranimforsit", Child (m.level2anim, 0)).AddComponent<Animator> ();

		m.level3anim = Make ("level3anim", level [2], true, 1);
		Child (m.level3anim, 0).SetActive (true);
		Child (m.level3anim, 0).AddComponent<PlayableDirector> ();
		m.camforplane = Make ("camforplane", level [2]);
		m.campositionforplane = Make ("campositionforplane", level [2]);
		m.destroyplane = Make ("destroyplane", level [2], false);
		GameObject level3ending = Make ("level3ending", level [2], false);
		// The fire scene shows its first child; the water stream and smoke start hidden while the
		// fire particles are active.
		GameObject firescene = Make ("firescene", level3ending, true, 2);
		Child (firescene, 0).SetActive (true);
		GameObject waterpat = Make ("waterpat", level3ending, false);
		GameObject fireparticle = Make ("fireparticle", level3ending);
		GameObject smokeparticle = Make ("smokeparticle", level3ending, false);
		GameObject waterbutton = Make ("waterbutton", null, false);

		m.level4anim = Make ("level4anim", level [3], true, 3);
		m.level5anim = Make ("level5anim", level [4], true, 3);

		m.lookatcam = Make ("lookatcam", level [5]);
		m.lookatcampositions = Make ("lookatcampositions", level [5], true, 6);
		for (int i = 0; i < 6; i++)
			Child (m.lookatcampositions, i).transform.position = new Vector3 (10 * i, 5, 0);
		m.mensuciding = Make ("mensuciding", level [5], true, 2);
		m.mensuciding.transform.position = new Vector3 (0, 0, 20);
		m.mensuciding.AddComponent<Animator> ();
		m.mensuciding.AddComponent<Rigidbody> ();
		Child (m.mensuciding, 0).SetActive (true);
		Child (m.mensuciding, 1).AddComponent<LODGroup> ();
		lookat follow = m.lookatcam.AddComponent<lookat> ();
		// Disabled, so it gets no Start or Update until a script enables it.
		follow.enabled = false;
		follow.target = m.mensuciding;
		m.parentobj = Make ("parentobj", level [5]);
		m.bloodsimgandparticle = new[] { Make ("bloodsimgandparticle1", level [5], false), Make ("bloodsimgandparticle2", level [5], false) };
		GameObject level6anim = Make ("level6anim", level [5], true, 2);
		for (int i = 0; i < 2; i++)
			Make ("civillian" + (i + 1), Child (level6anim, i)).AddComponent<Animator> ();
		GameObject ragdollcivillian = Make ("ragdollcivillian", level [5]);

		GameObject level7anim = Make ("level7anim", level [6], true, 2);

		m.level8anim = Make ("level8anim", level [7], true, 2);
		// Index 1 is level8anim2, the crash that holds the cameras and fires.
		GameObject crash = Child (m.level8anim, 1);
		m.level8anim2cams = new[] { Make ("level8anim2cams1", crash), Make ("level8anim2cams2", crash, false), Make ("level8anim2cams3", crash, false) };
		m.level8anim2Fires = new[] { Make ("level8anim2Fires1", crash, false), Make ("level8anim2Fires2", crash, false) };
		m.fans = Make ("fans", level [7], true, 4);
		// At 720 degrees a second a frame turns 720 * 0.02 = 14.4 degrees, a full turn every 25
		// frames (0.5 s), wrapped by Rotate's % 360; it spins only once levels8 is active, and not
		// at time scale 0.
		m.fans.AddComponent<rotationscript> ().speed = 720;
		for (int i = 0; i < 4; i++) {
			GameObject blade = Child (m.fans, i);
			blade.SetActive (true);
			blade.AddComponent<Rigidbody> ().useGravity = false;
			// The blades carry disabled colliders and rigidbodies without gravity.
			blade.AddComponent<BoxCollider> ().enabled = false;
		}
		m.mirrors = Make ("mirrors", level [7]);
		m.civilliandied = Make ("civilliandied", level [7], false);

		m.level9anim = Make ("level9anim", level [8], false);

		// The finish, on both vehicles.
		GameObject parkimg = Make ("parkimg", null, false);
		Image fillimg = Make ("fillimg", parkimg).AddComponent<Image> ();
		fillimg.fillAmount = 0;
		GameObject levelcomplete = Make ("levelcomplete", null, false);
		// The ad script sits on its own active root, outside the hidden levelcomplete dialog.
		levelcomplete.AddComponent<OnEnableadenable> ().ad = Make ("unityads").AddComponent<unityads> ();
		GameObject rateusdialog = Make ("rateusdialog", null, false);
		GameObject levelfaildialog = Make ("levelfaildialog", null, false);
		GameObject rescuebutton = Make ("rescuebutton", null, false);
		AudioClip finesound = Clip ("finesound"), beepsound = Clip ("beepsound"), taketowardshospital = Clip ("taketowardshospital");
		// Both vehicles get the same dialogs, sounds and level objects, so whichever is active
		// finishes through the same UI.
		foreach (GameObject vehicle in new[] { firebrigde, amubalce }) {
			// The collider is what a destination cube receives as the other party when a vehicle
			// drives into it.
			vehicle.AddComponent<BoxCollider> ();
			destinationcheck d = vehicle.AddComponent<destinationcheck> ();
			d.fillimg = fillimg;
			d.parkimg = parkimg;
			d.rateusdialog = rateusdialog;
			d.levelfaildialog = levelfaildialog;
			d.levelcomplete = levelcomplete;
			d.carui = m.rcccanvas;
			d.minimap = m.minimap;
			d.finesound = finesound;
			d.source = m.source;
			d.beepsound = beepsound;
			d.fadeimg = m.fadeImage;
			d.level2anim = m.level2anim;
			d.level3ending = level3ending;
			d.waterpat = waterpat;
			d.waterbutton = waterbutton;
			d.fireparticle = fireparticle;
			d.smokeparticle = smokeparticle;
			d.level4anim = m.level4anim;
			d.rescuebutton = rescuebutton;
			d.destinationcubes = m.destinationcubes;
			d.level5anim = m.level5anim;
			d.taketowardshospital = taketowardshospital;
			d.level6anim = level6anim;
			d.lookatCam = m.lookatcam;
			d.lookatCampositions = m.lookatcampositions;
			d.ragdollcivillian = ragdollcivillian;
			d.level7anim = level7anim;
		}
	}
}
