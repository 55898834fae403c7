/*
 * Drives each level script through fixed amounts of simulated time and sent trigger messages, then
 * checks the scene state, dialogs and printed lines that result. RescueScene puts the given script
 * on a rescue point and fills its fields through dynamic, so one builder serves DrowningScript,
 * FireScript and EQ_Script. IntroThenRescueOnce and RescueOnce then check the hand-over from the
 * intro and the rescue steps the three scripts share. Time moves only through Host.Run and
 * Host.Frame, so every timed assertion rests on an exact amount of simulated time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
	// A rescue scene as its level holds it; the three rescue scripts share these fields.
	dynamic RescueScene<T>(GameObject heli) where T : MonoBehaviour, new()
	{
		var point = Make("RescuePoint");
		point.AddComponent<AudioSource>();
		point.AddComponent<BoxCollider>();
		point.AddComponent<RescueCheckScript>();
		// dynamic lets the field assignments below compile for any T; a field the script lacks
		// fails only when its line runs.
		dynamic scene = point.AddComponent<T>();
		scene.GP_Controls = Inactive("GP_Controls");
		scene.DrowningCam = Make("IntroCam");
		scene.DrowningCam.AddComponent<cameraShake>();
		scene.PointerArrow = Make("PointerArrow");
		scene.Drowner = Make("Person");
		scene.Drowner.AddComponent<Animation>();
		scene.Camera2 = Inactive("RescueCam");
		scene.HelicopterAnim = Inactive("HelicopterAnim");
		scene.HelicopterAnim.AddComponent<Animation>();
		scene.ChildObj = Make("Child");
		Make<AudioSource>("ThankYou");
		heli.tag = "Heli";
		heli.AddComponent<BoxCollider>();
		heli.AddComponent<Rigidbody>();
		// EngineForce starts at 20 so the fire test can see it fall to 0.
		heli.AddComponent<HelicopterController>().EngineForce = 20;
		return scene;
	}

	void IntroThenRescueOnce(dynamic scene, GameObject heli)
	{
		// The point's sound must start between 0.45 and 0.55 seconds, and these two runs bracket
		// that moment.
		Host.Run(0.45f);
		Assert.False(scene.gameObject.audio.isPlaying);
		Host.Run(0.1f);
		Assert.True(scene.gameObject.audio.isPlaying);
		// After 4.05 seconds in all, the intro is expected to be over; RescueOnce then checks the
		// intro camera is off and the controls are on.
		Host.Run(3.5f);
		RescueOnce(scene, heli);
	}

	void RescueOnce(dynamic scene, GameObject heli)
	{
		Assert.False(scene.DrowningCam.activeSelf);
		Assert.True(scene.GP_Controls.activeSelf);
		GameObject point = scene.gameObject;
		// The helicopter enters twice; by the second entry the point's collider must already be
		// disabled, so a second entry cannot start the rescue again.
		point.SendMessage("OnTriggerEnter", heli.collider);
		point.SendMessage("OnTriggerEnter", heli.collider);
		Assert.False(point.GetComponent<BoxCollider>().enabled);
		// Nine seconds covers the whole pickup before its outcome is checked.
		Host.Run(9f);
		Assert.True(point.GetComponent<RescueCheckScript>().isRescued);
		Assert.True(GameObject.Find("ThankYou").audio.isPlaying);
		Assert.False(scene.Drowner.activeSelf);
		// Unity's == treats a destroyed object as null, so this checks that the child was
		// destroyed.
		Assert.True(scene.ChildObj == null);
		Assert.False(heli.rigidbody.isKinematic);
	}

	[Fact]
	public void DrowningRescueLiftsThePersonAndFliesOn()
	{
		var heli = Make("Helicopter");
		var scene = RescueScene<DrowningScript>(heli);
		scene.Splash = Make("Splash");
		scene.TempHeli = heli;
		scene.Rotor1 = Inactive("Rotor1");
		scene.Rotor2 = Inactive("Rotor2");
		// One-second ladder animations let both ladder steps fit inside the fixed nine-second run.
		scene.HelicopterAnim.animation["ladderdown"].length = 1f;
		scene.HelicopterAnim.animation["ladderup"].length = 1f;
		IntroThenRescueOnce(scene, heli);
		Assert.False(scene.Splash.activeSelf);
		Assert.True(heli.activeSelf);
		Assert.False(heli.GetComponent<HelicopterController>().IsOnGround);
	}

	[Fact]
	public void FireRescueLandsTheHelicopterForThePerson()
	{
		var heli = Make("Helicopter");
		var scene = RescueScene<FireScript>(heli);
		scene.MoveSpeed = 2f;
		IntroThenRescueOnce(scene, heli);
		Assert.True(heli.GetComponent<HelicopterController>().IsOnGround);
		Assert.Equal(0, heli.GetComponent<HelicopterController>().EngineForce);
		// With MoveSpeed 2 the person must end within 0.1 of z = 10.
		Assert.InRange(scene.Drowner.transform.position.z, 9.9f, 10.1f);
	}

	[Fact]
	public void QuakeShakesVibratesExplodesAndLightsUpThenRescues()
	{
		var heli = Make("Helicopter");
		var scene = RescueScene<EQ_Script>(heli);
		scene.Expl = Inactive("Explosion");
		GameObject[] lightning = { scene.L1 = Inactive("L1"), scene.L2 = Inactive("L2"), scene.L3 = Inactive("L3"), scene.L4 = Inactive("L4") };
		// All quake effects must appear on the first frame: the vibrate line is printed, the
		// camera leaves the origin and the explosion is on.
		Host.Frame();
		Assert.Contains("Handheld.Vibrate", Lines());
		Assert.NotEqual(Vector3.zero, scene.DrowningCam.transform.position);
		Assert.True(scene.Expl.activeSelf);
		// One more lightning object must be lit every 1.5 seconds: 1 lit at 0 s, 2 at 1.5 s, 3 at
		// 3 s and 4 at 4.5 s.
		for (int lit = 1; lit <= 4; lit++)
		{
			Assert.Equal(lit, lightning.Count(l => l.activeSelf));
			Host.Run(1.5f);
		}
		RescueOnce(scene, heli);
		Assert.True(heli.GetComponent<HelicopterController>().IsOnGround);
		Assert.True(scene.Expl.activeSelf);
	}

	[Fact]
	public void RescueLevelCompletesOnceAllAreSavedAndTheHelicopterIsBack()
	{
		var complete = SuccessScene();
		var level = Make<RescueLevelScript>("RescueLevel");
		level.RescuePoints = new[] { Make<RescueCheckScript>("Point1"), Make<RescueCheckScript>("Point2") };
		var home = Make<BaseReturnScript>("HomeBase");
		var heli = Tagged("Helicopter", "Heli");
		level.RescuePoints[0].isRescued = true;
		// One of two people saved plus a return to base must not complete the level, nor set
		// either flag.
		Host.Frame();
		home.gameObject.SendMessage("OnTriggerEnter", heli.collider);
		Host.Frame();
		Assert.False(level.allPeopleRescued || level.hasReturnedtoBase || complete.CompleteDialog.activeSelf);
		level.RescuePoints[1].isRescued = true;
		Host.Frame();
		home.gameObject.SendMessage("OnTriggerEnter", heli.collider);
		// Once both are saved and the helicopter returns, the dialog appears within 0.5 seconds
		// and "Level Complete" is printed exactly once.
		Host.Run(0.5f);
		Assert.True(level.allPeopleRescued && level.hasReturnedtoBase && complete.CompleteDialog.activeSelf);
		Assert.Single(Lines(), "Level Complete");
	}

	[Fact]
	public void TankLevelCompletesWhenAllTanksAreGoneAndFailsWhenOneGetsThrough()
	{
		var complete = SuccessScene();
		var level = Make<TankLevelScript>("TankLevel");
		level.Tanks = new[] { Make("Tank1"), Make("Tank2") };
		// With one of two tanks destroyed, allTanksDestroyed stays false; the second destroy plus
		// 0.5 seconds completes the level.
		Object.Destroy(level.Tanks[0]);
		Host.Frame();
		Assert.False(level.allTanksDestroyed);
		Object.Destroy(level.Tanks[1]);
		Host.Run(0.5f);
		Assert.True(complete.CompleteDialog.activeSelf);
		Assert.Single(Lines(), "Level Complete");

		var fail = FailScene();
		var gate = Make<TankFailScript>("Gate");
		// Both colliders are Untagged, so only the name tells them apart: Truck leaves the dialog
		// off and Panzer shows it.
		gate.gameObject.SendMessage("OnTriggerEnter", Tagged("Truck", "Untagged").collider);
		Assert.False(fail.FailDialog.activeSelf);
		gate.gameObject.SendMessage("OnTriggerEnter", Tagged("Panzer", "Untagged").collider);
		Assert.True(fail.FailDialog.activeSelf);
	}

	[Fact]
	public void TwelveRingsCompleteTheRingLevel()
	{
		var complete = SuccessScene();
		var heli = Make<lastlevel>("Helicopter");
		// Eleven rings and a Tree do not complete the level; the twelfth ring does, and the null
		// Find shows each touched ring was removed.
		for (int i = 0; i < 11; i++)
			heli.gameObject.SendMessage("OnTriggerEnter", Tagged("Ring", "Untagged").collider);
		heli.gameObject.SendMessage("OnTriggerEnter", Tagged("Tree", "Untagged").collider);
		Host.Frame();
		Assert.False(complete.CompleteDialog.activeSelf);
		Assert.Null(GameObject.Find("Ring"));
		heli.gameObject.SendMessage("OnTriggerEnter", Tagged("Ring", "Untagged").collider);
		Host.Run(0.5f);
		Assert.True(complete.CompleteDialog.activeSelf);
		Assert.Single(Lines(), "Level Complete");
	}

	[Fact]
	public void FailingShowsOneAdAndTheDialogThenRestartOrMenuLoads()
	{
		// With this list, level index 2 is "Level2", so Restart must reload "Level2" and MainMenu
		// must load "MainMenu".
		Application.levelNames = new[] { "MainMenu", "LSS", "Level2" };
		Application.LoadLevel(2);
		var fail = FailScene();
		Make("GP");
		var radar = Tagged("Helicopter", "Heli").AddComponent<RadarSystem>();
		var canvas = Make("Canvas");
		var water = Make<WaterKillScript>("Helicopter Body");
		Host.Frame();
		// Sand must not end the run; "Daylight Water" must.
		water.gameObject.SendMessage("OnTriggerEnter", Tagged("Sand", "Untagged").collider);
		Assert.False(fail.FailDialog.activeSelf);
		water.gameObject.SendMessage("OnTriggerEnter", Tagged("Daylight Water", "Untagged").collider);
		fail.FailClick();
		// FailClick must show exactly one ad, with the argument 2.
		Assert.Single(Lines(), "ConsoliAds.ShowAd 2");
		Assert.True(Time.timeScale < 0.001f && GameObject.Find("FailSound").audio.isPlaying);
		Assert.True(fail.FailDialog.activeSelf && !fail.GP_Controls.activeSelf);

		// Restart must remove GP, disable the radar, place a LoadingScreen clone under Canvas and
		// set timeScale back to 1 before loading.
		fail.Restart();
		Assert.Null(GameObject.Find("GP"));
		Assert.False(radar.enabled);
		Assert.Same(canvas.transform, GameObject.Find("LoadingScreen(Clone)").transform.parent);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level2", Application.loadedLevelName);
		fail.MainMenu();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TimerCountsDownOnScaledTimeAndFailsAtZero()
	{
		var fail = FailScene();
		var timer = Make<TimeScript>("Timer");
		timer.TimerText = Make<Text>("TimerText");
		timer.GP_Controls = fail.GP_Controls;
		timer.TimerVal = 3;
		Host.Frame();
		Assert.Equal("3", timer.TimerText.text);
		// Starting from 3, one second at full speed shows "2"; at half speed a second takes off
		// only half a second, so it still reads "2"; the next two seconds at full speed bring it
		// to "0" and show the fail dialog.
		Host.Run(1f);
		Assert.Equal("2", timer.TimerText.text);
		Time.timeScale = 0.5f;
		Host.Run(1f);
		Assert.Equal("2", timer.TimerText.text);
		Time.timeScale = 1;
		Host.Run(2f);
		Assert.Equal("0", timer.TimerText.text);
		Assert.True(fail.FailDialog.activeSelf);
	}

	[Fact]
	public void TutorialPausesForEachHelpAndTapResumes()
	{
		var tutorial = Make<TutorialScript>("Helicopter");
		tutorial.Obj = Make("IntroPanel");
		GameObject[] help = { tutorial.ControlsImage = Inactive("Controls"), tutorial.CockpitImage = Inactive("Cockpit"), tutorial.DodgeImage = Inactive("Dodge") };
		Host.Frame();
		tutorial.Obj.SetActive(false);
		// With the intro panel hidden, the controls help must appear between 2.9 and 3.1 seconds,
		// and timeScale drops to 0.001.
		Host.Run(2.9f);
		Assert.False(help[0].activeSelf);
		Host.Run(0.2f);
		Assert.True(help[0].activeSelf);
		Assert.Equal(0.001f, Time.timeScale);
		tutorial.Tap();
		Assert.True(help.All(h => !h.activeSelf) && Time.timeScale == 1);

		var missile = Tagged("BaseMissile", "BaseMiss");
		// A missile at z = 500 must bring the cockpit help but not the dodge help; moved to z =
		// 160, it brings the dodge help.
		missile.transform.position = new Vector3(0, 0, 500);
		Host.Frame();
		Assert.True(help[1].activeSelf && !help[2].activeSelf && Time.timeScale == 0.001f);
		tutorial.Tap();
		missile.transform.position = new Vector3(0, 0, 160);
		Host.Frame();
		Assert.True(help[2].activeSelf && Time.timeScale == 0.001f);
	}

	[Fact]
	public void MissileHitShowsDodgeHelp()
	{
		var tutorial = Make<TutorialScript>("Helicopter");
		tutorial.DodgeImage = Inactive("Dodge");
		tutorial.gameObject.SendMessage("OnTriggerEnter", Tagged("BaseMissile", "BaseMiss").collider);
		Assert.True(tutorial.DodgeImage.activeSelf && Time.timeScale == 0.001f);
	}

	[Fact]
	public void LevelIntroHandsOverAfterTheFirstFrame()
	{
		var intro = Make<level8cam>("Intro");
		intro.GP_Controls = Inactive("GP_Controls");
		intro.caml8 = Make("IntroCam");
		// The first frame keeps the controls off; the second turns them on and the intro camera
		// off.
		Host.Frame();
		Assert.False(intro.GP_Controls.activeSelf);
		Host.Frame();
		Assert.True(intro.GP_Controls.activeSelf && !intro.caml8.activeSelf);
	}
}
