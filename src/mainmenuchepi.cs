/*
 * Spins the menu rotors, setting the main rotor to 32000 times deltaTime per frame and the tail
 * rotor to half that; at 60 fps the main rotor gets about 533.
 */
using UnityEngine;

public class mainmenuchepi : MonoBehaviour {

	public HeliRotorController MainRotorController;
	public HeliRotorController SubRotorController;

	void Start () {
	}
	
	
	void Update ()
	{
		MainRotorController.RotarSpeed = 8000*Time.deltaTime*4;
		SubRotorController.RotarSpeed = 4000*Time.deltaTime*4;
	}
}
