using UnityEngine;
using System;


/// <summary>
/// View used to prompt the player for Ok/Cancel.
/// The title, text, and buttons should all be set before istance
/// </summary>

public class ViewDialog : View
{
    public enum DialogResult
    {
        Ok,
        Cancel
    }

    public Button buttonOk;
    public Button buttonCancel;

    tk2dTextMesh textTitle;
    tk2dTextMesh textBody;
    tk2dTextMesh textOk;
    tk2dTextMesh textCancel;

    /// <summary>
    /// Cleared after the first call so one dialog reports a single result.
    /// </summary>
    Action<DialogResult> ResultCallback;
    ViewManager vm;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        buttonOk  = GetElement<Button>("*/ButtonOk");
        buttonCancel = GetElement<Button>("*/ButtonCancel");
        textOk  = GetElement<tk2dTextMesh>("*/TextOk");
        textBody = GetElement<tk2dTextMesh>("*/TextBody");
        textTitle = GetElement<tk2dTextMesh>("*/TextTitle");
        textCancel = GetElement<tk2dTextMesh>("*/TextCancel");
        buttonOk.Click = OnClickedOk;
        buttonCancel.Click = OnClickedCancel;
    }

    private void OnClickedOk()
    {
        // The dialog is removed and cleared before the result is reported, so the callback may
        // Show another one. Requires Show to have run first; vm is null otherwise and this throws.
        var callback = ResultCallback;
        ResultCallback = null;
        vm.RemoveFromActiveViews<ViewDialog>();
        vm = null;
        if (callback != null)
        {
            callback(DialogResult.Ok);
        }
    }

    private void OnClickedCancel()
    {
        var callback = ResultCallback;
        ResultCallback = null;
        vm.RemoveFromActiveViews<ViewDialog>();
        vm = null;
        if (callback != null)
        {
            callback(DialogResult.Cancel);
        }
    }

    /// <summary>
    /// Every argument is a localization key; Show takes text that is already localized.
    /// </summary>
    public void ShowLocalized(ViewManager vm, string title, string body, string ok, string cancel, Action<DialogResult> Callback)
    {
        Show(vm, Globalizer.GetLocalizedPhrase(title), Globalizer.GetLocalizedPhrase(body), Globalizer.GetLocalizedPhrase(ok), Globalizer.GetLocalizedPhrase(cancel), Callback);
    }

    /// <summary>
    /// Texts and callback are set before the view is added to the active views, so it never appears
    /// with stale content.
    /// </summary>
    public void Show(ViewManager vm, string title, string body, string ok, string cancel, Action<DialogResult> Callback)
    {
        this.vm = vm;
        textTitle.text = title;
        textBody.text  = body;
        textOk.text    = ok;
        textCancel.text = cancel;
        ResultCallback = Callback;
        vm.AddToActiveViews<ViewDialog>();
    }

    protected override void OnViewEnabled()
    {
    }

    protected override void OnViewDisabled()
    { 
    }

}
