/*
 * Holds one arena's knockout bracket as a tree of TournamentMatch nodes rooted at the final,
 * tracking the player through winners marked isUser. CreateNewTournament builds the tree and seeds
 * the leaves; after the player wins, SetMatchWonByUserAndSimulateRest records it and simulates the
 * rest of that round. State is saved to PlayerPrefs as JSON under a per-arena key that night
 * arenas share with their day arena, and Load rebuilds it against the opponent database plus the
 * player.
 */
using UnityEngine;
using JohJSON;
using Hello;

public class Tournament
{
	public Tournament(Arena arena)
	{
		this.arena = arena;
	}

	public Arena arena { get; private set; }
	public TournamentMatch tree { get; private set; }
	/// <summary>
	/// False with a warning when some branch lacks an opponent; otherwise true until the final has
	/// a winner.
	/// </summary>
	public bool isInProgress
	{
		get {
			if (!isValid) {
				Debug.LogWarning("Tournament not valid, is no longer in progress");
				return false;
			}

			if (tree != null && tree.State != TournamentMatch.MatchState.Winner) {
				return true; 
			}
			return false;
		}
	}

	public bool isWon
	{
		get {
			if (tree != null && tree.Winner != null && tree.Winner.isUser) {
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// The user is set as winner of their match, then every match at that depth is simulated;
	/// matches already decided are left as they are.
	/// </summary>
	public void SetMatchWonByUserAndSimulateRest()
	{
		TournamentMatch match = GetUserNextMatch(tree);
		if (match != null) {
			match.SetWinner( (match.PreMatchA.Winner.isUser) ? match.PreMatchA.Winner : match.PreMatchB.Winner );
			SimulateToDepth(tree, match.Depth);
		}
	}

	public OpponentDefinition GetNextMatchOpponent() 
	{
		TournamentMatch match = GetUserNextMatch(tree);

		if (match == null) {
			return null;
		}

		if (match.PreMatchA.Winner.isUser) {
			return match.PreMatchB.Winner;
		} else {
			return match.PreMatchA.Winner;
		}
	}
	public int GetNextMatchDepth()
	{
		TournamentMatch match = GetUserNextMatch(tree);

		if (match == null) {
			return -1;
		}
		return match.Depth;
	}

	/// <summary>
	/// With 8 players depths run from 0 (final) to 3 (seeds); winning a quarterfinal at depth 2
	/// simulates the other three quarterfinals.
	/// </summary>
	private void SimulateToDepth(TournamentMatch tree, int depth)
	{
		if (tree == null) {
			return;
		}

		if (tree.Depth < depth) {
			SimulateToDepth(tree.PreMatchA, depth);	
			SimulateToDepth(tree.PreMatchB, depth);		
		} 
		else {
			tree.Simulate();
		}
	}

	/// <summary>
	/// Searches top-down for the first match in which the user won one of the decided pre-matches;
	/// null when there is none.
	/// </summary>
	private TournamentMatch GetUserNextMatch(TournamentMatch tree)
	{
		if ( tree == null || tree.PreMatchA == null || tree.PreMatchB == null ) {
			return null;
		}

		if (tree.PreMatchA.State == TournamentMatch.MatchState.Winner && tree.PreMatchA.Winner.isUser) {
			return tree;
		}

		if (tree.PreMatchB.State == TournamentMatch.MatchState.Winner && tree.PreMatchB.Winner.isUser) {
			return tree;
		}

		TournamentMatch match = GetUserNextMatch(tree.PreMatchA);

		if (match != null) {
			return match;
		}

		match = GetUserNextMatch(tree.PreMatchB);

		if (match != null) {
			return match;
		}
		return null;
	}

	public void CreateNewTournament(OpponentDefinition[] opponents)
	{
		// The bit test alone would accept 0, hence the length check; 6 fails because 6 & 5 is 4.
		if ( opponents.Length == 0 || !isPowerOfTwo(opponents.Length) ) {
			Debug.LogError(string.Format("invalid number of opponents: {0}, needs to be power of 2 and larger than 0", opponents.Length));
			return;
		}

		tree = CreateTournamentStage(opponents.Length);
		tree.SetWinnersToLeafNodes(opponents);
	}

	/// <summary>
	/// Slots double per level until they reach the opponent count: 4 opponents give a root, two
	/// depth-1 matches and four depth-2 leaves.
	/// </summary>
	private TournamentMatch CreateTournamentStage(int opponents, int slots = 1, int depth = 0)
	{
		TournamentMatch match = new TournamentMatch(depth);
		if (slots < opponents) {
			match.PreMatchA = CreateTournamentStage(opponents, slots * 2, depth+1);
			match.PreMatchB = CreateTournamentStage(opponents, slots * 2, depth+1);
		}
		return match;
	}

	private bool isPowerOfTwo(int x)
	{
		return ((x & (x - 1)) == 0);
	}





	#region save data

	public string arenaName
	{
		get {
			return arena.ToString();
		}
	}

	private static int GetArenaSaveKey(Arena arena)
	{
		int arenaKey = (int)arena;

		switch (arena) {
			case Arena.Iran_Night:
				arenaKey = (int)Arena.Iran;
				break;
			case Arena.Mexico_Night:
				arenaKey = (int)Arena.Mexico;
				break;
			case Arena.Korea_Night:
				arenaKey = (int)Arena.Korea;
				break;
		}
		return arenaKey;
	}
	#endregion

	private bool isValid
	{
		get {
			if (tree == null) {
				return false;
			}
			return tree.isValid;
		}
	}

	#region serializer

	/// <summary>
	/// The arena is stored as its save key, so a night arena reads back as its day arena.
	/// </summary>
	public string Serialize() 
	{
		JSONNode json = new JSONNode();

		json["arena"].asInt = GetArenaSaveKey(arena);

		if (tree != null) {
			json["tree"] = tree.Serialize();
		}
		return json.ToString();
	} 

	/// <summary>
	/// Empty input, including a missing PlayerPrefs key, gives null; a stored tree is rebuilt
	/// against the given opponents by id.
	/// </summary>
	public static Tournament Deserialize(string jsonString, OpponentDefinition[] opponents)
	{
		if (string.IsNullOrEmpty(jsonString)) {
			return null; 
		}

		JSONNode json = JSONNode.CreateFromString(jsonString);

		if (json == null) {
			return null;
		}

		Arena arena = (Arena)json["arena"].asInt;

		Tournament tournament = new Tournament(arena);

		if (json.PropertyExists("tree")) {
			tournament.tree = TournamentMatch.Deserialize(json["tree"], opponents);
		}
		return tournament;
	}
	#endregion

	#region save/load

	public void Save()
	{
		string jsonData = Serialize();
		PlayerPrefs.SetString("tournament-"+GetArenaSaveKey(arena), jsonData);
	}

	public static Tournament Load(Arena arena, OpponentDefinition userDefinition)
	{
		string jsonData = PlayerPrefs.GetString("tournament-" + GetArenaSaveKey(arena));
		Tournament tournament = Deserialize(jsonData, OpponentDatabase.Instance.GetAllOpponents().Append(userDefinition));

		if (tournament == null) {
			Debug.Log("No tournament data, create new!");
			tournament = new Tournament(arena);
		}
		// A night arena shares its day arena's save slot, so the requested arena is kept.
		tournament.arena = arena;
		return tournament;
	}
	#endregion
}
