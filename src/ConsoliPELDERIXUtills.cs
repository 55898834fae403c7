/*
 * Static helpers that gate ad calls on a persisted "RemoveAds" preference, open an exit dialog
 * through an Android Java class, and build a feedback mailto link. removeAds writes the flag and
 * hides ads, while showAd and showBanner check it through areAdsRemoved before forwarding to the
 * ad singleton.
 */
using UnityEngine;
public class ConsoliPELDERIXUtills
{
	private static string fullClassName = "com.pelderix.consoligssutils.Utills";
	private static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";
	public static void showExitDialog()
	{
		AndroidJavaClass UtillsClass = new AndroidJavaClass (fullClassName);
		if (UtillsClass != null)
		{
			UtillsClass.CallStatic ("showExitDialog");
		}
	}
	public static void removeAds()
	{
		PlayerPrefs.SetInt ("RemoveAds", 1);
		ConsoliAds.Instance.hideAllAds ();
		ConsoliAds.Instance.HideBanner ();
	}
	public static bool areAdsRemoved()
	{
		// Any stored value other than 1 counts as ads not removed, including the default 0 when
		// the key has never been written.
		int retVal = PlayerPrefs.GetInt ("RemoveAds", 0);
		if (retVal == 1)
			return true;
		else
			return false;
	}
	public static void showAd(int index)
	{
		if (!ConsoliPELDERIXUtills.areAdsRemoved ())
		{
			ConsoliAds.Instance.ShowAd (index);
		} else
		{
			Debug.Log ("Ads Are Removed. No Ads will be Shown.");
		}
	}
	public static void showBanner()
	{
		if (!ConsoliPELDERIXUtills.areAdsRemoved ())
		{
			ConsoliAds.Instance.ShowBanner ();
		} else
		{
			Debug.Log ("Ads Are Removed. Banner Ad will be Shown.");
		}
	}

	public static void showRewardedVideo()
	{
			ConsoliAds.Instance.ShowAd (4);
	}
	public static void SendEmail(string subject)
	{
		string body = "Please Type Your Feedback Below";
		subject = MyEscapeURL(subject);
		body = MyEscapeURL(body);
		Application.OpenURL("mailto:" + ConsoliAds.Instance.SupportEmail() + "?subject=" + subject + "&body=" + body);
	}
	public static string MyEscapeURL (string url)
	{
		// EscapeURL encodes spaces as "+", but mailto query values use percent-encoding, so each
		// "+" becomes "%20"; for example "My Game" ends up as "My%20Game".
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	
}
