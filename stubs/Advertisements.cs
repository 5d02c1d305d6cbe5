// Stand-in for the ad service (Unity Ads), plain: supported, ready once initialised, and a video ad
// that is asked for is printed and reported as skipped.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		static bool initialized;

		public static void Initialize (string appId, bool testMode)
		{
			initialized = true;
		}

		public static bool isReady ()
		{
			return initialized;
		}

		public static void Show (string zoneId, ShowOptions options)
		{
			Debug.Log ("A video ad was asked for");
			options.resultCallback (ShowResult.Skipped);
		}
	}
}
