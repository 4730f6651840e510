// Plain stand-in for the ad service, not the service itself: it shows no ad and prints that an
// interstitial was shown.
public static class InterstitialControl {

	public static void ShowDoubleAd(int index){
		System.Console.WriteLine("ad: interstitial shown");
	}
}
