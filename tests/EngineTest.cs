/*
 * Gives every test a fresh scene and captures what the scripts print, so tests can assert on
 * output lines as well as scene state. The constructor resets Host and redirects Console.Out
 * before any test body runs, and Dispose restores the earlier writer, so output from one test
 * never reaches the next. The helpers build the objects the tested scripts expect, by name, tag or
 * field. Parallel runs are disabled for the whole assembly because Host's scene and Console.Out
 * are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, with what the scripts print collected.</summary>
public abstract class EngineTest : IDisposable
{
	/// <summary>
	/// Collects every console write from construction until Dispose; Lines reads it.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Taken before the redirect in the constructor, so Dispose can put the real writer back.
	/// </summary>
	readonly TextWriter console = Console.Out;

	protected EngineTest()
	{
		// The reset runs first, so nothing left by an earlier test is in the scene when helpers
		// add objects.
		Host.Reset();
		Console.SetOut(output);
	}

	public void Dispose() => Console.SetOut(console);

	/// <summary>
	/// RemoveEmptyEntries drops blank lines, such as the one a trailing newline would leave, so an
	/// empty capture gives an empty array.
	/// </summary>
	protected string[] Lines() => output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

	protected static GameObject Make(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		// With no parent, parent?.transform is null and the object stays at the scene root.
		go.transform.SetParent(parent?.transform);
		return go;
	}

	protected static T Make<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

	protected static GameObject Inactive(string name)
	{
		var go = Make(name);
		go.SetActive(false);
		return go;
	}

	protected static GameObject Tagged(string name, string tag)
	{
		var go = Make(name);
		go.tag = tag;
		// The collider is what tests pass into OnTriggerEnter messages.
		go.AddComponent<BoxCollider>();
		return go;
	}

	protected static int Count(string name) => Host.scene.Count(g => g.name == name);

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");
	}

	protected static FailScript FailScene()
	{
		var fail = Make<FailScript>("FailScript");
		fail.GP_Controls = Make("GP_Controls");
		fail.FailDialog = Inactive("FailDialog");
		// FailSound is assigned to no field; tests find it by name.
		Make<AudioSource>("FailSound");
		return fail;
	}

	protected static LevelCompleteScript SuccessScene()
	{
		var complete = Make<LevelCompleteScript>("SuccessObj");
		complete.GP_Controls = Make("GP_Controls");
		complete.CompleteDialog = Inactive("CompleteDialog");
		return complete;
	}

	protected static WeaponSystem HeliScene()
	{
		var heli = Tagged("Helicopter", "Heli");
		heli.AddComponent<HelicopterController>();
		var weapons = heli.AddComponent<WeaponSystem>();
		weapons.MissileLeft = Make("MissileLeft", heli);
		weapons.MissileLeft.transform.position = new Vector3(-2, 0, 0);
		weapons.MissileRight = Make("MissileRight", heli);
		weapons.MissileRight.transform.position = new Vector3(2, 0, 0);
		weapons.BulletPos = Make("BulletPos", heli);
		weapons.BulletPos.transform.position = new Vector3(0, -1, 3);
		weapons.GunShot = Make("GunShot", heli);
		weapons.GunShot.AddComponent<AudioSource>();
		weapons.HellFire = Host.Prefab(Make("HellFire"));
		weapons.Bullet = Host.Prefab(Make("Bullet"));
		weapons.Bullet.AddComponent<BulletScript>().Speed = 0;
		weapons.BulletInterval = 0.1f;
		weapons.BulletRing = Make<Image>("BulletRing");
		weapons.MissileRing = Make<Image>("MissileRing");
		weapons.Health_Bar = Make<Image>("Health_Bar");
		return weapons;
	}
}
