// Stand-in for Unity Ads (UnityEngine.Advertisements), the ad network: once initialised an ad is
// ready, and Show logs the placement and reports an ad that played to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool ready;
		public static bool isSupported { get { return true; } }
		public static void Initialize (string appId, bool testMode) { ready = true; }
		public static bool IsReady (string placementId) { return ready; }

		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Advertisement.Show " + placementId);
			if (options != null && options.resultCallback != null) options.resultCallback (ShowResult.Finished);
		}
	}
}
