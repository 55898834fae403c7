using UnityEngine;

/// <summary>
/// Has no behaviour; FailScript finds and destroys the object named "GP" by name, not by this
/// script.
/// </summary>
public class GP_Script : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{		

	}
	   
	// Update is called once per frame
	void Update()
	{

	}

}
