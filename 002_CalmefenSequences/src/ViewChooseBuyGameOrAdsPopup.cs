/*
 * Shows a popup that offers to buy a store product or to use a key or watch an ad, and turns the
 * player's choice into a completion call of the form (purchased, keys). ShowPopup disables input
 * on a caller's view, adds the popup, fills its texts from the session and the store metadata,
 * then installs CloseCallback. The button handlers only report a Response through CloseCallback
 * and play a click sound. CloseCallback re-enables input, removes the popup, then either starts a
 * store purchase, shows ads, or completes at once.
 */
using UnityEngine;
using RenvaTra.Modules.StoreModules;
using UnityEngine.Purchasing;
using System;

public class ViewChooseBuyGameOrAdsPopup : View
{
    private tk2dTextMesh textTitle;
    private tk2dTextMesh textPrice;
    private tk2dTextMesh textBread;
    private tk2dTextMesh textAdsOrKey;

    private Button buttonBuy;
    private Button buttonAdsOrKey;

    /// <summary>
    /// Installed by ShowPopup; while it is null, a click only plays the button sound.
    /// </summary>
    public Action<ViewChooseBuyGameOrAdsPopup.Response>CloseCallback;

    private ApplicationSession session;

    public enum Response
    {
        BuyGame,
        UseKey,
        WatchAd,
        Nothing
    }

    /// <summary>
    /// The price text starts empty and stays so until SetTexts fills it.
    /// </summary>
    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        textTitle = GetElement<tk2dTextMesh>("*/TextTitle");
        textPrice = GetElement<tk2dTextMesh>("*/TextPrice");
        textPrice.text = string.Empty;
        textBread = GetElement<tk2dTextMesh>("*/TextBread");
        buttonAdsOrKey = GetElement<Button>("*/ButtonAdsOrKey");
        textAdsOrKey = GetElement<tk2dTextMesh>("*/TextAdsOrKey");
        buttonBuy = GetElement<Button>("*/ButtonBuy");
        buttonAdsOrKey.Click = OnClickedAdsOrKey;
        buttonBuy.Click = OnClickedBuy;
    }

    protected override void OnViewEnabled()
    {

    }

    protected override void OnViewDisabled()
    {

    }

    /// <summary>
    /// The session is kept so that OnClickedAdsOrKey checks the key count again at click time, not
    /// just when the label is chosen.
    /// </summary>
    public void SetSession(ApplicationSession session)
    {
        this.session = session;
        if (session.localPlayerStats.keys > 0)
        {
            textAdsOrKey.text = Globalizer.GetLocalizedPhrase("buygame.button.usekey");
        }
        else
        {
            textAdsOrKey.text = Globalizer.GetLocalizedPhrase("buygame.button.getkey");
        }
    }

    /// <summary>
    /// title and bread are phrase ids and are localized here; price is shown as given, which lets
    /// ShowPopup pass the store's localized price string.
    /// </summary>
    public void SetTexts(string title, string bread, string price)
    {
        textTitle.text = Globalizer.GetLocalizedPhrase(title);
        textBread.text = Globalizer.GetLocalizedPhrase(bread);
        textPrice.text = price;
    }

    /// <summary>
    /// With 0 keys the choice is WatchAd, with 1 or more it is UseKey, matching the label set in
    /// SetSession if the count has not changed since.
    /// </summary>
    private void OnClickedAdsOrKey()
    {
        if (CloseCallback != null)
        {
            if (session.localPlayerStats.keys < 1)
            {
                CloseCallback(Response.WatchAd);
            }
            else
            {
                CloseCallback(Response.UseKey);
            }
        }
        AudioInterface.PlaySound("gui_Button");
    }
    
    private void OnClickedBuy()
    {
        if (CloseCallback != null)
        {
            CloseCallback(Response.BuyGame);
        }
        AudioInterface.PlaySound("gui_Button");
    }

    private void OnClickedClose()
    {
        if (CloseCallback != null)
        {
            CloseCallback(Response.Nothing);
        }
        AudioInterface.PlaySound("gui_Button");
    }


    /// <summary>
    /// onComplete receives whether a purchase succeeded and how many keys were earned.
    /// viewToDisableInput stays disabled until a response arrives.
    /// </summary>
    public static void ShowPopup(ViewManager viewManager, View viewToDisableInput, string title, string bread, string source, ApplicationSession session, Action<bool, int>onComplete)
    {
        viewToDisableInput.inputEnabled = false;
        ViewChooseBuyGameOrAdsPopup showCloseGameOrAdPopup = viewManager.AddToActiveViews<ViewChooseBuyGameOrAdsPopup>();
        ProductMetadata storeItem = session.store.GetMetadata("NoAds");
        
        showCloseGameOrAdPopup.SetSession(session);
        showCloseGameOrAdPopup.SetTexts(title, bread, storeItem.localizedPriceString);
        // Input is restored and the popup removed before the response is handled, so the store or
        // ad flow starts with the popup already gone.
        showCloseGameOrAdPopup.CloseCallback = new Action<ViewChooseBuyGameOrAdsPopup.Response>((ViewChooseBuyGameOrAdsPopup.Response response) =>
        {
            viewToDisableInput.inputEnabled = true;
            viewManager.RemoveFromActiveViews<ViewChooseBuyGameOrAdsPopup>();
            switch (response)
            {
                case ViewChooseBuyGameOrAdsPopup.Response.BuyGame:
                    string assetName = "NoAds";
                    PurchasableItem item = session.store.GetPurchasableItemByAssetName(assetName);
                    // If no purchasable item matches the asset name, the call completes as (false,
                    // 0) at once and no purchase is attempted.
                    if (item == null)
                    {
                        Debug.Log("Purchase FAILED, could not find asset " + assetName);
                        onComplete(false, 0);
                        break;
                    }
                    // onComplete runs later, from the store's success callback with (true, 0) or
                    // from its failure callback with (false, 0).
                    session.store.BuyProductID(item.id, (PurchaseEventArgs onPurchase) =>
                    {
                        Debug.Log("Purchase OK");
                        onComplete(true, 0);
                    }, (PurchaseFailureReason onFail) =>
                    {
                        Debug.Log("Purchase FAILED");
                        onComplete(false, 0);
                    });
                    break;
                case ViewChooseBuyGameOrAdsPopup.Response.UseKey:
                    // UseKey and Nothing both complete as (false, 0) without touching the store.
                    onComplete(false, 0);
                    break;
                case ViewChooseBuyGameOrAdsPopup.Response.WatchAd:
                    // The ad's success flag is not passed on; only its key count reaches
                    // onComplete, always with purchased false.
                    TkdAds.ShowAds((success, keys) =>
                    {
                        onComplete(false, keys);
                    }, session, viewManager, viewToDisableInput, source);
                    break;
                case ViewChooseBuyGameOrAdsPopup.Response.Nothing:
                    onComplete(false, 0);
                    break;
            }

        });
    }
}
