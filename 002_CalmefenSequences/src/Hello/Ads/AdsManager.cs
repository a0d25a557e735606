/*
 * Holds ad providers in the order added and forwards calls to the enabled ones: cache requests go
 * to every enabled provider, while a show request stops at the first that reports showing.
 */
using System;
using System.Collections.Generic;

namespace Hello.Ads
{
	/// <summary>
	/// Asks its enabled providers in the order they were added; the first that shows an ad wins.
	/// </summary>
	public class AdsManager
	{
		private static AdsManager instance;

		public static AdsManager Instance
		{
			// Created on first use.
			get { return instance ?? (instance = new AdsManager()); }
		}

		private readonly List<IAdsProvider> providers = new List<IAdsProvider>();

		public void AddAndInitProvider(IAdsProvider provider)
		{
			providers.Add(provider);
			// Init runs on each add, so adding one provider twice initializes it twice.
			provider.Init();
		}

		public void CacheRewardedVideo(string viewId)
		{
			foreach (IAdsProvider provider in providers)
			{
				if (provider.IsEnabled)
				{
					provider.CacheRewardedVideo(viewId);
				}
			}
		}

		public void CacheInterstitial(string viewId)
		{
			foreach (IAdsProvider provider in providers)
			{
				if (provider.IsEnabled)
				{
					provider.CacheInterstitial(viewId);
				}
			}
		}

		public bool ShowRewardedVideo(string viewId, Action<AdsCallback, string, int> result)
		{
			foreach (IAdsProvider provider in providers)
			{
				if (provider.IsEnabled && provider.ShowRewardedVideo(viewId, result))
				{
					return true;
				}
			}
			// False when there are no enabled providers or each of them declined.
			return false;
		}

		public bool ShowInterstitial(string viewId, Action<AdsCallback, string> result)
		{
			foreach (IAdsProvider provider in providers)
			{
				if (provider.IsEnabled && provider.ShowInterstitial(viewId, result))
				{
					return true;
				}
			}
			// Same as ShowRewardedVideo: false when there are no enabled providers or each of them
			// declined.
			return false;
		}
	}
}
