/*
 * Runs the ad shown before a multiplayer match and turns its outcome into key rewards.
 * ShowAdsBeforeMultiplayer tries a rewarded video, then an interstitial, and otherwise reports
 * NoAds. ShowAds wraps it, saving stats and granting keys on the outcome.
 */
using System;
using UnityEngine;
using Hello.Ads;
using RenvaTra.Modules;

public class TkdAds
{
	public enum AdType 
	{
	    Interstitial,
        RewardVideo,
        None,
	}

	private const string rewardId = "rewardedVideoZone";
	private const string defaultId = "defaultVideoAndPictureZone";

	public const int KEY_REWARD_AMOUNT = 5;

	public static void Init ()
	{
		// Caching of both zones is requested after the provider is registered, and that provider's
		// cache methods are empty.
		AdsManager.Instance.AddAndInitProvider (new TKDUnityAdsProvider ());
		AdsManager.Instance.CacheRewardedVideo (rewardId);
		AdsManager.Instance.CacheInterstitial (defaultId);
	}

	public static void ShowAdsBeforeMultiplayer(Action<AdsCallback, AdType, int> callback)
	{
		// Both wrappers report 5 as the amount, whatever amount the provider passed.
		Action<AdsCallback, string, int> rewardResult = (result, viewId, amount) => {
            callback.Invoke(result, AdType.RewardVideo, 5);
		};
		Action<AdsCallback, string> interstitialResult = (result, viewId) => {
            callback.Invoke(result, AdType.Interstitial, 5);
		};

		if (AdsManager.Instance.ShowRewardedVideo(rewardId, rewardResult)) 
		{
			return;
		}

		if (AdsManager.Instance.ShowInterstitial(defaultId, interstitialResult))
		{
			
			return;
		}

		// Reached only when neither ad could start, so the callback then runs synchronously.
		callback.Invoke(AdsCallback.NoAds, AdType.None, 5);
	}

    public static void ShowAds(Action<bool, int> callback, ApplicationSession session, ViewManager viewManager, View viewToDisableInput, string source)
    {
        Action<AdsCallback, AdType, int> result = (AdsCallback, adType, amount) => {
			
            session.localPlayerStats.Save();
            switch (AdsCallback)
            {
                case Hello.Ads.AdsCallback.Finished:
                case Hello.Ads.AdsCallback.Skipped:
					if (amount > 0)
					{
	                    // IncreaseKeys caps the total at MaxKeys unless keys are already higher.
	                    // For example, with 8 keys, MaxKeys 10 and amount 5, the total becomes 10.
	                    session.localPlayerStats.IncreaseKeys(amount);
					}
                    callback(true, amount);
                    break;
                case Hello.Ads.AdsCallback.Failed:
                case Hello.Ads.AdsCallback.NoAds:
					if (amount > 0)
					{
						session.localPlayerStats.IncreaseKeys(amount);
					}
					// Here the caller's callback runs only through the action handed to the popup,
					// not directly.
					ViewStoryPopup.ShowPopup<ViewNoMoreAds>(viewManager, viewToDisableInput, "no.ads.title", "no.ads.bread", "ok", () =>
                                                {
							callback(true, 5);
                                                }
                    );
                    break;
            }
        };
        ShowAdsBeforeMultiplayer(result);
    }
}
