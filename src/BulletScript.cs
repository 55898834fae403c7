/*
 * Flies a bullet along its local up axis. Its first hit on anything but the helicopter or a bullet
 * hides it, shows sparks and destroys it two seconds later, and a bullet that hits nothing is
 * removed after three seconds.
 */
using UnityEngine;
using System.Collections;

public class BulletScript : MonoBehaviour {

	public float Speed = 10;

	public bool Collided ;

	public GameObject Smoke;
	public GameObject Sparks;

	// Use this for initialization
	void Start () {
		StartCoroutine (Bullet_Self_Destruct ());
	}

	IEnumerator Bullet_Self_Destruct () {
		yield return new WaitForSeconds  (3);
		if(!Collided)
		{
			Destroy (this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!Collided){
			// Speed is added per frame without time scaling, so distance travelled depends on
			// frame rate.
			transform.Translate(Vector3.up * Speed);
		}
	}

	void OnTriggerEnter(Collider other)
	{

			if(other.collider.transform.root.tag != "Heli" && other.collider.tag != "Bullet" && !Collided)
			{
					Collided = true;

			Sparks.SetActive(true);
			StartCoroutine(BulletCollided());
			}
	}

	IEnumerator BulletCollided()
	{
		GetComponent<MeshRenderer>().enabled = false;

		yield return new WaitForSeconds  (2);
		Destroy (this.gameObject);
	}
}
