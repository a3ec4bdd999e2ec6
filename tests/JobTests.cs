/*
 * Drives the game through Program's text commands (clicks, toggles, waits, trigger enters and
 * exits, and hits) and checks scene objects, PlayerPrefs and captured console output after each
 * step. Every test starts as a first start, because the constructor redirects console output,
 * wipes saved prefs and starts the program. Printed empties the capture buffer, so later checks
 * see only lines printed since the previous read. Tests that call Program.Start again partway
 * through rely on saved prefs carrying over into the new start.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/JOBS.md, played from a first start with the host's commands on its scenes.
/// </summary>
public class JobTests {

	/// <summary>
	/// Receives everything written to Console once the constructor redirects it, including the ad
	/// lines and sound messages the tests look for.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit makes a new instance for each Fact, so this runs before every test. Output is
	/// redirected before Start so nothing printed during startup is lost. Prefs are cleared so the
	/// start counts as the first one and the privacy dialog appears.
	/// </summary>
	public JobTests () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Program.Start ();
	}

	/// <summary>
	/// Commands run in the given order, and waits advance the game's time, so the order of commands
	/// matters.
	/// </summary>
	static void Do (params string[] commands) {
		foreach (string command in commands)
			Program.Command (command);
	}

	static GameObject Get (string name) {
		return Program.Find (name);
	}

	/// <summary>
	/// Uses activeInHierarchy, so an object counts as shown only when it and all of its parents are
	/// active.
	/// </summary>
	static bool Shown (string name) {
		return Program.Find (name).activeInHierarchy;
	}

	static string Text (string name) {
		return Program.Find (name).GetComponent<Text> ().text;
	}

	/// <summary>
	/// What the game printed since the last call.
	/// </summary>
	string Printed () {
		// The buffer is cleared rather than the writer replaced, so Console keeps writing to the
		// same writer.
		string printed = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return printed;
	}

	int Times (string line) {
		// Counts matches by splitting the text. For example, two matching lines split the text
		// into 3 pieces, which gives a count of 2. This also empties the buffer through Printed.
		return Printed ().Split (line).Length - 1;
	}

	/// <summary>
	/// From the main menu: chooses an open level in level selection and starts it.
	/// </summary>
	static void Play (int level) {
		// Each 0.1 s wait lets the scene change after Play and after OnPlayclick. The onclick
		// argument picks a level button by its number.
		Do ("click Play", "wait 0.1", "click onclick " + level, "click OnPlayclick", "wait 0.1");
	}

	/// <summary>
	/// A new start of the program with nothing saved but all levels open.
	/// </summary>
	static void StartWithAllLevels () {
		// An unlock value of 10 opens all ten levels. Prefs are cleared first, so nothing else
		// carries over.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("unlock", 10);
		Program.Start ();
	}

	/// <summary>
	/// Continue is enabled only while both toggles t and toogles4 are on. Continuing requests the
	/// banner, unmutes the music and shows the menu.
	/// </summary>
	[Fact]
	public void FirstStartAsksForConsentOnce () {
		Assert.True (Shown ("privacydialog"));
		Assert.False (Shown ("ambulance"));
		Assert.True (Get ("musicbackground").GetComponent<AudioSource> ().mute);
		Button con = Get ("con").GetComponent<Button> ();
		// The 0.02 s wait is one frame, which gives the button state time to update.
		Do ("toggle t on", "wait 0.02");
		Assert.False (con.interactable);
		Do ("toggle toogles4 on", "wait 0.02");
		Assert.True (con.interactable);
		Do ("toggle t off", "wait 0.02");
		Assert.False (con.interactable);
		Do ("click Onagecheck 12");
		Assert.Equal ("12", PlayerPrefs.GetString ("agecheck"));
		Do ("click OnContinueclick");
		Assert.Contains ("Ad: banner requested", Printed ());
		Assert.True (Shown ("ambulance"));
		Assert.False (Get ("musicbackground").GetComponent<AudioSource> ().mute);
		Assert.False (Shown ("privacydialog"));
		// This restart keeps prefs, so the saved consent keeps the dialog hidden.
		Program.Start ();
		Assert.False (Shown ("privacydialog"));
		Assert.True (Shown ("ambulance"));
	}

	[Fact]
	public void MainMenuTypesIntroKeepsHeartsAndSavesSound () {
		Do ("wait 1");
		// The intro is typed out letter by letter, so after one second only this much of it shows.
		Assert.Equal ("City is Ful", Text ("cityguidtext"));
		// A heart earned in level 1 shows in the menu, then in level selection, then after a restart.
		Play (1);
		// The 16.5 s wait lets the level 1 intro finish. The 2.1 s wait fills the park bar, which
		// is half full after 1 s, and completes the level.
		Do ("wait 16.5", "enter amubalce destinationcubes1", "wait 2.1", "click OnHomeClick", "wait 0.1");
		Assert.Equal ("1", Text ("heartstext"));
		Do ("click Play", "wait 0.1");
		Assert.Equal ("1", Text ("hearttext"));
		Program.Start ();
		Assert.Equal ("1", Text ("heartstext"));
		// Sound off is saved and applied in the menu, in level selection and in gameplay.
		Do ("click OnSoundChangeclick 0");
		Assert.True (Get ("source").GetComponent<AudioSource> ().mute);
		Play (1);
		Assert.True (Get ("sourceforchecking3").GetComponent<AudioSource> ().mute);
		// From gameplay, OnNextclick leads to level selection, whose source is checked here.
		Do ("click OnNextclick", "wait 0.02");
		Assert.True (Get ("source").GetComponent<AudioSource> ().mute);
		Program.Start ();
		Do ("click OnSoundChangeclick 1");
		Assert.False (Get ("source").GetComponent<AudioSource> ().mute);
		Assert.Equal (1, PlayerPrefs.GetInt ("soundvalue"));
	}

	[Fact]
	public void PaintShopSwapsUnlocksAndEquipsPaint () {
		// On a paint change, the ambulance hides while the particle effect plays and reappears
		// after 0.5 s. The effect ends after another 0.5 s, and dots2 then marks paint 1 as
		// selected.
		Do ("click OnNextClick");
		Assert.False (Shown ("ambulance"));
		Assert.True (Shown ("particlesystem"));
		Do ("wait 0.5");
		Assert.True (Shown ("ambulance"));
		Assert.True (Shown ("particlesystem"));
		Do ("wait 0.5");
		Assert.False (Shown ("particlesystem"));
		Assert.True (Shown ("dots2"));
		Assert.False (Shown ("dots1"));
		Assert.Same (Scenes.paints [1], Scenes.ambulancemat.GetTexture ("_MainTex"));
		Assert.True (Shown ("Unlockbutton"));
		Assert.True (Shown ("videobtn"));
		Printed ();
		// With no hearts, the unlock only plays a sound and saves nothing. After the video, the
		// second unlock succeeds and the heart count reads 5.
		Do ("click OnUnlockClick");
		Assert.Contains ("Plays lockambulancesound", Printed ());
		Assert.Equal (0, PlayerPrefs.GetInt ("AmbulanceUnlockvalue"));
		Do ("click OnwatchvideoUnlockambulance", "click OnUnlockClick");
		Assert.Equal ("5", Text ("heartstext"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AmbulanceUnlockvalue"));
		Assert.False (Shown ("Unlockbutton"));
		Do ("click OnEquipClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("Ambulancecolor"));
		Assert.Equal ("Equiped", Text ("equipbutton"));
		Do ("click OnPreviousClick");
		Assert.Same (Scenes.paints [0], Scenes.ambulancemat.GetTexture ("_MainTex"));
		Assert.Equal ("Equip", Text ("equipbutton"));
		// Unlocked for good; gameplay paints the ambulance with the equipped paint.
		Program.Start ();
		Do ("click OnNextClick");
		Assert.False (Shown ("Unlockbutton"));
		Do ("click OnPreviousClick");
		Play (1);
		Assert.Same (Scenes.paints [1], Scenes.ambulancemat.GetTexture ("_MainTex"));
	}

	[Fact]
	public void MenuButtonsOpenScenesAndAddresses () {
		Do ("click Openfacebook", "click Onrateus", "click moreapps", "click OnCarStuntsGame");
		// Each of the four buttons prints one line that opens a web address.
		Assert.Equal (4, Times ("Opens https://"));
		// The privacy policy button leaves the menu scene, so the ambulance is no longer shown.
		Do ("click OnPrivacypolicyclick");
		Assert.False (Shown ("ambulance"));
		Do ("click Play");
		// The loading screen and an interstitial appear at once, and the next scene shows one
		// frame later.
		Assert.True (Shown ("loading"));
		Assert.Contains ("Ad: interstitial shown", Printed ());
		Do ("wait 0.02");
		Assert.True (Shown ("levelselection"));
		Program.Start ();
		Do ("click seconscene", "wait 0.02");
		// After seconscene loads, Engine.objects holds exactly one object: the ad object that is
		// kept across scene loads.
		Assert.Equal ("admobads", Assert.Single (Engine.objects).name);
		Program.Start ();
		// Exit shows an interstitial before the yes button quits.
		Do ("click Onexitclick");
		Assert.Contains ("Ad: interstitial shown", Printed ());
		Do ("click yesclick");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LevelSelectionOpensChoosesAndStartsLevels () {
		// Hearts are set before level selection opens. A first start unlocks only level 1, so
		// lock2 shows.
		PlayerPrefs.SetInt ("heartsvalue", 4);
		Do ("click Play", "wait 0.1");
		Assert.Equal ("4", Text ("hearttext"));
		Assert.False (Shown ("lock1"));
		Assert.True (Shown ("lock2"));
		Do ("click onclick 1", "wait 0.5");
		Assert.Equal (Color.cyan, Get ("levels1").GetComponent<Image> ().color);
		// One letter at once, then one each 0.05 s, which takes three frames of 0.02 s.
		Assert.Equal ("Level 1: ", Text ("missiontext"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levelvalue"));
		Printed ();
		// A locked level plays a sound and leaves both the saved choice and the highlight
		// unchanged.
		Do ("click onclick 2");
		Assert.Contains ("Plays lockedsound", Printed ());
		Assert.Equal (1, PlayerPrefs.GetInt ("levelvalue"));
		Assert.Equal (Color.white, Get ("levels2").GetComponent<Image> ().color);
		// The video unlocks level 2. Choosing it then restarts the mission text and removes level
		// 1's highlight.
		Do ("click Onwatchvideounlockclick");
		Assert.False (Shown ("lock2"));
		Do ("click onclick 2", "wait 0.02");
		Assert.Equal ("L", Text ("missiontext"));
		Assert.Equal (Color.white, Get ("levels1").GetComponent<Image> ().color);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelvalue"));
		Do ("click Openfacebookpage", "click Openinstapage", "click Opentwiitterpage", "click Openlinkedinpage", "click OpenCarstuntsGame", "click Onrateus", "click moreapps");
		Assert.Equal (7, Times ("Opens https://"));
		Do ("click OnPlayclick", "wait 0.02");
		Assert.True (Shown ("levels2"));
		// Next, then back, returns the player to the main menu.
		Do ("click OnNextclick", "wait 0.02", "click Onbackclick", "wait 0.02");
		Assert.True (Shown ("mainmenu"));
	}

	[Fact]
	public void EachLevelPlaysItsIntroThenHandsOverControl () {
		// Each level starts fresh with all levels open. Level 10 reuses level 3's objects and fire
		// engine, so shown maps 10 to 3.
		for (int level = 1; level <= 10; level++) {
			StartWithAllLevels ();
			Printed ();
			Play (level);
			int shown = level == 10 ? 3 : level;
			for (int i = 1; i <= 9; i++)
				Assert.Equal (i == shown, Shown ("levels" + i));
			Assert.Equal (level == 9, Shown ("level9anim"));
			Assert.Equal (level == 8, Get ("level8anim1").activeSelf);
			// A 21 s wait outlasts every intro. After it, the camera follows the vehicle, and the
			// controls, minimap, dialog box and destination are shown.
			Do ("wait 21");
			GameObject vehicle = Get (shown == 3 ? "firebrigde" : "amubalce");
			Assert.True (vehicle.activeInHierarchy);
			Assert.Same (vehicle.transform, Get ("rcccam").GetComponent<RCC_Camera> ().playerCar);
			// Fire engine levels skip the start position check.
			if (shown != 3)
				Assert.Equal (Get ("levelpositions" + shown).transform.position, vehicle.transform.position);
			foreach (string control in new[] { "rcccam", "rcccanvas", "minimap", "dialogbox" + shown, "destinationcubes" + shown })
				Assert.True (Shown (control), "level " + level + ": " + control);
			Assert.Contains ("Ad: banner shown", Printed ());
		}
	}

	[Fact]
	public void LevelSixCameraFollowsItsTargetAndLevelEightBladesSpinUntilTheCrash () {
		StartWithAllLevels ();
		Play (6);
		// After 3.5 s the look-at camera has a yaw of -45. Moving its target 10 units along +z
		// turns it to a yaw of 0 within one frame.
		Do ("wait 3.5");
		Transform camera = Get ("lookatcam").transform;
		Assert.Equal (-45, camera.rotation.eulerAngles.y, 3);
		Get ("mensuciding").transform.position = camera.position + new Vector3 (0, 0, 10);
		Do ("wait 0.02");
		Assert.Equal (0, camera.rotation.eulerAngles.y, 3);

		Program.Start ();
		// In level 8 the fan turns until the crash, about 11 s later. After that it stops, and
		// each blade falls under gravity with its collider enabled.
		Play (8);
		Transform fans = Get ("fans").transform;
		float angle = fans.rotation.eulerAngles.y;
		Do ("wait 0.1");
		Assert.NotEqual (angle, fans.rotation.eulerAngles.y);
		Do ("wait 11");
		angle = fans.rotation.eulerAngles.y;
		Do ("wait 0.1");
		Assert.Equal (angle, fans.rotation.eulerAngles.y);
		foreach (Transform blade in fans.children) {
			Assert.True (blade.GetComponent<Rigidbody> ().useGravity);
			Assert.True (blade.GetComponent<BoxCollider> ().enabled);
		}
	}

	[Fact]
	public void PauseSkipHornAndSceneButtons () {
		Play (1);
		// Pausing sets timeScale to 0, so the 5 s wait does not advance the intro and level1anim1
		// still shows. After resuming, the intro moves on to level1anim2.
		Do ("wait 7.5", "click OnPauseclick");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("pausedialog"));
		Do ("wait 5");
		Assert.True (Shown ("level1anim1"));
		Do ("click OnResumeclick", "wait 0.6");
		Assert.False (Shown ("pausedialog"));
		Assert.True (Shown ("level1anim2"));
		// Skip ends the intro, hides the dialog box and shows the timer.
		Do ("wait 8", "click OnSkipclick");
		Assert.True (Shown ("timer"));
		Assert.False (Shown ("dialogbox"));
		// The first horn press turns lights1 off and sets no clip. The second press turns lights2
		// on and prints the horn sound.
		Do ("click OnHornclick");
		Assert.False (Shown ("lights1"));
		Assert.Null (Get ("source").GetComponent<AudioSource> ().clip);
		Printed ();
		Do ("click OnHornclick");
		Assert.True (Shown ("lights2"));
		Assert.Contains ("Plays hornsound", Printed ());

		// Each exit shows the loading screen and an interstitial at once, then shows the target
		// scene one frame later.
		void Leave (string button, string scene) {
			Do ("click " + button);
			Assert.True (Shown ("loading"));
			Assert.Contains ("Ad: interstitial shown", Printed ());
			Do ("wait 0.02");
			Assert.True (Shown (scene));
		}
		// Restart reloads gameplay, where the timer starts hidden again.
		Leave ("OnRestartclick", "mainscript");
		Assert.False (Shown ("timer"));
		Leave ("OnNextclick", "levelselection");
		// Going home while paused sets timeScale back to 1.
		Do ("click OnPlayclick", "wait 0.02", "click OnPauseclick");
		Leave ("OnHomeClick", "mainmenu");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void FullParkBarGivesHeartAndOpensNextLevelOnce () {
		Play (1);
		// After 1 s in the destination, the park bar is half full. Leaving the destination resets
		// the bar to 0 and hides it.
		Do ("wait 16.5", "enter amubalce destinationcubes1", "wait 1");
		Image fill = Get ("fillimg").GetComponent<Image> ();
		Assert.True (Shown ("parkimg"));
		Assert.Equal (0.5f, fill.fillAmount, 2);
		Do ("exit amubalce destinationcubes1");
		Assert.Equal (0, fill.fillAmount);
		Assert.False (Shown ("parkimg"));
		// Finishing the level freezes time, gives one heart and sets unlock to 2. Replaying the
		// level adds another heart, but unlock stays at 2.
		Do ("enter amubalce destinationcubes1", "wait 2.1");
		Assert.True (Shown ("levelcomplete"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("heartsvalue"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlock"));
		Do ("click OnRestartclick", "wait 16.5", "enter amubalce destinationcubes1", "wait 2.1");
		Assert.True (Shown ("levelcomplete"));
		Assert.Equal (2, PlayerPrefs.GetInt ("heartsvalue"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlock"));
	}

	[Fact]
	public void EachLevelPlaysItsEndingBeforeTheCompleteScreen () {
		// Level 10 plays level 3's fire ending, then the rate-us dialog instead of the complete screen.
		string[] lastscene = { null, null, "level2anim3", "smokeparticle", "level4anim3", "level5anim3", "level6anim2", "level7anim2", "levelcomplete", "levelcomplete", "rateusdialog" };
		// Level 1 has no entry in lastscene, and its completion is checked in other tests.
		for (int level = 2; level <= 10; level++) {
			int shown = level == 10 ? 3 : level;
			StartWithAllLevels ();
			Play (level);
			// Level 5's target is stop1 rather than a destination cube.
			Do ("wait 21", "enter " + (shown == 3 ? "firebrigde" : "amubalce") + " " + (level == 5 ? "stop1" : "destinationcubes" + shown), "wait 2.1");
			// Fire levels need the water button, which appears 7 s after the fire engine arrives.
			if (shown == 3) {
				Do ("wait 7");
				Assert.True (Shown ("waterbutton"));
				Do ("click Onwaterclick");
			}
			// In level 5 the rescue empties the park bar, then the ambulance drives on to stop2.
			if (level == 5) {
				Assert.True (Shown ("rescuebutton"));
				Assert.Equal (0, Get ("fillimg").GetComponent<Image> ().fillAmount);
				Do ("click OnRescueClick", "wait 5.1", "enter amubalce stop2", "wait 2.1");
			}
			// Only levels 8 and 9 show the complete screen right away. After 20 s, every level
			// except 10 shows it.
			Assert.Equal (level == 8 || level == 9, Shown ("levelcomplete"));
			Do ("wait 20");
			Assert.Equal (level != 10, Shown ("levelcomplete"));
			Assert.True (Shown (lastscene [level]), "level " + level);
			// Each level starts from nothing saved, so a single completion leaves exactly one
			// heart.
			Assert.Equal (1, PlayerPrefs.GetInt ("heartsvalue"));
		}
	}

	[Fact]
	public void HittingAnObstacleFreezesTimeAndShowsFailDialog () {
		Play (1);
		// Hitting the woman leaves time running. Only an obstacle freezes time and shows the fail
		// dialog.
		Do ("wait 16.5", "hit amubalce female");
		Assert.Equal (1, Time.timeScale);
		Do ("hit amubalce obstacle");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("levelfaildialog"));
	}

	[Fact]
	public void WomanEnteringAccidentTriggerFallsAndBystandersRun () {
		Play (1);
		// The ambulance entering the trigger changes nothing; only the woman entering it starts
		// the fall.
		Do ("enter amubalce level1accidentragdollenabling");
		Assert.True (Shown ("female1"));
		Printed ();
		// The woman entering swaps female1 for female2, turns off her animator and sets the
		// bystanders running. After 0.5 s the agent heads for her position. After a further 0.6 s
		// the running stops, but the agent stays enabled and keeps moving closer.
		Do ("enter female level1accidentragdollenabling");
		Assert.Contains ("Plays shrinksound", Printed ());
		Assert.False (Shown ("female1"));
		Assert.True (Shown ("female2"));
		Assert.False (Get ("female").GetComponent<Animator> ().enabled);
		GameObject bystander = Get ("audience5");
		NavMeshAgent agent = bystander.GetComponent<NavMeshAgent> ();
		Assert.True (bystander.GetComponent<navmshtarget> ().enabled);
		Assert.True (bystander.GetComponent<Animator> ().GetBool ("run"));
		Do ("wait 0.5");
		Vector3 woman = Get ("female").transform.position;
		Assert.Equal (woman, agent.destination);
		Do ("wait 0.6");
		Assert.False (bystander.GetComponent<navmshtarget> ().enabled);
		Assert.False (bystander.GetComponent<Animator> ().GetBool ("run"));
		Assert.True (agent.enabled);
		float distance = (woman - bystander.transform.position).magnitude;
		Do ("wait 1");
		Assert.True ((woman - bystander.transform.position).magnitude < distance);
	}

	[Fact]
	public void AdObjectLivesThroughSceneLoadsAndPanelShowsVideoEachTimeItAppears () {
		// The ad object keeps the same identity across scene loads, and no second copy is made.
		GameObject ads = Get ("admobads");
		Do ("click Play", "wait 0.1", "click Onbackclick", "wait 0.1");
		Assert.Contains ("Occur", Printed ());
		Assert.Single (Engine.objects, g => g.name == "admobads");
		Assert.Same (ads, Get ("admobads"));
		Play (1);
		Do ("wait 16.5", "enter amubalce destinationcubes1", "wait 2.1");
		// Times empties the buffer, so the second count of 1 is a new video shown when the panel
		// is activated again.
		Assert.Equal (1, Times ("Ad: video shown"));
		Get ("levelcomplete").SetActive (false);
		Get ("levelcomplete").SetActive (true);
		Assert.Equal (1, Times ("Ad: video shown"));
	}
}
