/// <summary>
/// The tournament tiers; the ids are those LocalPlayerStats keeps wins under (2 is Tanzania, others Korea).
/// </summary>
public enum TournamentType
{
	Beginner = 1,
	Advanced = 2
}
