// Stand-ins for the helicopter-physics parts: they hold what the game's scripts set and read, and fly nothing.
using UnityEngine;

public class HelicopterController : MonoBehaviour
{
	public float EngineForce;
	public bool IsOnGround;
}

public class HeliRotorController : MonoBehaviour
{
	public float RotarSpeed;

	// Turns the rotor by RotarSpeed degrees each frame.
	void Update()
	{
		transform.Rotate(0, RotarSpeed, 0);
	}
}

public class RadarSystem : MonoBehaviour { }
