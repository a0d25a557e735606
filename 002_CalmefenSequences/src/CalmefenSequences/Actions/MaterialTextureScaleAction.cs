/*
 * Animates the texture scale of the named texture property on a Material by linear interpolation
 * between two scales. The present scale is read back as the current value, and the duration is
 * fixed at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class MaterialTextureScaleAction : SimpleCurvedAction<Vector2>
	{
		public Material targetMaterial;
		public string propertyName = "_MainTex";

		protected override Vector2 CurrentValue()
		{
			return targetMaterial.GetTextureScale(propertyName);
		}

		protected override void ApplyValues(Vector2 from, Vector2 to, float time)
		{
			targetMaterial.SetTextureScale(propertyName, Vector2.Lerp(from, to, time));
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
