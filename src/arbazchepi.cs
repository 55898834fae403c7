using UnityEngine;

public class arbazchepi : MonoBehaviour {
	private bool done;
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
		// done is true while the inner camera is active; the first call switches to it.
		if (done==true) {
			outercam.SetActive(true);
			innercam.SetActive(false);
			done=false;


				} else {
			innercam.SetActive(true);
			outercam.SetActive(false);
			done=true;
		}	
	}
}
