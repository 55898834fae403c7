/*
 * On each start, reads a saved counter, prints which interstitial slot is next, and advances the
 * counter through 0, 1, 2, 3, then back to 0.
 */
using UnityEngine;

public class AdsTestScript : MonoBehaviour {
	 
	void Start () {
		// A missing key reads as 0, while any stored value outside 0–3 prints nothing and stays
		// unchanged.
		int adCount = PlayerPrefs.GetInt("Ads");
		if (adCount == 0)
		{
			print("CB Interstitial");
			adCount ++;
			PlayerPrefs.SetInt("Ads", adCount);
		}
		else if (adCount == 1)
		{
			print("Admob Interstitial");
			adCount ++;
			PlayerPrefs.SetInt("Ads", adCount);
		}
		else if (adCount == 2)
		{
			print("Nothing");
			adCount ++;
			PlayerPrefs.SetInt("Ads", adCount);
		}
		else if (adCount == 3)
		{
			print("Nothing");
			adCount = 0;
			PlayerPrefs.SetInt("Ads", adCount);
		}
	}

	void Update () {
	
	}
}
