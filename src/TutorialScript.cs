/*
 * Shows one-time tutorial overlays and slows time almost to a halt while each one is up. When Obj
 * goes inactive, the controls image appears three seconds later. When an object tagged BaseMiss
 * first exists, the cockpit image appears. When that missile comes within 160 units or touches
 * this trigger, the dodge image appears. A Display...Once flag limits each overlay to one showing,
 * and Tap hides all of them and restores normal time.
 */
using UnityEngine;
using System.Collections;

public class TutorialScript : MonoBehaviour {
	public GameObject BaseMissile;
	public GameObject Helicopter;
	public GameObject Obj;
	public GameObject ControlsImage;
	public GameObject DodgeImage;
	public GameObject CockpitImage;
	public bool DisplayControlHelpOnce;
	public bool DisplayDodgeHelpOnce;
	public bool DisplayCockpitHelpOnce;

	public bool FirstBaseMissileCheck;



	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (Obj.activeSelf == false && DisplayControlHelpOnce == false) 
		{
			DisplayControlHelpOnce = true;
			StartCoroutine(DisplayControlsHelp());
				
		}

		// Only the first tagged missile found is cached, because the flag stays set afterwards; if
		// it is destroyed, BaseMissile reads null and the distance check stops.
		if (GameObject.FindWithTag("BaseMiss") && FirstBaseMissileCheck == false) {
			FirstBaseMissileCheck = true;
			BaseMissile = GameObject.FindWithTag ("BaseMiss");
		}

		if (FirstBaseMissileCheck && DisplayCockpitHelpOnce == false) 
		{
			
				DisplayCockpitHelpOnce = true;
				DisplayCockpit ();
			
		}

		if (BaseMissile != null && DisplayDodgeHelpOnce == false) 
		{
			float Dist = Vector3.Distance (transform.position, BaseMissile.transform.position);
			print ("Distance b/w Choper and Missile = " + Dist);
			// 160 is the world-unit distance between this object and the cached missile.
			if (Dist <= 160) 
			{
					DisplayDodgeHelpOnce = true;		
			
					DisplayDodgeHelp ();
				
							
			}
		}
	}
	IEnumerator DisplayControlsHelp()
	{
		// The wait uses scaled time, so if another overlay has already slowed time, this delay
		// stretches with it.
		yield return new WaitForSeconds(3);
		ControlsImage.SetActive(true);
		// A scale of 0.001 nearly stops physics and timed waits rather than pausing them fully;
		// Tap sets it back to 1.
		Time.timeScale = 0.001f;
		
		
	}
	void DisplayCockpit()
	{
		CockpitImage.SetActive(true);
		Time.timeScale = 0.001f;
	}
	void DisplayDodgeHelp()
	{
		DodgeImage.SetActive(true);
		Time.timeScale = 0.001f;
	}

	public void Tap()
	{
		ControlsImage.SetActive(false);
		DodgeImage.SetActive(false);
		CockpitImage.SetActive(false);
		Time.timeScale = 1;

	}
	/// <summary>
	/// Touching the missile is a second route to the dodge overlay; it shares the once-flag with
	/// the distance check, so only one of them shows it.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
	
		if (other.collider.tag =="BaseMiss" && DisplayDodgeHelpOnce == false)
				{
			DisplayDodgeHelpOnce = true;
					DodgeImage.SetActive(true);
					Time.timeScale=0.001f;
				}

	}

}
