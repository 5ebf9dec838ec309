// Stand-in for the Unity Ads SDK: no ad service here. No ad is ready unless the host's part sets
// loaded; Show logs that it shows one.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool loaded;

		public static bool IsReady () {
			return loaded;
		}

		public static void Show () {
			Debug.Log ("Unity Ads: showing an ad");
		}
	}
}
