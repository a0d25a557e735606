/*
 * When OnValidateComponent runs, destroys this component immediately and reports nothing to the
 * result handler.
 */
using UnityEngine;
using System;
using Hello;
using Hello.Validation;


public class AudioDependency : ValidatableMonoBehaviour
{
	protected override void OnValidateComponent(ValidationResultHandler pResultHandler) {
		UnityEngine.Object.DestroyImmediate(this);
	}
} 
