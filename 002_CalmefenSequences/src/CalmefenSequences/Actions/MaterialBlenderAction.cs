/*
 * Animates a MaterialBlender's blend amount linearly between from and to. The blender clamps the
 * value itself and re-blends its materials. The duration is fixed at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class MaterialBlenderAction : SimpleCurvedAction<float>
	{
		public MaterialBlender targetMaterialBlender;

		protected override float CurrentValue()
		{
			return targetMaterialBlender.blend;
		}

		protected override void ApplyValues(float from, float to, float time)
		{
			targetMaterialBlender.blend = Mathf.Lerp(from, to, time);
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
