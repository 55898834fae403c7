/*
 * Each frame turns this object to face the object named Main Camera, using negative world up as
 * its up direction.
 */
using UnityEngine;

public class SpriteLookAtSctipt : MonoBehaviour {

	public GameObject MC;
	void Start () {
		 MC=GameObject.Find ("Main Camera");
	}

	void Update () {
		transform.LookAt (MC.transform.position, -Vector3.up);
	}
}
