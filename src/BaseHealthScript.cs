/*
 * Keeps a base's health as the x scale of HealthBar. Trigger hits tagged Bullet or Miss shrink
 * that scale, and once it reaches 0.05 or less a wreck replaces the base, which is then
 * deactivated.
 */
using UnityEngine;

public class BaseHealthScript : MonoBehaviour {

public GameObject HealthBar;
public GameObject BaseDestroyed;
public GameObject Env;

public float BulletDamage;
public float MissileDamage;

public bool isBaseDestroyed;

	void Start () {

	}
	
	void Update () {
	
			// Deactivating this object stops Update, so the wreck is spawned once unless the base
			// is reactivated.
			if (HealthBar.transform.localScale.x <= 0.05f) {
				//make damaged structure
				isBaseDestroyed = true;

				// The wreck is parented under Env and then takes this object's position, rotation
				// and local scale.
				GameObject wreck = (GameObject)Instantiate (BaseDestroyed, Vector3.zero, Quaternion.identity);
				wreck.transform.parent = Env.transform;
				wreck.transform.position = this.gameObject.transform.position;
				wreck.transform.rotation = this.gameObject.transform.rotation;
				wreck.transform.localScale = this.gameObject.transform.localScale;

				this.gameObject.SetActive (false);

			}
	}

	void OnTriggerEnter (Collider other)
	{
		// Bullet Damage
		if (other.transform.tag =="Bullet")
		{
			// Only x shrinks, with no clamp, so scale 1.0 with BulletDamage 0.1 becomes 0.9.
			HealthBar.transform.localScale = new Vector3 (HealthBar.transform.localScale.x - BulletDamage, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
			
		}

		// Missile Damage

		if (other.transform.tag =="Miss")
		{
			HealthBar.transform.localScale = new Vector3 (HealthBar.transform.localScale.x - MissileDamage, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

		}

	}

}
