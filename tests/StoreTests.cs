using System;
using Hello.Ads;
using RenvaTra.Modules.StoreModules;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
	public class StoreTests : IDisposable
	{
		public StoreTests()
		{
			// Dispose doubles as setup, so every test starts from the same empty state no matter
			// what an earlier test left behind.
			Dispose();
			GuiScene.Install();
		}

		public void Dispose()
		{
			Engine.Reset();
			PlayerPrefs.DeleteAll();
			StandInStore.Clear();
			StandInAds.Clear();
		}

		/// <summary>Boots as the Boot scene does, then opens the home screen.</summary>
		static ViewHome Home(out ApplicationSession session)
		{
			new GameObject("ApplicationRunner").AddComponent<ApplicationRunner>();
			Engine.RunFrames(8);
			session = ApplicationRunner.autostartState.session;
			session.GotoState(new StateHome());
			Engine.RunFrames(30);
			return session.viewManager.GetView<ViewHome>();
		}

		static void Press(Component view, string button)
		{
			view.transform.Find(button).GetComponent<Button>().Click();
			Engine.RunFrames(30);
		}

		[Fact]
		public void WithoutKeysMultiOffersBuyingWhichFailsOrAnAdWhichGivesTheNoAdKeys()
		{
			LocalPlayerStats stats = LocalPlayerStats.Load();
			// Marking keys as received skips the starting gift, so the player has zero keys and
			// multi must show the buy-or-ads popup.
			stats.hasReceivedKeys = true;
			stats.Save();
			ApplicationSession session;
			ViewHome home = Home(out session);
			ViewChooseBuyGameOrAdsPopup popup = session.viewManager.GetView<ViewChooseBuyGameOrAdsPopup>();
			Assert.Equal(0, session.localPlayerStats.keys);
			Press(home, "ButtonMulti");
			if (!session.viewManager.ActiveViews.Contains(popup))
			{
				// The multiplayer beta warning comes first, once per run.
				Press(session.viewManager.GetView<ViewErrorPopup>(), "ButtonOk");
				Engine.RunSeconds(1.5f);
			}
			Assert.Contains(popup, session.viewManager.ActiveViews);
			Press(popup, "ButtonBuy");
			Assert.DoesNotContain(popup, session.viewManager.ActiveViews);
			Assert.False(session.hasPremium);
			Assert.Equal(0, session.localPlayerStats.keys);

			Press(home, "ButtonMulti");
			Press(popup, "ButtonAdsOrKey");
			Assert.Contains(session.viewManager.GetView<ViewNoMoreAds>(), session.viewManager.ActiveViews);
			// No ad is ready, yet the player still gets the key reward and the no-more-ads notice.
			Assert.Equal(TkdAds.KEY_REWARD_AMOUNT, session.localPlayerStats.keys);
			Assert.False(session.hasPremium);
		}

		[Fact]
		public void ChooseCharacterUnlocksOnlyThePackWithAReceipt()
		{
			ApplicationSession session;
			Press(Home(out session), "ButtonSelectCharacter");
			ViewSelectCharacter view = session.viewManager.GetView<ViewSelectCharacter>();
			// Slot 4 shows avatar index 1 (the first pack), slot 1 shows index 5 (the second).
			view.buttons[4].Click();
			// Without a receipt the first pack's avatar cannot be selected, so the default avatar
			// 0 remains.
			Assert.Equal(0, session.localPlayerStats.avatar);
			StandInStore.GiveReceipt(session.store.GetPurchasableItemByAssetName("AvatarPack1").id);
			view.buttons[4].Click();
			Assert.Equal(AvatarController.GetRedAvatarIdFromIndex(1), session.localPlayerStats.avatar);
			// Slot 1 belongs to the second pack, which has no receipt, so the selection stays on
			// index 1.
			view.buttons[1].Click();
			Assert.Equal(AvatarController.GetRedAvatarIdFromIndex(1), session.localPlayerStats.avatar);
			// Slot 5 shows index 2 and can be selected with only the first pack's receipt.
			view.buttons[5].Click();
			Assert.Equal(AvatarController.GetRedAvatarIdFromIndex(2), session.localPlayerStats.avatar);
		}

		[Fact]
		public void RestorePurchasesFindsNothingAndGivesTheViewBack()
		{
			ApplicationSession session;
			Press(Home(out session), "ButtonOptions");
			ViewSettings view = session.viewManager.GetView<ViewSettings>();
			Press(view, "ButtonRestorePurchase");
			// After a restore that finds nothing, the loading view must be gone and the settings
			// view must accept input again.
			Assert.DoesNotContain(session.viewManager.GetView<ViewLoad>(), session.viewManager.ActiveViews);
			Assert.True(view.inputEnabled);
			Assert.False(session.hasPremium);
		}

		[Fact]
		public void BuyingIsRefusedUnpaid()
		{
			TKDStore store = new TKDStore();
			PurchaseFailureReason? failed = null;
			store.BuyProductID(store.GetPurchasableItemByAssetName("NoAds").id, e => Assert.Fail("bought"), r => failed = r);
			Assert.Equal(PurchaseFailureReason.PurchasingUnavailable, failed);
			store.InitializePurchasing();
			store.BuyProductID("unknown", e => Assert.Fail("bought"), r => failed = r);
			Assert.Equal(PurchaseFailureReason.ProductUnavailable, failed);
			store.BuyProductID(store.GetPurchasableItemByAssetName("NoAds").id, e => Assert.Fail("bought"), r => failed = r);
			Assert.Equal(PurchaseFailureReason.PaymentDeclined, failed);
			Assert.False(store.HasReceipt("NoAds"));
		}

		[Fact]
		public void AdsTryARewardedVideoThenAnInterstitialThenReportNoAds()
		{
			TkdAds.Init();
			string shown = null;
			Action<AdsCallback, TkdAds.AdType, int> callback = (result, type, keys) => shown = result + " " + type + " " + keys;
			// The test expects each readied placement to serve one call, in order: the rewarded
			// video is tried first, then the interstitial, and then no ads are left.
			StandInAds.MakeReady("video", ShowResult.Skipped);
			StandInAds.MakeReady("rewardedVideo", ShowResult.Finished);
			TkdAds.ShowAdsBeforeMultiplayer(callback);
			// Each result reports 5 keys, even for a skipped interstitial or no ad at all.
			Assert.Equal("Finished RewardVideo 5", shown);
			TkdAds.ShowAdsBeforeMultiplayer(callback);
			Assert.Equal("Skipped Interstitial 5", shown);
			TkdAds.ShowAdsBeforeMultiplayer(callback);
			Assert.Equal("NoAds None 5", shown);
		}
	}
}
