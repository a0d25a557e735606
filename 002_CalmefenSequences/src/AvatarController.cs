/*
 * Drives a keyframed avatar by hand: Play loads a named animation and loops it, while
 * PlaySequenceOnce steps through a list of animations once and then holds the last frame. Each
 * Update advances a fractional frame counter by FramesPerSecond and applies the whole frame number
 * to the avatar. Awake fetches the avatar component and the repository, so Setup and Play depend
 * on it having run.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvatarController : MonoBehaviour
{
	public float FramesPerSecond;

	public int AvatarId { get; private set; }

	/// <summary>
	/// Ids come in blocks of eight: four red, then their four blue partners. Index 5 gives (1*8)+1
	/// = 9, and its blue id is 13.
	/// </summary>
	public static int GetRedAvatarIdFromIndex(int i) {
		return ((i / 4) * 2 * 4) + (i % 4);
	}
	
	public static int GetBlueAvatarIdFromRedAvatarId(int avatarId) {
		return avatarId + 4;
	}

	public static int GetBlueAvatarIdFromIndex(int i) {
		return GetRedAvatarIdFromIndex (i) + 4;
	}

	public string AnimationName {
		get { return anim != null ? anim.name : string.Empty; }
	}

	void Awake()
	{
		avatar = GetComponent<TkdAvatarNew>();
		repo = new TkdUnityRepository();
	}
	
	void OnDestroy()
	{
		Destroy(avatar);
	}
	
	public void Setup(int avatarId)
	{
		AvatarId = avatarId;
		if (avatar == null) {
			Debug.Log ("Avatar is null");
			return;
		}
		avatar.LoadAvatar(AvatarId);
	}

	public AvatarController Play(string animationName, float startFrame = 0)
	{
		this.enabled = true;
		anim = repo.LoadAnim(animationName);
		
		// Wraps the requested start into the clip; for example, 45 on a 30-frame clip starts at
		// 15.
		startFrame = startFrame % anim.frames.Length;
		frame = startFrame;
		
		this.sequence = null;

		TkdAnimUtils.Apply(avatar, anim, (int) frame);

		return this;
	}

	public AvatarController PlaySequenceOnce(params string[] animationNames)
	{
		this.enabled = true;
		this.sequence = new List<string>(animationNames);
		this.frame = 0;
		this.animationIndex = -1;
		PlayNextInSequence();

		return this;
	}

	public System.Action SequenceCompleted;
	
	bool isPlayingSequence
	{
		get {
		    return sequence != null;
	    }
    }

	bool PlayNextInSequence()
	{
		animationIndex++;

		// Past the end, the completion callback fires once and is then cleared, so later calls
		// return false without firing it again.
		if (animationIndex > sequence.Count - 1) {
            if (SequenceCompleted != null) {
                SequenceCompleted();
                SequenceCompleted = null;
            }

			return false;
		}
		string animationName = sequence[animationIndex];
		anim = repo.LoadAnim(animationName);
		return true;
	}

	void Update()
	{
		frame += Time.deltaTime * FramesPerSecond;

		if (avatar != null && anim != null) {
			if (frame >= anim.frames.Length) {
				if (isPlayingSequence) {
					int frameCount = anim.frames.Length;

					if (PlayNextInSequence()) {
						// The overshoot carries into the next clip, wrapped by the previous clip's
						// length: at 30 frames, a frame of 31 becomes 1.
						frame = Mathf.Repeat(frame, frameCount);
					} else {
						// The sequence is finished, so it holds the final frame.
						frame = anim.frames.Length - 1;
					}
				} else {
					frame = Mathf.Repeat(frame, anim.frames.Length);	
				}
			}

			TkdAnimUtils.Apply(avatar, anim, (int)frame);
		}
	}	

	public void Disable()
	{
		if(avatar != null){
			avatar.UnloadAvatar(AvatarId);
		}
	}
	
	TkdAvatarNew avatar;
	TkdUnityRepository repo;
	
	tkd.Anim anim;
	List<string> sequence;
	
	float frame;
	int animationIndex;
}
