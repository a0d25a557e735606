/*
 * Button whose SetDisabled activates or deactivates its Disabled child, found by path during
 * validation.
 */
using Hello;
using Hello.Validation;
using UnityEngine;
using CalmefenSequences;

public class ToggleButton : Button {
	Transform disabled;
	protected override void OnValidateComponent (ValidationResultHandler pResultHandler) {
		base.OnValidateComponent(pResultHandler);
		disabled = GetElement<Transform>("*/Disabled");
	}
	
	public void SetDisabled (bool isDisabled) {
		disabled.gameObject.SetActive(isDisabled);
	}
}
