using UnityEngine;

public class blade : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Turns 6 degrees per frame on local z, so 360 degrees a second at 60 fps.
		gameObject.transform.Rotate(0,0,6);

	}
}
