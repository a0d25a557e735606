/*
 * Names the stages of a match slot, from empty to decided.
 */
using FENVIBEXCloudService;
using tkd;
using UnityEngine;

public enum MatchState
{
	Empty,
	WaitingOpponent,
	ReadyForFight,
	Winner
}
