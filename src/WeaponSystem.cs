/*
 * Runs the helicopter's gun, missiles and health. UI rings act as ammo meters. Holding the gun
 * drains BulletRing while a self-restarting Fire coroutine spawns bullets, and each missile press
 * takes a quarter of MissileRing and spawns a HellFire at alternating mounts. An empty ring locks
 * its weapon until it refills to full. BaseMiss-tagged hits lower Health_Bar and shake the
 * cameras, and an empty bar fails the level. GunFire_Down, GunFire_Up and MissileTest take input,
 * and they refuse to fire while HelicopterController reports the helicopter is on the ground.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WeaponSystem :MonoBehaviour {

	
	public GameObject MissileLeft;
	public GameObject MissileRight;
	public GameObject GunShot;
	public GameObject BulletPos;
	public GameObject HellFire;
	public GameObject Bullet;
	
	public Image BulletRing;
	public Image MissileRing;

	public float BulletInterval;

	public bool Bullet_Click_Down;
	public bool MissileSwitch;

	public Image HealthBG;
	public Image Health_Bar;
	public float Damage;


	public bool GunFireClickDown;
	public bool canClickGunFire;
	public bool MissileFireClickDown;
	public bool canClickMissileFire;


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{	

	
		if (Health_Bar.fillAmount == 0) 
		{
			GameObject.Find("FailScript").GetComponent<FailScript>().FailClick();


		}
		// The ring drains 0.0085 per frame, so a full ring lasts about 118 frames of held fire.
		if (GunFireClickDown == true) {
						BulletRing.fillAmount -= 0.0085f;
				}
		// Image.fillAmount is clamped to 0..1, so draining stops at exactly 0; this check then
		// releases the trigger and locks the gun.
		if (BulletRing.fillAmount == 0) {
			canClickGunFire = false;
			GunFire_Up();
				}
		// The ring refills 0.01 per frame and reaches 1 after 100 frames; clamping makes the
		// equality below hold, which unlocks the gun.
		if (canClickGunFire == false) {
			BulletRing.fillAmount += 0.01f;
				}
		if (canClickGunFire == false && BulletRing.fillAmount == 1) {
			canClickGunFire = true;
				
				} 
		// Clearing the press flag here makes each press cost one quarter, so four presses empty a
		// full ring.
		if (MissileFireClickDown == true) {
						MissileRing.fillAmount -= 0.25f;
						MissileFireClickDown = false;
				}
		if (MissileRing.fillAmount == 0) {
			canClickMissileFire = false;
				}
		if (canClickMissileFire == false) {
			MissileRing.fillAmount += 0.01f;
				}
		if (canClickMissileFire == false && MissileRing.fillAmount == 1) {
			canClickMissileFire = true;
				
				} 		

		}

	public void MissileTest()
	{
		if (gameObject.GetComponent<HelicopterController>().IsOnGround == false) 
		{
				// A ring that is refilling after being emptied stays locked even when partly full,
				// because canClickMissileFire only returns at 1.
				if (MissileRing.fillAmount != 0 && canClickMissileFire) {
						MissileFireClickDown = true;
			
						// False fires from the left mount and flips the switch to true, so
						// successive presses go left, right, left.
						if (MissileSwitch == false) {
								GameObject Missile = Instantiate (HellFire, Vector3.zero, Quaternion.identity)as GameObject;
								Missile.transform.position = MissileLeft.transform.position;
								Missile.transform.eulerAngles = MissileLeft.transform.eulerAngles;
								MissileSwitch = true;
						}

							else {  
								GameObject Missile = Instantiate (HellFire, Vector3.zero, Quaternion.identity)as GameObject;
								Missile.transform.position = MissileRight.transform.position;
								Missile.transform.eulerAngles = MissileRight.transform.eulerAngles;
								MissileSwitch = false;
						}
				}
		}
	}
	public void MissileTest2()
	{
	}
	public void GunFire_Down()
	{
		if (gameObject.GetComponent<HelicopterController>().IsOnGround == false) 
		{
				if (BulletRing.fillAmount != 0 && canClickGunFire) 
				{
						GunFireClickDown = true;	
						GunShot.audio.loop=true;
						GunShot.audio.Play();				
						Bullet_Click_Down=true;
						// The coroutine is started by name so that GunFire_Up can stop it with the
						// same name.
						StartCoroutine("Fire");
				}
		}
	}
	public void GunFire_Up()
	{
						GunFireClickDown = false;
						GunShot.audio.loop=false;
						GunShot.audio.Stop();
						StopCoroutine("Fire");				
						Bullet_Click_Down=false;
	}
		
	/// <summary>
	/// Spawns one bullet at BulletPos, waits BulletInterval, then starts a fresh copy of itself; it
	/// ends once Bullet_Click_Down is cleared.
	/// </summary>
	IEnumerator Fire()
	{	
		if (Bullet_Click_Down==true) {			
				GameObject BulletNew = Instantiate (Bullet, Vector3.zero, Quaternion.identity)as GameObject;
				BulletNew.transform.position = BulletPos.transform.position;
				BulletNew.transform.eulerAngles = BulletPos.transform.eulerAngles;			
				yield return new WaitForSeconds (BulletInterval);
				StartCoroutine ("Fire");
		}	

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.collider.transform.tag =="BaseMiss")
		{
			// Damage is a fraction of the bar; with 0.25, four hits empty it and Update then fails
			// the level.
			Health_Bar.fillAmount -= Damage;
			GameObject.Find ("Main Camera").GetComponent<cameraShake> ().Shake ();
			// The second camera is shaken only if an object named Camera exists.
			if(GameObject.Find("Camera"))
			{GameObject.Find ("Camera").GetComponent<cameraShake> ().Shake ();}
		}
		
	}
	
}
