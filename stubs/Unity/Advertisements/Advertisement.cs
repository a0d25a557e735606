// Stands in for Unity Ads (UnityEngine.Advertisements). No ad service is rebuilt: no ad is ever ready unless a
// test itself calls StandInAds.MakeReady.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		internal static readonly Dictionary<string, ShowResult> readyAds = new Dictionary<string, ShowResult>();
		private static bool initialized;

		public static void Initialize(string gameId)
		{
			initialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return initialized && readyAds.ContainsKey(placementId);
		}

		/// <summary>Plays the ready ad once, reporting how the viewer left it; with none ready it fails.</summary>
		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult result;
			if (!IsReady(placementId) || !readyAds.Remove(placementId, out result))
			{
				result = ShowResult.Failed;
			}
			if (showOptions != null && showOptions.resultCallback != null)
			{
				showOptions.resultCallback(result);
			}
		}
	}

	/// <summary>Test-only: makes one ad ready at a placement, to end with the given result.</summary>
	public static class StandInAds
	{
		public static void MakeReady(string placementId, ShowResult result)
		{
			Advertisement.readyAds[placementId] = result;
		}

		public static void Clear()
		{
			Advertisement.readyAds.Clear();
		}
	}
}
