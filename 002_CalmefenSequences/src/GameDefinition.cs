/*
 * Describes one match: both sides, the mode and the arena. SetVoices passes the player's voice
 * with index 0 and the opponent's with index 1.
 */
using UnityEngine;

public class GameDefinition  {
	public OpponentDefinition opponent;
	public OpponentDefinition player;
	public GameMode gameMode;
	public Arena arena;

	public void SetVoices () {
		
		AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_VOICE, 0, player.voice);
		AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_VOICE, 1, opponent.voice);		
	}
}
