/*
 * Counts TimerVal down by one each second and shows it in TimerText; when the count lands on zero,
 * the level fails through the FailScript object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour {

	
	public Text TimerText;
	public float TimerVal;
	public GameObject GP_Controls;
	void Start () 
	{
	
		TimerText.text = TimerVal.ToString();
	}

	void OnEnable()
	{
		StartCoroutine(TimeCounter());

	}

	IEnumerator TimerStart()
	{
		yield return new WaitForSeconds(3);
		StartCoroutine(TimeCounter());
	}
	
	IEnumerator TimeCounter()
	{
		yield return new WaitForSeconds(1);
		TimerVal=TimerVal-1;
		TimerText.text = TimerVal.ToString();
		// Each tick starts the next one, so the countdown repeats until this behaviour's
		// coroutines are stopped, for example by deactivating its object.
		StartCoroutine(TimeCounter());
		
	}

	void Update () 
	{
		// This is exact equality: a start of 30 reaches 0 after 30 ticks, and FailClick then runs
		// on every frame of the second the value stays at zero.
		if (TimerVal == 0) 
		{
			GameObject.Find("FailScript").GetComponent<FailScript>().FailClick();
		}
		if (GP_Controls.activeSelf)
		{

		}

	}
}
