/*
 * Rotates a Transform between two Euler angle triples, in local or world space according to the
 * local flag, and converts each blended triple to a quaternion.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class RotationAction : SimpleCurvedAction<Vector3>
	{
		public Transform targetTransform;
		public bool local = true;

		protected override Vector3 CurrentValue()
		{
			return local ? targetTransform.localRotation.eulerAngles : targetTransform.rotation.eulerAngles;
		}

		protected override void ApplyValues(Vector3 from, Vector3 to, float time)
		{	
			if (local) {
				// Vector3.Slerp treats the angle triples as vectors and blends their direction and
				// magnitude together, not each axis angle separately.
				targetTransform.localRotation = Quaternion.Euler(Vector3.Slerp(from, to, time));
			} else {
				targetTransform.rotation = Quaternion.Euler(Vector3.Slerp(from, to, time));
			}
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
