/*
 * Maps a progress value through an AnimationCurve, then scales the curve's output onto the span
 * from start to end.
 */
using UnityEngine;

public class AnimationCurveEasing {

	public AnimationCurveEasing( AnimationCurve pCurve)
	{
		Curve = pCurve;
	}

	public AnimationCurve Curve;

	public float Ease(float start, float end, float value)
	{
		// The curve output is not clamped, so curve keys below 0 or above 1 overshoot start or
		// end. For example, start 10, end 20 and a curve value of 0.5 give 15.
		return (start + Curve.Evaluate(value) * (end - start));
	}
}
