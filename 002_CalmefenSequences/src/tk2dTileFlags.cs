/*
 * Tile flags for flipping and rotation, held as separate bits so they can be combined.
 */
using System;
using UnityEngine;

[Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 16777216,
	FlipY = 33554432,
	Rot90 = 67108864
}
