using UnityEngine;
using Hello.Validation;

/// <summary>
/// Main menu background
/// </summary>
public class ViewHomeBackground : View
{
    protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
    {
        // This view has no elements of its own to look up.
    }

    protected override void OnViewEnabled()
    {

    }

    protected override void OnViewDisabled()
    {

    }
}
