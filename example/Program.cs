// The engine's part for the base-attack level: makes the objects its scene would hold, attaches the
// game's scripts, runs frames on the stand-in's host loop and prints what the scripts do.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Creates a named object at the root, or under parent when one is given. With world-only
	/// transforms the parent affects activity, destruction and copying, not position.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		return go;
	}

	static void Main()
	{
		// The names must be set before loading by index, so LoadLevel(2) reports "Level1".
		Application.levelNames = new[] { "MainMenu", "LSS", "Level1" };
		Application.LoadLevel(2);

		var heli = Make("Helicopter");
		heli.tag = "Heli";
		heli.transform.position = new Vector3(0, 50, 0);
		heli.AddComponent<HelicopterController>().EngineForce = 20;
		// This collider is what heli.collider hands to the home base's OnTriggerEnter below;
		// without it the message would carry null.
		heli.AddComponent<BoxCollider>();
		heli.AddComponent<RadarSystem>();
		var weapons = heli.AddComponent<WeaponSystem>();
		weapons.MissileLeft = Make("MissileLeft", heli);
		weapons.MissileLeft.transform.position = new Vector3(-2, 49, 1);
		weapons.MissileRight = Make("MissileRight", heli);
		weapons.MissileRight.transform.position = new Vector3(2, 49, 1);
		weapons.BulletPos = Make("BulletPos", heli);
		weapons.GunShot = Make("GunShot", heli);
		weapons.GunShot.AddComponent<AudioSource>();
		// A prefab stays out of Find and the frame loop, so the "HellFire(Clone)" found below is
		// the copy Instantiate makes when a missile fires, and it carries its own copied collider.
		weapons.HellFire = Host.Prefab(new GameObject("HellFire"));
		weapons.HellFire.tag = "Miss";
		weapons.HellFire.AddComponent<BoxCollider>();
		weapons.BulletRing = Make("BulletRing").AddComponent<Image>();
		weapons.MissileRing = Make("MissileRing").AddComponent<Image>();
		weapons.HealthBG = Make("HealthBG").AddComponent<Image>();
		weapons.Health_Bar = Make("Health_Bar").AddComponent<Image>();
		weapons.Damage = 0.1f;

		var env = Make("Env");
		var enemyBase = Make("EnemyBase");
		enemyBase.transform.position = new Vector3(0, 0, 400);
		enemyBase.AddComponent<BoxCollider>();
		var baseHealth = enemyBase.AddComponent<BaseHealthScript>();
		baseHealth.HealthBar = Make("BaseHealthBar", enemyBase);
		baseHealth.BaseDestroyed = Host.Prefab(new GameObject("BaseDestroyed"));
		baseHealth.Env = env;
		baseHealth.BulletDamage = 0.02f;
		// The base health printed below is its bar's x scale. It starts at 1, so at 0.25 a missile
		// the fourth hit takes it to 0.
		baseHealth.MissileDamage = 0.25f;

		var level = Make("LevelScript").AddComponent<LevelScript>();
		level.Bases = new[] { enemyBase };
		level.returnToBase = true;
		var homeBase = Make("HomeBase");
		homeBase.AddComponent<BaseScript>().LevelScript = level.gameObject;

		var controls = Make("GP_Controls");
		// LevelScript.Update finds this script by this exact name, and Find sees only active
		// objects.
		var complete = Make("SuccessObj").AddComponent<LevelCompleteScript>();
		complete.GP_Controls = controls;
		complete.CompleteDialog = Make("CompleteDialog");
		// Both dialogs start hidden, so their activeSelf at the end shows which outcome the
		// scripts reached.
		complete.CompleteDialog.SetActive(false);
		var fail = Make("FailScript").AddComponent<FailScript>();
		fail.GP_Controls = controls;
		fail.FailDialog = Make("FailDialog");
		fail.FailDialog.SetActive(false);
		Make("FailSound").AddComponent<AudioSource>();
		Make("Main Camera").AddComponent<cameraShake>();

		// Start runs on every script in this first frame. Awake and OnEnable already ran as each
		// script was added.
		Host.Frame();
		int frame = 1;
		// The limit is 2000 frames of 1/60 s each, about 33 s at time scale 1.
		while (!level.isLevelCompleteCalled && frame < 2000)
		{
			if (enemyBase.activeSelf && weapons.canClickMissileFire)
			{
				weapons.MissileTest();
				var missile = GameObject.Find("HellFire(Clone)");
				Console.WriteLine($"frame {frame}: missile from the {(weapons.MissileSwitch ? "left" : "right")} pod at {missile.transform.position}");
				// The physics engine: the missile reaches the base and is gone.
				enemyBase.SendMessage("OnTriggerEnter", missile.collider);
				// Destroy removes the clone from the scene at once, so the next Find returns the
				// next missile.
				UnityEngine.Object.Destroy(missile);
				Console.WriteLine($"frame {frame}: base health {baseHealth.HealthBar.transform.localScale.x}");
			}
			// This runs on the frame LevelScript first reports every base down. Once the home
			// base's trigger sets hasReturnedtoBase, the block does not run again.
			if (level.allBasesDestroyed && !level.hasReturnedtoBase)
			{
				var wreck = GameObject.Find("BaseDestroyed(Clone)");
				Console.WriteLine($"frame {frame}: all bases destroyed; wreck at {wreck.transform.position} under {wreck.transform.parent.name}; flying home");
				// No flight is simulated, so the helicopter is moved home and the trigger is sent
				// by hand.
				heli.transform.position = homeBase.transform.position;
				homeBase.SendMessage("OnTriggerEnter", heli.collider);
				Console.WriteLine($"frame {frame}: back at base: {level.hasReturnedtoBase}");
			}
			// On this frame LevelScript sees the return and completes the level, which ends the
			// loop.
			Host.Frame();
			frame++;
		}
		Console.WriteLine($"frame {frame}: complete dialog shown {complete.CompleteDialog.activeSelf}, controls shown {controls.activeSelf}, time scale {Time.timeScale}");
	}
}
