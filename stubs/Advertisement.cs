// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network is reached; as with the
// SDK, Initialize works in the background, so an ad is ready from the next frame on; each Show is
// counted for the host to read.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static string gameId;
		public static int shown;
		static int initFrame;

		public static void Initialize (string appId, bool testMode) {
			gameId = appId;
			initFrame = Time.frameCount;
		}
		public static bool isReady () { return gameId != null && Time.frameCount > initFrame; }
		public static void Show () { shown++; }
	}
}
