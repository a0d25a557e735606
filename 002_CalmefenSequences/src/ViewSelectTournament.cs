/*
 * Tournament selection views that share a back button and numbered select buttons. The base finds
 * ButtonBack and Button1 to Button3. Setup runs once per instance and locks each lockable button
 * whose arena the local player has not unlocked. Subclasses add a Story Assets transform or a
 * WinGame sequence, and ViewSelectTournament2 rebuilds the list with four buttons.
 */
using UnityEngine;
public class ViewSelectTournamentBase : View
{
    public AudioSetting SoundUnlockTournament;

    public Button buttonBack { get; protected set; }
    public Button[] buttonsSelect { get; protected set; }

    private bool hasBeenSetup = false;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        buttonBack = GetElement<Button>("*/ButtonBack");
        buttonsSelect = new Button[3];
        for (int i = 0; i < buttonsSelect.Length; i++)
            buttonsSelect[i] = GetElement<Button>("*/Button" + (i + 1));
    }
    public void Setup(ApplicationSession session)
    {
        // Later calls are ignored, so lock states reflect the player stats at the first call only.
        if (hasBeenSetup)
            return;

        hasBeenSetup = true;

        for (int i = 0; i < buttonsSelect.Length; i++)
        {
            {
                var btn = buttonsSelect[i] as ArenaButton;
                if (btn != null && btn.HasLock)
                {
                    // A lockable arena button follows its own arena and is locked exactly when
                    // that arena is not unlocked.
                    btn.isLocked = !session.localPlayerStats.GetIsArenaUnlocked(btn.arena);
                }
            }

            {
                var btn = buttonsSelect[i] as TournamentButton;
                if (btn != null && btn.HasLock)
                {
                    // Tournament buttons are tied to Korea rather than to an arena of their own.
                    btn.isLocked = !session.localPlayerStats.GetIsArenaUnlocked(Arena.Korea);
                }
            }
        }
    }
    protected override void OnViewEnabled()
    {
    }
    protected override void OnViewDisabled()
    {
    }
}

public class ViewSelectTournament : ViewSelectTournamentBase
{
    public Transform transformStoryAssets;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        base.OnValidateGUIElement(pResultHandler);
        this.transformStoryAssets = GetElement<Transform>("*/Story Assets");
    }
}

public class ViewSelectTournament1 : ViewSelectTournamentBase
{
    public CalmefenSequences.CalmefenSequencePlayer winGame;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        base.OnValidateGUIElement(pResultHandler);

        winGame = ValidateCalmefenSequencePlayer("WinGame");
    }
}

public class ViewSelectTournament2 : ViewSelectTournament1
{
    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        // Replaces the base lookup rather than calling it, collecting Button1 to Button4 along
        // with WinGame.
        buttonBack = GetElement<Button>("*/ButtonBack");
        buttonsSelect = new Button[4];
        for (int i = 0; i < buttonsSelect.Length; i++)
            buttonsSelect[i] = GetElement<Button>("*/Button" + (i + 1));

        winGame = ValidateCalmefenSequencePlayer("WinGame");
    }
}
