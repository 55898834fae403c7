using UnityEngine;

public class TankFailScript : MonoBehaviour {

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

		// Fails the level only when the entering collider is named exactly "Panzer".
		if (other.collider.name == "Panzer")
		{
			GameObject.Find("FailScript").GetComponent<FailScript>().FailClick();
		}
	}
}
