// Stands in for the Unity engine: AudioSource (plays its clip for the clip's length in player-loop time: Time.time),
// AudioClip (a blank clip: no samples, 0 s long), AudioReverbFilter and AudioChorusFilter. No sound is made.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		protected AudioClip() { }

		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		AudioClip _clip;
		float _pitch = 1f;
		[System.NonSerialized] bool playing;
		[System.NonSerialized] float startAt;       // Time.time at which the clip's position 0 was (or is) reached
		[System.NonSerialized] float heldPosition;  // the position while stopped
		[System.NonSerialized] float oneShotsUntil = -1f;

		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public AudioClip clip { get { return _clip; } set { if (_clip != value) { Stop(); _clip = value; } } }
		public float pitch
		{
			get { return _pitch; }
			set { float t = time; _pitch = value; if (playing) Rebase(t); }
		}

		float Length { get { return _clip != null ? _clip.length : 0f; } }
		/// Seconds of the clip played since its start, or below 0 while a delayed start is still ahead.
		float Elapsed { get { return playing ? (Time.time - startAt) * _pitch : heldPosition; } }
		void Rebase(float position) { startAt = Time.time - (_pitch != 0f ? position / _pitch : 0f); }

		public bool isPlaying
		{
			get
			{
				if (!isActiveAndEnabled) return false;
				if (oneShotsUntil >= Time.time) return true;
				return playing && _clip != null && (loop || Elapsed < Length);
			}
		}

		public float time
		{
			get
			{
				float e = Elapsed;
				if (e < 0f || Length <= 0f) return 0f;
				if (loop) return e % Length;
				return e < Length ? e : 0f;
			}
			set
			{
				float p = Mathf.Clamp(value, 0f, Length);
				if (playing) Rebase(p); else heldPosition = p;
			}
		}

		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			playing = true;
			heldPosition = 0f;
			startAt = Time.time + delay;
		}
		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot == null) return;
			float until = Time.time + (_pitch > 0f ? oneShot.length / _pitch : 0f);
			if (until > oneShotsUntil) oneShotsUntil = until;
		}
		public void Stop()
		{
			playing = false;
			heldPosition = 0f;
			oneShotsUntil = -1f;
		}
	}

	public class AudioReverbFilter : Behaviour
	{
		public float decayTime { get; set; } = 1f;
	}

	public class AudioChorusFilter : Behaviour { }
}
