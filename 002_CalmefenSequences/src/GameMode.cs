/*
 * Names the ways a game session can be started.
 */
using UnityEngine;

public enum GameMode
{
	Multi,
	Solo,
	Tutorial,
	FirstBoot
}
