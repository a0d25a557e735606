// Stands in for 2D Toolkit (third-party engine-side code): tk2dSpriteAnimation (a library of clips),
// tk2dSpriteAnimationClip, tk2dSpriteAnimationFrame and tk2dSpriteAnimator. A playing clip advances at its fps in
// player-loop time (Time.time); a clip that plays once stops on its last frame.
using System;
using UnityEngine;

[Serializable]
public class tk2dSpriteAnimationFrame
{
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteId;
}

[Serializable]
public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once = 2, Single = 6 }

	public string name = "Default";
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps = 30f;
	public WrapMode wrapMode = WrapMode.Loop;
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipById(int id) { return id >= 0 && id < clips.Length ? clips[id] : null; }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	[SerializeField] tk2dSpriteAnimation library = null;
	[SerializeField] int defaultClipId = 0;

	[NonSerialized] tk2dSpriteAnimationClip current;
	[NonSerialized] bool playing;
	[NonSerialized] float baseFrames, baseAt;

	public tk2dSpriteAnimationClip DefaultClip { get { return library != null ? library.GetClipById(defaultClipId) : null; } }

	float Fps { get { return current != null ? current.fps : 0f; } }
	/// Frames of clip time played, before wrapping.
	float RawFrames { get { return playing ? baseFrames + (Time.time - baseAt) * Fps : baseFrames; } }
	void Rebase(float frames) { baseFrames = frames; baseAt = Time.time; }

	/// A clip that plays once ends on its last frame.
	void Settle()
	{
		bool once = current != null && (current.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once || current.wrapMode == tk2dSpriteAnimationClip.WrapMode.Single);
		if (playing && once && RawFrames >= current.frames.Length) { playing = false; baseFrames = Mathf.Max(0, current.frames.Length - 1); }
	}

	public bool Playing { get { Settle(); return playing; } }
	public float ClipTimeSeconds { get { Settle(); float fps = Fps; return fps > 0f ? RawFrames / fps : 0f; } }

	/// Plays the current clip, or the default one, from its start (a clip already playing goes on).
	public void Play() { Play(current ?? DefaultClip); }
	public void Play(tk2dSpriteAnimationClip clip)
	{
		if (clip == null || current == clip && Playing) return;
		current = clip;
		playing = true;
		Rebase(0f);
		ShowFrame(0);
	}
	public void Stop() { Settle(); baseFrames = RawFrames; playing = false; }
	public void StopAndResetFrame() { Stop(); Rebase(0f); ShowFrame(0); }

	/// Shows that frame of the current (or default) clip, keeping playing from it.
	public void SetFrame(int currFrame)
	{
		if (current == null) current = DefaultClip;
		if (current == null || current.frames.Length == 0) return;
		currFrame = Mathf.Clamp(currFrame, 0, current.frames.Length - 1);
		Rebase(currFrame);
		ShowFrame(currFrame);
	}

	void ShowFrame(int frame)
	{
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite == null || current == null || current.frames.Length == 0) return;
		tk2dSpriteAnimationFrame f = current.frames[frame];
		if (f != null) sprite.SetSprite(f.spriteCollection ?? sprite.Collection, f.spriteId);
	}
}
