/*
 * Shows the tournament bracket and its win, lose, clear and new-opponent animations. Validation
 * binds seven match components and, for each trophy arena, its two trophy transforms. SetArena
 * picks which trophies show and resets the animations. UpdateTree walks the match tree, giving
 * each node the component at its bracket slot and animating it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ViewTournamentProgression : View
{
    /// <summary>
    /// Keyed by the strings 1 to 7, one per bracket slot; GetMatch turns a zero-based slot into its
    /// key.
    /// </summary>
    Dictionary<string, TournamentMatchComponent> matches;

    CalmefenSequences.CalmefenSequencePlayer lose;
    CalmefenSequences.CalmefenSequencePlayer win;
    CalmefenSequences.CalmefenSequencePlayer drawNewOpponents;
    CalmefenSequences.CalmefenSequencePlayer animationClear;
    
    /// <summary>
    /// For each of four arena names, its two trophy transforms: the top-level one and the one under
    /// Trophy.
    /// </summary>
    Dictionary<string,List<Transform>> arenaSpecific;


    public float MatchStrikeInterval = 0.3f;

    public Button buttonBack { get; private set; }
    public Button buttonNext { get; private set; }


    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        this.buttonBack = this.GetElement<Button>("*/ButtonBack");
        this.buttonNext = this.GetElement<Button>("*/ButtonNext");
        this.matches = this.GetElements<TournamentMatchComponent>("*/TournamentMatch", "1,2,3,4,5,6,7".Split(','));

        this.lose = ValidateCalmefenSequencePlayer("Lost");
        this.win = ValidateCalmefenSequencePlayer("Win");
        this.drawNewOpponents = ValidateCalmefenSequencePlayer("DrawNewOpponents");
        this.animationClear = ValidateCalmefenSequencePlayer("Clear");

        arenaSpecific = new Dictionary<string, List<Transform>>();

        foreach(string arenaName in new string[] { "Mexico", "Iran", "Korea", "Rio" })
        {
            List<Transform> list = new List<Transform>();
            list.Add(GetElement<Transform>("*/" + arenaName + "Trophy"));
            list.Add(GetElement<Transform>("*/Trophy/" + arenaName + "Trophy"));
            arenaSpecific.Add(arenaName, list);
        }
    }

    public void SetArena(Arena arena)
    {
        string name = arena.ToString();
        // Some arenas reuse another's trophies: USA shows Iran's, Shanghai_Night shows Mexico's
        // and Tanzania shows Korea's.
        if (arena == Arena.USA)
            name = "Iran";
        else if (arena == Arena.Shanghai_Night)
            name = "Mexico";
        else if (arena == Arena.Tanzania)
            name = "Korea";

        foreach (string arenaName in new string[] { "Mexico", "Iran", "Korea", "Rio" })
        {
            foreach(Transform trans in arenaSpecific[arenaName])
                trans.gameObject.SetActive(name.Contains(arenaName));
        }

        if (animationClear != null)
        {
            // The clear animation is optional; win and lose are only reset to their start frames.
            animationClear.SampleStart();
            animationClear.Play();
        }


        win.SampleStart();
        lose.SampleStart();
    }

    protected override void OnViewEnabled()
    {
    }

    public void PlayWinAnimation(System.Action completeCallback)
    {
        this.win.SampleStart();
        this.win.Play(completeCallback);
    }

    public void PlayLoseAnimation(System.Action completeCallback)
    {
        this.lose.SampleStart();
        this.lose.Play(completeCallback);
    }

    public void PlayDrawNewOpponents()
    {
        foreach (var match in this.matches)
        {
            // Opponent texts are set to full transparency before the draw animation starts.
            match.Value.SetAlphaOnOpponentTexts(0);
        }

        this.drawNewOpponents.Play();
    }

    public void UpdateTree(TournamentMatch tree, StateTournamentProgression.ProgressResult progression, bool isNewTournament)
    {

        // Earlier rounds advance when the match was won or the tournament is new.
        this.UpdateTree(tree, 0, progression == StateTournamentProgression.ProgressResult.WonMatch || isNewTournament);
    }

    /// <summary>
    /// Slots follow heap order: root 0, its pre-matches 1 and 2, and theirs 3 to 6. For example,
    /// index 1 recurses to 3 and 4, which are keys 4 and 5.
    /// </summary>
    void UpdateTree(TournamentMatch tree, int index, bool advancePrevious)
    {
        var match = GetMatch(index);

        // Slots 7 and beyond have no component, which ends the recursion below the third level.
        if (match == null)
            return;

        match.SetMatchAndAnimate(tree, index, MatchStrikeInterval, advancePrevious);

        if (tree.PreMatchA != null)
        {
            this.UpdateTree(tree.PreMatchA, index * 2 + 1, advancePrevious);
            this.UpdateTree(tree.PreMatchB, index * 2 + 2, advancePrevious);
        }
    }

    TournamentMatchComponent GetMatch(int index)
    {
        string key = (index + 1).ToString();
        if (this.matches.ContainsKey(key))
            return this.matches[key];
        return null;
    }

    protected override void OnViewDisabled()
    {
    }
}
