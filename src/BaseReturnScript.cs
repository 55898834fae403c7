/*
 * Flags the rescue level as returned to base when a Heli-rooted collider enters after all people
 * are rescued.
 */
using UnityEngine;

public class BaseReturnScript : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	 	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.collider.transform.root.tag == "Heli" && GameObject.Find("RescueLevel").GetComponent<RescueLevelScript>().allPeopleRescued){
			GameObject.Find("RescueLevel").GetComponent<RescueLevelScript>().hasReturnedtoBase = true;
		}

	}
}
