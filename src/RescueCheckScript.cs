using UnityEngine;

/// <summary>
/// Marks a rescue point; its rescue scene sets isRescued when the person is saved.
/// </summary>
public class RescueCheckScript : MonoBehaviour {
	public bool isRescued;
}
