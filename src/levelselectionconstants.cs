/*
 * Drives a three-way helicopter picker. The static heli holds the index 0 to 2. leftmove and
 * rightmove cycle it with wrap-around and activate only the matching c0, c1 or c2 object. select
 * saves the index in PlayerPrefs under HeliSelect and loads the LSS scene. Start shows a banner.
 */
using UnityEngine;

public class levelselectionconstants : MonoBehaviour {

	public GameObject c0;
	public GameObject c1;
	public GameObject c2;
	public static int heli=0;
	void Start () {
		ConsoliPELDERIXUtills.showBanner();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

		/// <summary>
		/// Cycles backward: 0 goes to 2, 2 goes to 1, and 1 goes to 0.
		/// </summary>
		public void leftmove()
		{
		if (heli == 0) {
			heli = 2;
			c0.SetActive(false);
			c2.SetActive(true);
			c1.SetActive(false);
				}
		else if (heli == 1) {
						heli = 0;
						c0.SetActive(true);
						c1.SetActive(false);
						c2.SetActive (false);
				}
		else if (heli == 2) {
			heli=1;
			c0.SetActive(false);
			c1.SetActive(true);
			c2.SetActive (false);
				}
		}
	/// <summary>
	/// Cycles forward: 0 goes to 1, 1 goes to 2, and 2 wraps to 0.
	/// </summary>
	public void rightmove()
	{
		if (heli == 0) {
			heli=1;
			c0.SetActive(false);
			c1.SetActive(true);
			c2.SetActive (false);
				}
		else if (heli == 1) {
			heli=2;
			c0.SetActive(false);
			c1.SetActive(false);
			c2.SetActive (true);
				}
		else if (heli == 2) {
			heli=0;
			c0.SetActive(true);
			c1.SetActive(false);
			c2.SetActive (false);
				}
	}
	public void select()
	{
		if (heli == 0) {		
				PlayerPrefs.SetInt ("HeliSelect", 0);
				}
		else if (heli == 1) {
						PlayerPrefs.SetInt ("HeliSelect", 1);
				} else {
						PlayerPrefs.SetInt ("HeliSelect", 2);
				}
		Application.LoadLevel ("LSS");

	}
}
