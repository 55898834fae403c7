using UnityEngine;

public class WaterKillScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	
	
	}

	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter(Collider other)
	{
		print("entered something");
		// Fails the level only on a collider named exactly "Daylight Water".
		if (other.collider.name == "Daylight Water")
		{
			GameObject.Find("FailScript").GetComponent<FailScript>().FailClick();
		}
	}
}
