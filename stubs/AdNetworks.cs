// Stand-in for the ad networks (Heyzap, AdMob, Chartboost and the publisher's ad wrapper):
// they show nothing and keep each request in AdNetwork.requests, so a run can see what reached them.
using System.Collections.Generic;

public class AdNetwork
{
	public static List<string> requests = new List<string> ();

	public static void showChartboost (string location) { requests.Add ("Chartboost " + location); }
	public static void moreAppsLink () { requests.Add ("more apps"); }
	public static void SendFeedbackMail () { requests.Add ("feedback mail"); }
}

public class AdNetworkID_Android
{
	// No real publisher ID is held here.
	public static string HEYZAP_PUBLISHER_ID = "none";

	public static void LoadAdNetworks () { AdNetwork.requests.Add ("load ad networks"); }
}

public class HeyzapAds
{
	public static void start (string publisherId, int flags) { AdNetwork.requests.Add ("Heyzap start " + publisherId); }
}

public class HZInterstitialAd
{
	public static void fetch (string tag) { AdNetwork.requests.Add ("Heyzap fetch " + tag); }
	public static void show (string tag) { AdNetwork.requests.Add ("Heyzap show " + tag); }
}

public class AdMob
{
	public static void showInterstitial () { AdNetwork.requests.Add ("AdMob interstitial"); }
}
