/*
 * Presents the dojan opponents as numbered buttons and reports which one the player clicks.
 * Validation takes every opponent whose isInDojan flag is set and pairs opponent i with
 * ButtonOpponent(i+1). It wires that button's click to raise ClickedOpponent with the opponent and
 * records the button's starting local position. EnableDojanSelectOpponentButtons later puts the
 * buttons back at those positions and shows them. Enabling the view writes the localized
 * difficulty and training labels.
 */
using System;
using UnityEngine;
using Hello;

public class ViewSelectDojanOpponent : View
{
    /// <summary>
    /// Filled during validation; its order decides which button maps to which opponent.
    /// </summary>
    public OpponentDefinition[] dojanOpponents;

    Vector3[] localPositions;

    public Action<OpponentDefinition> ClickedOpponent;

    public Button buttonBack { get; private set; }
    public Button[] buttonOpponents { get; private set; }
    public tk2dTextMesh TextTutorial { get; private set; }
    public tk2dTextMesh TextMedium { get; private set; }
    public tk2dTextMesh TextHard { get; private set; }
    public tk2dTextMesh TextExtreme { get; private set; }


    public tk2dTextMesh[] TrainingText { get; private set; }

    public tk2dSprite ExclamationSprite { get; private set; }



    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        this.buttonBack = this.GetElement<Button>("*/ButtonBack");
        this.dojanOpponents = OpponentDatabase.Instance.Opponents.FindAll(x => x.isInDojan);
        this.buttonOpponents = new Button[this.dojanOpponents.Length];
        localPositions = new Vector3[this.dojanOpponents.Length];
        for (int i = 0; i < this.dojanOpponents.Length; i++)
        {
            var button = this.GetElement<Button>("*/ButtonOpponent" + (i + 1));

            // A per-iteration copy, so each click handler reports its own opponent rather than the
            // last one.
            OpponentDefinition opponent = this.dojanOpponents[i];
            this.buttonOpponents[i] = button;
            this.buttonOpponents[i].Click = () =>
            {
                if (ClickedOpponent != null)
                {
                    ClickedOpponent(opponent);
                }

            };

            // Saved so EnableDojanSelectOpponentButtons can put the button back where it started.
            localPositions[i] = button.transform.localPosition;
        }

        TrainingText = new tk2dTextMesh[3];

        for (int i = 0; i < TrainingText.Length; i++)
        {
            // Training labels sit under buttons 2 to 4: i = 0 reads ButtonOpponent2 and i = 2
            // reads ButtonOpponent4, while button 1 has none.
            TrainingText[i] = this.GetElement<tk2dTextMesh>(string.Format("*/ButtonOpponent{0}/AnimatedSprite1/trainingText", (i+2)));
        }

        TextTutorial = this.GetElement<tk2dTextMesh>("*/ButtonOpponent1/AnimatedSprite1/TextMesh2");
        TextMedium = this.GetElement<tk2dTextMesh>("*/ButtonOpponent2/AnimatedSprite1/TextMesh2");
        TextHard = this.GetElement<tk2dTextMesh>("*/ButtonOpponent3/AnimatedSprite1/TextMesh2");
        TextExtreme = this.GetElement<tk2dTextMesh>("*/ButtonOpponent4/AnimatedSprite1/TextMesh2");

        ExclamationSprite = this.GetElement<tk2dSprite>("*/Utropstecken");
    }


    public void EnableDojanSelectOpponentButtons()
    {
        // Looks each button up by name again rather than using buttonOpponents, once per saved
        // position.
        for (int i = 0; i < this.localPositions.Length; i++)
        {
            var btn = GetElement<Button>("*/ButtonOpponent" + (i + 1));
            btn.transform.localPosition = localPositions[i];
            btn.gameObject.SetActive(true);
        }
    }

    protected override void OnViewEnabled()
    {
        // Each difficulty label is written only if it was found; all three training labels get the
        // same phrase.
        if (TextTutorial != null)
            TextTutorial.text = Globalizer.GetLocalizedPhrase("select.dojan.tutorial");

        if (TextMedium != null)
            TextMedium.text = Globalizer.GetLocalizedPhrase("select.dojan.medium");

        if (TextHard != null)
            TextHard.text = Globalizer.GetLocalizedPhrase("select.dojan.hard");

        if (TextExtreme != null)
            TextExtreme.text = Globalizer.GetLocalizedPhrase("select.dojan.extreme");

        for (int i = 0; i < TrainingText.Length; i++)
        {
            TrainingText[i].text = Globalizer.GetLocalizedPhrase("select.dojan.training");
        }
    }

    protected override void OnViewDisabled()
    {
    }




}
