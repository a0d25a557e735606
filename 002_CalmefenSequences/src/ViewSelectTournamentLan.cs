/*
 * Holds the elements of the LAN stage-selection screen: seven arena buttons, a back button, the
 * stage-select and waiting-for-opponent groups, and the versus and status texts. Validation only
 * looks these elements up, and enabling the view fills the two localized headings.
 */
using UnityEngine;

public class ViewSelectTournamentLan : View
{
    public tk2dTextMesh textStatus { get; private set; }
    public tk2dTextMesh textVs { get; private set; }
    public tk2dTextMesh textVs2 { get; private set; }
    public ArenaButton[] buttonsSelect { get; private set; }
    public Transform transformStageSelect { get; private set; }
    public Transform transformWaitingForOpponent { get; private set; }
    public Button buttonBack { get; private set; }



    public tk2dTextMesh TextSelectStage { get; private set; }
    public tk2dTextMesh TextWaitingForOpponent { get; private set; }

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        this.buttonBack = GetElement<Button>("*/ButtonBack");
        this.transformStageSelect = GetElement<Transform>("*/SelectStage");
        this.transformWaitingForOpponent = GetElement<Transform>("*/WaitingForOponent");
        this.textVs = GetElement<tk2dTextMesh>("*/TextVs");
        this.textVs2 = GetElement<tk2dTextMesh>("*/TextVs2");
        // textStatus and TextSelectStage both use an element named ViewName; the SelectStage path
        // tells them apart.
        this.textStatus = GetElement<tk2dTextMesh>("*/ViewName");
        // Arena buttons are Button1 to Button7, with slot i holding Button(i+1).
        this.buttonsSelect = new ArenaButton[7];
        for (int i = 0; i < this.buttonsSelect.Length; i++)
            this.buttonsSelect[i] = GetElement<ArenaButton>("*/Button" + (i + 1));



        TextSelectStage = GetElement<tk2dTextMesh>("*/SelectStage/ViewName");
        // Each heading is looked up inside its group's path; a missing one stays null and is
        // skipped on enable.
        TextWaitingForOpponent = GetElement<tk2dTextMesh>("*/WaitingForOponent/TextMesh4");
    }

    /// <summary>
    /// The localized texts are written when the view is enabled; nothing is written when it is
    /// disabled.
    /// </summary>
    protected override void OnViewEnabled()
    {
        if (TextSelectStage != null)
            TextSelectStage.text = Globalizer.GetLocalizedPhrase("select.stage");

        if(TextWaitingForOpponent != null)
            TextWaitingForOpponent.text = Globalizer.GetLocalizedPhrase("select.waiting");
    }

    protected override void OnViewDisabled()
    {
       
    }
}
