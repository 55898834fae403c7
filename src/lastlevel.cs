using UnityEngine;

public class lastlevel : MonoBehaviour {
private int counter;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Twelve rings complete the level; each ring is hidden so it counts only once.
		if (counter > 11) {

			GameObject.Find ("SuccessObj").GetComponent<LevelCompleteScript> ().CompleteCall ();		
				}
	
	}
	void OnTriggerEnter(Collider other)
	{	
		if (other.gameObject.name == "Ring") 
		{		
			counter++;
			other.gameObject.SetActive(false);		
			Debug.Log (counter);		
		}
	}
}
