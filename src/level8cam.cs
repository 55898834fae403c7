using UnityEngine;
using System.Collections;

public class level8cam : MonoBehaviour {
public GameObject GP_Controls;
public GameObject caml8;
	// Use this for initialization
	void Start () {
	StartCoroutine(PlayMan());
	}
	IEnumerator PlayMan()
		{
		// Swaps after at least one frame, enabling controls and hiding caml8.
		yield  return new WaitForSeconds(0.01f);
		GP_Controls.SetActive(true);		
		caml8.SetActive(false);		
		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
