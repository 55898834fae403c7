/*
 * Holds only a public isPicked flag, and its lifecycle methods are empty.
 */
using UnityEngine;

public class AttachScript : MonoBehaviour {
	public bool isPicked;

	void Start () {
	
	}

	void Update () {
	
	}
}
