/*
 * Shows the player and opponent avatars behind the pre-match screen and plays the sequences that
 * bring each one in. avatars[0] is the player, avatars[1] a human opponent and avatars[2] an AI
 * opponent; all three are disabled at validation and whenever the view is disabled.
 */
using System;
using UnityEngine;
using CalmefenSequences;

public class ViewPreGameBackground : View
{
	CalmefenSequencePlayer bringInPlayer;
	CalmefenSequencePlayer bringInOpponent;
	
	AvatarController[] avatars;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		avatars = new AvatarController[3];
		avatars[0] = GetElement<TkdAvatarNew>("*/AvatarMesh" + 0).GetOrAddComponent<AvatarController>();
		avatars[1] = GetElement<TkdAvatarNew>("*/AvatarMesh" + 1).GetOrAddComponent<AvatarController>();
		avatars[2] = GetElement<TkdAvatarNew>("*/AIMeshOpponent").GetOrAddComponent<AvatarController>();

		bringInPlayer = GetElement<CalmefenSequencePlayer>("# Sequences #/BringInPlayer");
		bringInOpponent = GetElement<CalmefenSequencePlayer>("# Sequences #/BringInOpponent");
		
		for (int i = 0; i < avatars.Length; i++) {
			avatars[i].Disable();
		}
	}

	void SetAvatarAndIdle(int index, int avatarId)
	{
		avatars[index].Setup(avatarId);
		// A random speed between 55 and 65, plus a random second argument to Play, keeps each
		// avatar's idle from matching the others.
		avatars[index].FramesPerSecond = UnityEngine.Random.Range(55f, 65f);
		avatars[index].Play("AvatarMale01@CharacterLoadingScreen01", UnityEngine.Random.Range(0f, 24f));
	}

	public void ShowPlayerAvatar(int avatarId) {
		SetAvatarAndIdle(0, avatarId);
		bringInPlayer.PlayFromStart(null);
	}
	public void ShowOpponentAvatar(int avatarId, bool isAI) {
		// An AI opponent uses slot 2 with the id as given; a human opponent uses slot 1 with the
		// id passed through GetBlueAvatarIdFromRedAvatarId.
		if (isAI)
			SetAvatarAndIdle(2, avatarId);
		else
			SetAvatarAndIdle(1, AvatarController.GetBlueAvatarIdFromRedAvatarId(avatarId));
		bringInOpponent.PlayFromStart(null);
	}

	protected override void OnViewEnabled ()
	{
	}
	
	protected override void OnViewDisabled ()
	{
		for (int i = 0; i < avatars.Length; i++) {
			avatars[i].Disable();
		}
	}
}
