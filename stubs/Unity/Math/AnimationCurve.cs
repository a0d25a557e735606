// Stands in for the Unity engine: UnityEngine.AnimationCurve, Keyframe and WrapMode (Hermite evaluation as the engine does it).
using System;

namespace UnityEngine
{
	public enum WrapMode { Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time)); }
		public AnimationCurve() : this(new Keyframe[0]) { }

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float t = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, t), new Keyframe(timeEnd, valueEnd, t, 0f));
		}

		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) return 0f;
			if (keys.Length == 1) return keys[0].value;
			// Times outside the keys always clamp to the first or last key's value; Unity's curve
			// follows its preWrapMode and postWrapMode, which may loop or ping-pong.
			time = Mathf.Clamp(time, keys[0].time, keys[keys.Length - 1].time);
			int i = 0;
			while (i < keys.Length - 2 && time > keys[i + 1].time) i++;
			Keyframe k0 = keys[i], k1 = keys[i + 1];
			float dt = k1.time - k0.time;
			if (dt <= 0f) return k1.value;
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
			float t = (time - k0.time) / dt, t2 = t * t, t3 = t2 * t;
			float m0 = k0.outTangent * dt, m1 = k1.inTangent * dt;
			return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * m0 + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * m1;
		}
	}
}
