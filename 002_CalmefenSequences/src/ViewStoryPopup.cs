/*
 * Shows a modal popup with a title, body and one OK button, and runs a caller's action after it
 * closes. The ShowPopup helpers turn off input on a given view, add the popup through the
 * ViewManager and fill its texts, either as localization keys or as literal strings. Clicking OK
 * runs the stored close callback. That callback removes the popup, restores input, plays a click
 * sound and schedules the caller's action after a delay.
 */
using System;
using System.Collections;

public class ViewStoryPopup : View
{
    tk2dTextMesh textTitle;
    tk2dTextMesh textBread;
    Button buttonOk;

    /// <summary>
    /// Set by the ShowPopup helpers; while it is null, pressing OK does nothing.
    /// </summary>
    Action CloseCallback;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        textTitle = GetElement<tk2dTextMesh>("*/TextTitle");
        textBread = GetElement<tk2dTextMesh>("*/TextBread");
        buttonOk = GetElement<Button>("*/ButtonOk");
        buttonOk.Click = OnClickedOk;
    }

    protected override void OnViewEnabled()
    {
    }

    protected override void OnViewDisabled()
    {
    }

    public void SetTextsNonGlobalized(string title, string bread, string ok = null)
    {
        textTitle.text = title;
        textBread.text = bread;

        // A null or empty label falls back to ok, which is shown as is here.
        if (string.IsNullOrEmpty(ok))
            ok = "ok";

        // Passing true includes inactive children; the first text mesh under the OK button is
        // taken as its label.
        tk2dTextMesh okButtonTextMesh = buttonOk.GetComponentsInChildren<tk2dTextMesh>(true)[0];
        if (okButtonTextMesh != null)
            okButtonTextMesh.text = ok;
    }

    public void SetTexts(string title, string bread, string ok = null)
    {
        textTitle.text = Globalizer.GetLocalizedPhrase(title);
        textBread.text = Globalizer.GetLocalizedPhrase(bread);

        // Here the fallback ok is a localization key, like the title and body.
        if (string.IsNullOrEmpty(ok))
            ok = "ok";

        tk2dTextMesh okButtonTextMesh = buttonOk.GetComponentsInChildren<tk2dTextMesh>(true)[0];
        if (okButtonTextMesh != null)
            okButtonTextMesh.text = Globalizer.GetLocalizedPhrase(ok);
    }

    void OnClickedOk()
    {
        if (CloseCallback != null)
            CloseCallback();
    }

    public static T ShowPopup<T>(ViewManager viewManager, View viewToDisableInput, string title, string bread, string ok = null, Action callback = null) where T : ViewStoryPopup
    {
        viewToDisableInput.inputEnabled = false;
        var actualView = viewManager.AddToActiveViews<T>();

        actualView.SetTexts(title, bread, ok);


        actualView.CloseCallback = () =>
        {
            viewManager.RemoveFromActiveViews<T>();
            viewToDisableInput.inputEnabled = true;
            AudioInterface.PlaySound("gui_Button");

            // Started on the ViewManager because the popup has just been removed; the caller's
            // action runs about 1.1 seconds after the click.
            viewManager.StartCoroutine(DelayedCall(callback, 1.1f));
        };
        return actualView;
    }

    public static T ShowPopupNonGlobalized<T>(ViewManager viewManager, View viewToDisableInput, string title, string bread, string ok = null, Action callback = null) where T : ViewStoryPopup
    {
        viewToDisableInput.inputEnabled = false;
        var actualView = viewManager.AddToActiveViews<T>();

        actualView.SetTextsNonGlobalized(title, bread, ok);


        actualView.CloseCallback = () =>
        {
            viewManager.RemoveFromActiveViews<T>();
            viewToDisableInput.inputEnabled = true;
            AudioInterface.PlaySound("gui_Button");

            viewManager.StartCoroutine(DelayedCall(callback, 1.1f));
        };
        return actualView;
    }

    /// <summary>
    /// Adds each frame's delta time until the total reaches the duration, yielding once per frame;
    /// at 60 frames per second, 1.1 seconds takes about 66 frames. A null callback only waits.
    /// </summary>
    static IEnumerator DelayedCall(Action callback, float duration)
    {
        float elapsed = 0;
        while(elapsed < duration)
        {
            elapsed += UnityEngine.Time.deltaTime;
            yield return null;
        }

        if (callback != null)
            callback();
    }
}
