/*
 * Animates the named float property of a Material by linear interpolation. The material's present
 * value is read back as the current value, and the duration is fixed at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class MaterialFloatAction : SimpleCurvedAction<float>
	{
		public Material targetMaterial;
		public string propertyName = "Float Property";

		protected override float CurrentValue()
		{
			return targetMaterial.GetFloat(propertyName);
		}

		protected override void ApplyValues(float from, float to, float time)
		{
			targetMaterial.SetFloat(propertyName, Mathf.Lerp(from, to, time));
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
