/*
 * A plain view that binds no elements; its validation, enable and disable hooks are all empty.
 */
using UnityEngine;

public class ViewSelectCharacterBackground : View
{
    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {

    }

    protected override void OnViewEnabled()
    {
    }

    protected override void OnViewDisabled()
    {
    }
}
