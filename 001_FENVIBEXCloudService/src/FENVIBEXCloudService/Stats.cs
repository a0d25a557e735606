using System;

namespace FENVIBEXCloudService
{
	public class PlayerStats { public int Kills, Deaths; public long DamageDone, DamageReceived, HealingDone, HealingReceived; }
	public class GameStats { public int GamesWon, GamesLost, RoundsWon, RoundsLost; public PlayerStats PlayerStats; }
	public class CharacterStats { public Guid CharacterId; public GameStats Stats; }
	public class MatchResult { public int Team0Score, Team1Score; public PlayerStats[] PlayerStats; }
}
