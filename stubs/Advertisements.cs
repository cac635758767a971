// Stand-in for the ad service (Unity Ads, UnityEngine.Advertisements): only what UnityAdsController
// calls. Every video shown reports that it was watched to the end.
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
		static bool initialized;

		public static void Initialize(string gameId) { initialized = true; }

		public static bool IsReady(string placementId) { return initialized; }

		public static void Show(string placementId, ShowOptions showOptions) { showOptions.resultCallback(ShowResult.Finished); }
	}
}
