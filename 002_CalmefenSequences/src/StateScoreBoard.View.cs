using UnityEngine;

public partial class StateScoreBoard
{
    /// <summary>
    /// 0 takes the result from the scores; 1 or -1 is a forced win or loss.
    /// </summary>
    private int forcedResult;
    private bool localPlayerWon;

    /// <summary>
    /// Decided once in SetupView, so it stays valid after the runner is disposed; a tie is no win.
    /// </summary>
    private bool isLocalPlayerWinner
    {
        get { return localPlayerWon; }
    }

    public void ForceLocalPlayerToWin()
    {
        forcedResult = 1;
    }

    public void ForceLocalPlayerToLose()
    {
        forcedResult = -1;
    }

    /// <summary>
    /// Shows the result view with both scores, the buttons of this mode and the win or lose
    /// animation; input opens when the animation completes.
    /// </summary>
    private unsafe void SetupView()
    {
        int localScore = localPlayer->Score;
        int opponentScore = opponentPlayer->Score;
        localPlayerWon = forcedResult != 0 ? forcedResult > 0 : localScore > opponentScore;

        viewManager.RemoveAllActiveViews();
        view = viewManager.AddToActiveViews<ViewResult>();
        view.inputEnabled = false;

        view.gameScore[0].text = localScore.ToString();
        view.gameScore[1].text = opponentScore.ToString();

        bool multi = session.gameDefinition.gameMode == GameMode.Multi;
        bool dojang = !multi && session.tournament.arena == Arena.Dojang;
        view.buttonHome.gameObject.SetActive(multi);
        view.buttonOK.gameObject.SetActive(!multi && !dojang);
        view.buttonOKDojang.gameObject.SetActive(dojang);
        view.buttonHome.Click = OnClickedHomeInNetwork;
        view.buttonOK.Click = OnClickedOKInSinglePlayer;
        view.buttonOKDojang.Click = OnClickedOKInSinglePlayer;

        for (int i = 0; i < view.danceButtons.Length; i++)
        {
            int index = i;
            view.danceButtons[i].Click = () => ClickDance(index);
            view.danceButtons[i].gameObject.SetActive(localPlayerWon);
        }

        view.groupYouWin.gameObject.SetActive(true);
        (localPlayerWon ? view.resultWin : view.resultLose).PlayFromStart(OnAnimationComplete);
    }
}
