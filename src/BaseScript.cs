using UnityEngine;

public class BaseScript : MonoBehaviour {

public GameObject LevelScript;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter (Collider other)
	{
		// Return is recorded only if the helicopter arrives after all bases are destroyed and
		// returnToBase is set.
		if (other.collider.transform.root.tag == "Heli" && LevelScript.GetComponent<LevelScript>().allBasesDestroyed && LevelScript.GetComponent<LevelScript>().returnToBase){
			LevelScript.GetComponent<LevelScript>().hasReturnedtoBase = true;
		}
	}
}
