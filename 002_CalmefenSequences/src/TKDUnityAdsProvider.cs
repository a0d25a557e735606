/*
 * Adapts Unity Ads to the IAdsProvider interface. Init starts the SDK, and the two show methods
 * play fixed placements and translate the SDK's ShowResult into AdsCallback values for the
 * caller's callback.
 */
using System;
using Hello.Ads;
using UnityEngine;
using UnityEngine.Advertisements;

public class TKDUnityAdsProvider : IAdsProvider 
{
	private static string iOSGameID = "IOS_GAME_ID";
	private static string AndroidGameID = "ANDROID_GAME_ID";
	/// <summary>
	/// Initialised from AndroidGameID, and this is the value Init passes to the SDK.
	/// </summary>
	private static string gameID = AndroidGameID;

	public void Init () 
	{
		Advertisement.Initialize (gameID.ToString ());
	}

	public bool ShowInterstitial (string viewId, Action<AdsCallback, string> result)
	{
		// The viewId argument is not read, and the placement is always "video". Returning true
		// only means the ad started; its outcome arrives later through the callback.
		if (Advertisement.IsReady("video"))
		{
            var options = new ShowOptions
            {
                resultCallback = showResult => { result(ShowResultToAdsCallback(showResult), "video"); },
            };
            Advertisement.Show("video", options);
            Debug.Log("TKDUnityAdsProvider ShowInterstitial OK");
            return true;
		}
        Debug.Log("TKDUnityAdsProvider ShowInterstitial FAILED");
	    return false;
	}

    private AdsCallback ShowResultToAdsCallback(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                return AdsCallback.Failed;
            case ShowResult.Finished:
                return AdsCallback.Finished;
            case ShowResult.Skipped:
                return AdsCallback.Skipped;
            default:
                // Any other ShowResult is reported as NoAds.
                return AdsCallback.NoAds;
        }
    }

	//Not required to be implemented as this provider uses manual cache
	public void CacheInterstitial (string viewId)
	{
	
	}

	public bool ShowRewardedVideo (string viewId, Action<AdsCallback, string, int> result)
	{
        // Reports a reward amount of 1 with every outcome, Failed and Skipped included.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions
            {
                resultCallback = showResult => { result(ShowResultToAdsCallback(showResult), "rewardedVideo", 1); },
            };
            Advertisement.Show("rewardedVideo", options);
            return true;
        }
        else
	        return false;
	}

	//Not required to be implemented as this provider uses manual cache
	public void CacheRewardedVideo (string viewId)
	{

	}

	public bool IsEnabled 
	{
		get { return true; }
	}
}
