using UnityEngine;

public class arbazchepi : MonoBehaviour {
	private bool innerCamActive;
	public GameObject outercam;
	public GameObject innercam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changecam()
	{
		// The first call switches to the inner camera.
		if (innerCamActive==true) {
			outercam.SetActive(true);
			innercam.SetActive(false);
			innerCamActive=false;


				} else {
			innercam.SetActive(true);
			outercam.SetActive(false);
			innerCamActive=true;
		}	
	}
}
