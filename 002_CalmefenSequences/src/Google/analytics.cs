using System;
using UnityEngine;

namespace Google
{
	/// <summary>
	/// The game's analytics client: builds each event hit (measurement protocol) from the GoogleAnalyticsSetting
	/// asset and hands it to its logger. Nothing is sent.
	/// </summary>
	public static class analytics
	{
		private const string SettingPath = "GoogleAnalyticsSetting";
		private const string ClientIdKey = "GoogleAnalyticsClientId";

		internal static IGALogger logger = new GALogger();
		private static GoogleAnalyticsSetting setting;
		private static string clientId;

		public static void logEvent(string page, string category, string action, string label, int value)
		{
			if (setting == null)
			{
				setting = Resources.Load<GoogleAnalyticsSetting>(SettingPath);
			}
			string version = setting.keepBuildVersionUpToDate ? BuildData.Instance.bundleVersion : setting.buildVersion;
			logger.log((setting.debug ? "debug/collect?" : "collect?") + "v=1&tid=" + Escape(setting.trackingCode) + "&cid=" + GetClientId()
				+ "&t=event&dh=" + Escape(setting.domain) + "&dp=" + Escape(page) + "&ec=" + Escape(category) + "&ea=" + Escape(action)
				+ "&el=" + Escape(label) + "&ev=" + value + "&av=" + Escape(version));
		}

		/// <summary>
		/// A new id per session, or one kept in PlayerPrefs when the setting remembers the player.
		/// </summary>
		private static string GetClientId()
		{
			if (clientId == null)
			{
				clientId = setting.rememberPlayerBetweenSessions ? PlayerPrefs.GetString(ClientIdKey, string.Empty) : string.Empty;
				if (clientId.Length == 0)
				{
					clientId = Guid.NewGuid().ToString();
					if (setting.rememberPlayerBetweenSessions)
					{
						PlayerPrefs.SetString(ClientIdKey, clientId);
						PlayerPrefs.Save();
					}
				}
			}
			return clientId;
		}

		private static string Escape(string text)
		{
			return Uri.EscapeDataString(text ?? string.Empty);
		}
	}
}
