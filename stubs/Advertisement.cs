// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network is reached; an ad is
// ready once Initialize is called, and each Show is counted for the host to read.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static string gameId;
		public static int shown;

		public static void Initialize (string appId, bool testMode) { gameId = appId; }
		public static bool isReady () { return gameId != null; }
		public static void Show () { shown++; }
	}
}
