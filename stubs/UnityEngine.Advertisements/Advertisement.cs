// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that cannot be reached here.
// Initialize with an empty game id fails, and then no ad is ready; otherwise an ad is ready, and
// Unity Ads loads the next by itself after each one shown. Showing prints a line; with options it
// reports Finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = !string.IsNullOrEmpty(gameId);
		}

		public static bool IsReady(string placementId = null)
		{
			return initialized;
		}

		public static void Show(string placementId = null, ShowOptions showOptions = null)
		{
			if (initialized)
			{
				Debug.Log("Unity ad shown" + (placementId == null ? "" : ": " + placementId));
			}
			showOptions?.resultCallback?.Invoke(initialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
