/*
 * When OnValidateComponent runs, destroys this component immediately and reports nothing to the
 * result handler.
 */
using Hello.Validation;
using Hello;
using UnityEngine;
using System;
public class AudioLoader : ValidatableMonoBehaviour {
	protected override void OnValidateComponent(ValidationResultHandler pResultHandler) {
		UnityEngine.Object.DestroyImmediate(this);
	}
}
