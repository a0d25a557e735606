/*
 * Animates the named color property of a Material by linear interpolation. The material's present
 * color is read back as the current value, and the duration is fixed at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class MaterialColorAction : SimpleCurvedAction<Color>
	{
		public Material targetMaterial;
		public string propertyName = "Color Property";

		protected override Color CurrentValue()
		{
			return targetMaterial.GetColor(propertyName);
		}

		protected override void ApplyValues(Color from, Color to, float time)
		{
			targetMaterial.SetColor(propertyName, Color.Lerp(from, to, time));
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
