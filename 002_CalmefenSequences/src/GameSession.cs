/// <summary>
/// Holds running counts of matches won and lost, with no logic.
/// </summary>
public class GameSession
{
	public int MatchesWon;
	public int MatchesLost;
}
