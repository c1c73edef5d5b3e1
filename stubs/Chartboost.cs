// Stand-in for the Chartboost SDK (ChartboostSDK): no ad network is reached. What the game asks
// for is counted for the host to read; the host plays an interstitial appearing and being closed.
using System;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost {
		public static int interstitialsAsked, moreAppsAsked;
		public static event Action<CBLocation> didDisplayInterstitial, didCloseInterstitial;

		// A real ad appears later, after its caller has gone on: the host raises that with displayInterstitial.
		public static void showInterstitial (CBLocation location) { interstitialsAsked++; }
		public static void showMoreApps (CBLocation location) { moreAppsAsked++; }

		public static void displayInterstitial () { if(didDisplayInterstitial != null) didDisplayInterstitial(CBLocation.Default); }
		public static void closeInterstitial () { if(didCloseInterstitial != null) didCloseInterstitial(CBLocation.Default); }
	}
}
