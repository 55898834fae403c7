// Stand-in for the ad service (ConsoliAds): shows no ads, only prints what it was asked to show or hide.
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance = new ConsoliAds();

	/// <summary>The support address the service is set up with; it has none of its own.</summary>
	public string supportEmail = "";

	public string SupportEmail() => supportEmail;
	public void ShowAd(int sceneIndex) => Debug.Log("ConsoliAds.ShowAd " + sceneIndex);
	public void ShowBanner() => Debug.Log("ConsoliAds.ShowBanner");
	public void HideBanner() => Debug.Log("ConsoliAds.HideBanner");
	public void hideAllAds() => Debug.Log("ConsoliAds.hideAllAds");
}
