using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : EngineTest
{
	[Fact]
	public void GunFiresWhileHeldUntilItsRingEmptiesThenRefillsToFull()
	{
		var weapons = HeliScene();
		Host.Frame();
		weapons.GunFire_Down();
		Assert.True(weapons.GunShot.audio.isPlaying && weapons.GunShot.audio.loop);
		// 0.5 s is 30 frames, so the expected ring of 1 - 0.0085 × 30 = 0.745 means the gun drains
		// 0.0085 per held frame.
		Host.Run(0.5f);
		Assert.InRange(Count("Bullet(Clone)"), 5, 6);
		Assert.All(Host.scene.Where(g => g.name == "Bullet(Clone)"), b => Near(weapons.BulletPos.transform.position, b.transform.position));
		Assert.Equal(1 - 0.0085f * 30, weapons.BulletRing.fillAmount, 3);

		// At that rate the ring empties after about 118 frames, inside these 150. Firing and its
		// sound have stopped, and a press on an empty ring does not register.
		Host.Run(2f);
		Assert.False(weapons.GunShot.audio.isPlaying || weapons.GunShot.audio.loop);
		weapons.GunFire_Down();
		Assert.False(weapons.GunFireClickDown);
		// 90 more frames are expected to refill the ring to exactly 1, after which a press counts
		// again.
		Host.Run(1.5f);
		Assert.Equal(1, weapons.BulletRing.fillAmount);
		weapons.GunFire_Down();
		Assert.True(weapons.GunFireClickDown);
	}

	[Fact]
	public void AQuickRepressRunsOneGunChainAndReleaseStopsItAfterLanding()
	{
		var weapons = HeliScene();
		Host.Frame();
		weapons.GunFire_Down();
		// 0.05 s rounds to 3 frames. The quick release and press are expected to add one bullet
		// over a single press, not a second running chain.
		Host.Run(0.05f);
		weapons.GunFire_Up();
		weapons.GunFire_Down();
		Host.Run(0.5f);
		Assert.InRange(Count("Bullet(Clone)"), 6, 7);

		// With the helicopter grounded, the release is expected to stop the chain: no bullet in
		// the next 30 frames and the sound off.
		weapons.GetComponent<HelicopterController>().IsOnGround = true;
		weapons.GunFire_Up();
		int fired = Count("Bullet(Clone)");
		Host.Run(0.5f);
		Assert.Equal(fired, Count("Bullet(Clone)"));
		Assert.False(weapons.GunShot.audio.isPlaying);
	}

	[Fact]
	public void MissilesAlternatePodsAndFourEmptyTheRing()
	{
		var weapons = HeliScene();
		Host.Frame();
		for (int i = 0; i < 5; i++)
		{
			weapons.MissileTest();
			Host.Frame();
		}
		var pods = new[] { weapons.MissileLeft, weapons.MissileRight, weapons.MissileLeft, weapons.MissileRight };
		// The sequences are compared in order, and the scene list keeps creation order, so the
		// clones must have appeared at left, right, left, right. The fifth press adds none. A ring
		// of 0.02 after four missiles means 0.245 per missile.
		Assert.Equal(pods.Select(p => p.transform.position), Host.scene.Where(g => g.name == "HellFire(Clone)").Select(m => m.transform.position));
		Assert.Equal(0.02f, weapons.MissileRing.fillAmount, 4);
	}

	[Fact]
	public void NothingFiresOnTheGround()
	{
		var weapons = HeliScene();
		weapons.GetComponent<HelicopterController>().IsOnGround = true;
		Host.Frame();
		weapons.GunFire_Down();
		weapons.MissileTest();
		Host.Frame();
		Assert.Equal(0, Count("Bullet(Clone)") + Count("HellFire(Clone)"));
		Assert.False(weapons.GunShot.audio.isPlaying);
	}

	[Fact]
	public void MissileHitsDrainHealthShakeCamerasAndFailAtZero()
	{
		var weapons = HeliScene();
		// With Damage 0.5, the first enemy missile halves the health bar and the second empties
		// it, which shows the fail dialog.
		weapons.Damage = 0.5f;
		var fail = FailScene();
		var cameras = new[] { Make<cameraShake>("Main Camera"), Make<cameraShake>("Camera") };
		var missile = Tagged("BaseMissile", "BaseMiss");
		Host.Frame();
		weapons.gameObject.SendMessage("OnTriggerEnter", missile.collider);
		Host.Frame();
		Assert.Equal(0.5f, weapons.Health_Bar.fillAmount);
		Assert.All(cameras, c => Assert.NotEqual(Vector3.zero, c.transform.position));
		// cameraShake's ShakeDuration of 0.5 s ends inside these 60 frames, and a shake returns
		// each camera to where it began, the origin.
		Host.Run(1f);
		Assert.All(cameras, c => Assert.Equal(Vector3.zero, c.transform.position));
		Assert.False(fail.FailDialog.activeSelf);

		weapons.gameObject.SendMessage("OnTriggerEnter", missile.collider);
		Host.Frame();
		Assert.True(fail.FailDialog.activeSelf);
	}

	[Fact]
	public void BulletFliesUntilItHitsSomethingElseOrTimesOut()
	{
		var bullet = Make<BulletScript>("Bullet");
		// A 90° turn about z maps local up (0, 1, 0) to (-1, 0, 0), so (-10, 0, 0) after one frame
		// is a step of 10 along the bullet's local up.
		bullet.transform.eulerAngles = new Vector3(0, 0, 90);
		Host.Frame();
		Near(new Vector3(-10, 0, 0), bullet.transform.position);
		Host.Run(3f);
		Assert.True(bullet == null);

		bullet = Make<BulletScript>("Bullet");
		bullet.gameObject.AddComponent<MeshRenderer>();
		bullet.Sparks = Inactive("Sparks");
		var heliPart = Make("Rotor", Tagged("Helicopter", "Heli"));
		heliPart.AddComponent<BoxCollider>();
		foreach (var other in new[] { heliPart, Tagged("Bullet", "Bullet"), Tagged("Wall", "Untagged") })
			bullet.gameObject.SendMessage("OnTriggerEnter", other.collider);
		// The bullet is still at the origin on the frame after the contacts, so it stops moving
		// once collided.
		Host.Frame();
		Assert.True(bullet.Collided && bullet.Sparks.activeSelf && !bullet.GetComponent<MeshRenderer>().enabled);
		Near(Vector3.zero, bullet.transform.position);
		// Between 114 and 126 frames after the hit, the bullet is expected to destroy itself.
		Host.Run(1.9f);
		Assert.True(bullet != null);
		Host.Run(0.2f);
		Assert.True(bullet == null);
	}

	[Fact]
	public void BaseFallsAtOrBelowFivePercentLeavingOneWreck()
	{
		var env = Make("Env");
		var enemyBase = Make<BaseHealthScript>("EnemyBase");
		enemyBase.transform.position = new Vector3(5, 0, 7);
		enemyBase.transform.eulerAngles = new Vector3(0, 45, 0);
		enemyBase.transform.localScale = new Vector3(2, 2, 2);
		enemyBase.HealthBar = Make("HealthBar", enemyBase.gameObject);
		enemyBase.HealthBar.transform.localScale = new Vector3(0.2f, 1, 1);
		enemyBase.BaseDestroyed = Host.Prefab(Make("Wreck"));
		enemyBase.Env = env;
		enemyBase.BulletDamage = 0.05f;
		enemyBase.MissileDamage = 0.1f;
		enemyBase.gameObject.SendMessage("OnTriggerEnter", Tagged("Missile", "Miss").collider);
		Host.Frame();
		Assert.True(enemyBase.gameObject.activeSelf);
		// 0.2 - 0.1 - 0.05 lands on 0.05 exactly.
		enemyBase.gameObject.SendMessage("OnTriggerEnter", Tagged("Bullet", "Bullet").collider);
		Host.Run(0.5f);
		Assert.True(enemyBase.isBaseDestroyed && !enemyBase.gameObject.activeSelf);
		var wreck = Assert.Single(Host.scene, g => g.name == "Wreck(Clone)");
		// The wreck sits under Env and copies the base's position, 45° turn and doubled scale.
		Assert.Same(env.transform, wreck.transform.parent);
		Near(enemyBase.transform.position, wreck.transform.position);
		Near(enemyBase.transform.eulerAngles, wreck.transform.eulerAngles);
		Near(enemyBase.transform.localScale, wreck.transform.localScale);
	}

	[Fact]
	public void BaseAttackCompletesOnceAfterBasesFallAndTheHelicopterReturns()
	{
		var complete = SuccessScene();
		var level = Make<LevelScript>("LevelScript");
		var bases = new[] { Make<BaseHealthScript>("Base1"), Make<BaseHealthScript>("Base2") };
		foreach (var b in bases)
		{
			b.HealthBar = Make("HealthBar", b.gameObject);
			b.BaseDestroyed = Host.Prefab(Make("Wreck"));
			b.Env = Make("Env");
		}
		level.Bases = bases.Select(b => b.gameObject).ToArray();
		level.returnToBase = true;
		var home = Make<BaseScript>("HomeBase");
		home.LevelScript = level.gameObject;
		var heliPart = Make("Body", Tagged("Helicopter", "Heli"));
		heliPart.AddComponent<BoxCollider>();

		// A return before the bases fall is expected not to count.
		home.gameObject.SendMessage("OnTriggerEnter", heliPart.collider);
		// Zeroing a health bar's scale brings its base down without hits; one of two bases down
		// leaves allBasesDestroyed false.
		bases[0].HealthBar.transform.localScale = Vector3.zero;
		Host.Run(0.5f);
		Assert.False(level.allBasesDestroyed || level.hasReturnedtoBase);
		bases[1].HealthBar.transform.localScale = Vector3.zero;
		Host.Run(0.5f);
		Assert.True(level.allBasesDestroyed);
		// With returnToBase set, the dialog waits for the helicopter even after every base is
		// down.
		Assert.False(complete.CompleteDialog.activeSelf);
		home.gameObject.SendMessage("OnTriggerEnter", heliPart.collider);
		Host.Run(0.5f);
		Assert.True(level.hasReturnedtoBase && complete.CompleteDialog.activeSelf && !complete.GP_Controls.activeSelf);
		// Exactly one "Level Complete" line means the completion ran once across all these frames.
		Assert.Single(Lines(), "Level Complete");
	}

	[Fact]
	public void BaseAttackWithoutReturnCompletesWhenBasesFall()
	{
		var complete = SuccessScene();
		var level = Make<LevelScript>("LevelScript");
		var enemyBase = Make<BaseHealthScript>("Base");
		// returnToBase stays false, so one frame with the only base already down completes the
		// level, even though that base is inactive.
		enemyBase.isBaseDestroyed = true;
		enemyBase.gameObject.SetActive(false);
		level.Bases = new[] { enemyBase.gameObject };
		Host.Frame();
		Assert.True(complete.CompleteDialog.activeSelf);
	}

	void Swipe(SwipeDetector swipe, float fromX, float toX)
	{
		// Each swipe takes two frames, a touch that begins and one that ends. The end is 100
		// pixels lower in y and at the given horizontal distance, and the touches are cleared
		// afterwards.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(fromX, 200) } };
		Host.Frame();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(toX, 100) } };
		Host.Frame();
		Input.touches = new Touch[0];
	}

	[Fact]
	public void LongHorizontalSwipesDodgeOnlyInTheAir()
	{
		var heli = Make<HelicopterController>("Helicopter");
		var body = heli.gameObject.AddComponent<Rigidbody>();
		var swipe = Make<SwipeDetector>("Swipe");
		swipe.HelicopterModel = heli.gameObject;
		swipe.minSwipeDistX = 50;
		swipe.minSwipeDistY = 50;
		swipe.DodgeFactor = 2;
		Swipe(swipe, 100, 300);
		Near(new Vector3(10000, 0, 0), body.relativeForce);
		Swipe(swipe, 300, 100);
		Swipe(swipe, 300, 100);
		Near(new Vector3(-10000, 0, 0), body.relativeForce);
		// A 40-pixel swipe is under minSwipeDistX, and a long swipe on the ground is ignored too,
		// so the sum stays at -10000.
		Swipe(swipe, 100, 140);
		heli.IsOnGround = true;
		Swipe(swipe, 100, 300);
		Near(new Vector3(-10000, 0, 0), body.relativeForce);
	}
}
