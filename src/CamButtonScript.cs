/*
 * Switches the inside camera, inner view and inside crosshair together, with the outside crosshair
 * always set to the opposite state.
 */
using UnityEngine;

public class CamButtonScript : MonoBehaviour {

public GameObject InsideCrossHair;
public GameObject InnerView;
public GameObject OutsideCrossHair;
public GameObject InsideCam;

	// Use this for initialization
	void Start () {
		// Toggling once at start flips the view from whatever InsideCam's state was in the scene.
		CamButtonClick ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CamButtonClick ()
	{
		
		if (InsideCam.activeSelf == true) {
	
			InsideCam.SetActive (false);
			InnerView.SetActive (false);
			InsideCrossHair.SetActive (false);

			OutsideCrossHair.SetActive (true);
				} else {
			InsideCam.SetActive (true);
			InnerView.SetActive (true);
			InsideCrossHair.SetActive (true);

			OutsideCrossHair.SetActive (false);
		}

	}
	

}
