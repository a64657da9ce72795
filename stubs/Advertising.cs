// A plain stand-in for the ad networks' plug-in (banner, interstitial, "more apps" and video ads): nothing
// is shown; each call is printed and counted. A video "plays" for a second and answers the object that
// asked for it with _ASD_finish, or with _ASD_cancel or _ASD_fail when a test sets videoAnswer.
using UnityEngine;

public static class Advertising
{
	public static bool bannerShown;
	public static int interstitials, myApps;
	public static string videoAnswer = "finish";

	public static void ShowMyApp() { myApps++; Debug.Log("ads: more apps"); }
	public static void ShowChartboost() { interstitials++; Debug.Log("ads: interstitial"); }
	public static void ShowAdmob(bool show) { bannerShown = show; Debug.Log("ads: banner " + (show ? "shown" : "hidden")); }
	public static void ShowVideo(string receiver)
	{
		Debug.Log("ads: video");
		Host.After(1f, () =>
		{
			GameObject g = GameObject.Find(receiver);
			if (g != null) g.SendMessage("_ASD_" + videoAnswer);
		});
	}
}
