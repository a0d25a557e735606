using UnityEngine;
using Hello.Validation;

/// <summary>
/// Main menu background
/// </summary>
public class ViewHomeBackground : View
{
    protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
    {
        // Hands validation to the base component check; this view has no elements of its own to
        // look up.
        base.OnValidateComponent(pResultHandler);
    }

    protected override void OnViewEnabled()
    {

    }

    protected override void OnViewDisabled()
    {

    }
}
