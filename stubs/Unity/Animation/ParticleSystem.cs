// Stands in for the Unity engine: ParticleSystem. It plays over its duration in player-loop time (Time.time at its
// playback speed); no particle is made or drawn. Play and Stop reach its child systems too, as the engine's do.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		[System.NonSerialized] bool playing;
		[System.NonSerialized] float baseTime, baseAt;
		float _speed = 1f;

		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;

		public float playbackSpeed { get { return _speed; } set { float t = time; _speed = value; Rebase(t); } }

		float Raw { get { return playing ? baseTime + (Time.time - baseAt) * _speed : baseTime; } }
		void Rebase(float t) { baseTime = t; baseAt = Time.time; }

		public float time
		{
			get { float t = Raw; return loop ? (duration > 0f ? t % duration : 0f) : Mathf.Min(t, duration); }
			set { Rebase(Mathf.Max(0f, value)); }
		}
		public bool isPlaying { get { return playing && (loop || Raw < duration); } }

		ParticleSystem[] All { get { return GetComponentsInChildren<ParticleSystem>(true); } }

		public void Play() { foreach (ParticleSystem p in All) p.PlayOwn(); }
		void PlayOwn() { if (isPlaying) return; if (!loop && Raw >= duration) baseTime = 0f; playing = true; Rebase(baseTime); }
		public void Stop() { foreach (ParticleSystem p in All) { p.playing = false; p.baseTime = 0f; } }
		public void Clear() { }
	}
}
