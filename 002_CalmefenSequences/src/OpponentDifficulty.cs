/*
 * Maps a difficulty level to the name of one of five AI behaviour assets.
 */
using UnityEngine;

public class OpponentDifficulty : ScriptableObject 
{
	public TextAsset passive;
	public TextAsset easy;
	public TextAsset medium;
	public TextAsset hard;
	public TextAsset extreme;

	public string GetDifficultyName(int value)
	{
		// Levels 1 to 5 map to passive through extreme. Values below 1 clamp to easy, and values
		// above 5 clamp to extreme.
		if (value < 1)
		{
			return easy.name;
		}
		
		if (value > 5)
		{
			return extreme.name;
		}

		switch (value)
		{
			case 1:
				return passive.name;
			case 2:
				return easy.name;
			case 3:
				return medium.name;
			case 4:
				return hard.name;
			case 5:
				return extreme.name;
			default:
				return medium.name;
		}
	}
}
