/*
 * Statistics: PlayerStats counts kills, deaths, damage and healing, GameStats adds win and loss
 * counts, CharacterStats ties them to a character id, and MatchResult pairs team scores with
 * per-player stats.
 */
using System;

namespace FENVIBEXCloudService
{
	public class PlayerStats
	{
		public int Kills;
		public int Deaths;
		public long DamageDone;
		public long DamageReceived;
		public long HealingDone;
		public long HealingReceived;
	}

	public class GameStats
	{
		public int GamesWon;
		public int GamesLost;
		public int RoundsWon;
		public int RoundsLost;
		public PlayerStats PlayerStats;
	}

	public class CharacterStats
	{
		public Guid CharacterId;
		public GameStats Stats;
	}

	public class MatchResult
	{
		public int Team0Score;
		public int Team1Score;
		public PlayerStats[] PlayerStats;
	}
}
