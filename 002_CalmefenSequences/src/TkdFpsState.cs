/*
 * Frame rate settings, from low up to maximum.
 */
using tkd;
using UnityEngine;

public enum TkdFpsState
{
	Low,
	Medium,
	High,
	Max
}
