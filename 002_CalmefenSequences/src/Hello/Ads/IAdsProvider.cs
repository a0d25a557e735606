using System;

namespace Hello.Ads
{
	/// <summary>
	/// An ad network; Show* return false when it has no ad to show.
	/// </summary>
	public interface IAdsProvider
	{
		bool IsEnabled { get; }

		void Init();

		void CacheInterstitial(string viewId);

		bool ShowInterstitial(string viewId, Action<AdsCallback, string> result);

		void CacheRewardedVideo(string viewId);

		bool ShowRewardedVideo(string viewId, Action<AdsCallback, string, int> result);
	}
}
