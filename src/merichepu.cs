/*
 * Spins the rotors at the menu speeds and lets a single finger turn the model. Horizontal finger
 * movement since the last frame rotates heli about its local z axis, at one degree per pixel. Two
 * or more touches are ignored.
 */
using UnityEngine;

public class merichepu : MonoBehaviour {

	public HeliRotorController MainRotorController;
	public HeliRotorController SubRotorController;
	public Transform heli;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
		MainRotorController.RotarSpeed = 8000*Time.deltaTime*4;
		SubRotorController.RotarSpeed = 4000*Time.deltaTime*4;
		if(Input.touchCount == 1)
		{
			Touch touchZero = Input.GetTouch(0);
			if(touchZero.phase == TouchPhase.Moved)
			{
				heli.transform.Rotate(0,0,touchZero.deltaPosition.x);

			}
		}
	}
}
