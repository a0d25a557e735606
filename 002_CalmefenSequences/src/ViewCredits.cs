/*
 * Credits screen that looks up its back button, body text and credit animation, and fills the body
 * with the localized credits phrase each time it is enabled.
 */
using UnityEngine;

/// <summary>
/// Shows the player credits screen
/// </summary>
public class ViewCredits : View
{
    public Button buttonBack;
    tk2dTextMesh textBody;
	public CalmefenSequences.CalmefenSequencePlayer creditAnimation;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        buttonBack = GetElement<Button>("*/ButtonBack");
        textBody = GetElement<tk2dTextMesh>("*/TextBody");
		creditAnimation = ValidateCalmefenSequencePlayer("CreditAnimation", false);
    }

    protected override void OnViewEnabled()
    {
        // A missing body element only skips the text update.
        if (textBody != null)
        {
            textBody.text = Globalizer.GetLocalizedPhrase("credits");
        }
    }

    protected override void OnViewDisabled()
    { 
    }
}
