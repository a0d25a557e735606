/*
 * Binds the settings screen's controls: back, credits, feedback and restore-purchase buttons,
 * sound, music and record toggles, a region button, and the low-quality and stats texts. Nothing
 * is written or wired here, and enable and disable do nothing.
 */
using UnityEngine;

public class ViewSettings : View
{
    public Button ButtonGoBack { get; private set; }
    public Button ButtonCredits { get; private set; }
    public ToggleButton ButtonSound { get; private set; }
    public ToggleButton ButtonMusic{ get; private set; }
    public ToggleButton ButtonRecord { get; private set; }
    public Button ButtonFeedback { get; private set; }
    public Button ButtonRestorePurchase { get; private set; }
    public tk2dTextMesh textLowQuality{ get; private set; }
    public tk2dTextMesh textStats { get; private set; }

    public Button ButtonRegion { get; private set; }

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        this.ButtonGoBack = this.GetElement<Button>("*/ButtonBack");
        this.ButtonCredits = this.GetElement<Button>("*/ButtonCredits");
        this.ButtonSound = this.GetElement<ToggleButton>("*/ButtonSound");
        this.ButtonMusic = this.GetElement<ToggleButton>("*/ButtonMusic");
        this.ButtonRecord = this.GetElement<ToggleButton>("*/ButtonRecord");
        // Looked up as a ToggleButton but exposed through the Button type, so callers see only
        // Button members.
        this.ButtonRegion = this.GetElement<ToggleButton>("*/ButtonRegion");
        this.ButtonFeedback = this.GetElement<Button>("*/ButtonFeedback");
        this.ButtonRestorePurchase = this.GetElement<Button>("*/ButtonRestorePurchase");
        // These text meshes are only located; their text is left as it is.
        this.textLowQuality = this.GetElement<tk2dTextMesh>("*/TextLowQuality");
        this.textStats = this.GetElement<tk2dTextMesh>("*/TextStats");
    }

    protected override void OnViewEnabled()
    {
    }

    protected override void OnViewDisabled()
    {
    }
}
