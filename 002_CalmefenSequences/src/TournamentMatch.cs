/*
 * Node of the knockout bracket: leaves hold seeded opponents as Winner, and an inner match gets
 * its Winner from its two pre-matches, set directly or by Simulate. State, validity and the
 * winning side all derive from Winner and the children. Serialize and Deserialize turn the tree
 * into nested JSON that stores only winner ids, with depth rebuilt from nesting.
 */
using System;
using UnityEngine;
using JohJSON;
using Hello;

public class TournamentMatch
{
	public enum MatchState { Empty, WaitingOpponent, ReadyForFight, Winner }

	public TournamentMatch(int depth)
	{
		this.Depth = depth;
	}

	public OpponentDefinition Winner { get; private set; }
	public TournamentMatch PreMatchA { get; set; }
	public TournamentMatch PreMatchB { get; set; }
	public int Depth { get; set; }

	public void SetWinner(OpponentDefinition winner)
	{
		Winner = winner;
	}

	public bool isCurrentUserMatch
	{
		get {

			if (Winner != null) {
				return false;
			}

			if (PreMatchA == null || PreMatchB == null || PreMatchA.Winner == null || PreMatchB.Winner == null) {
				return false;
			}
				
			return (this.PreMatchA.Winner.isUser || this.PreMatchB.Winner.isUser);
		}
	}

	public bool isValid
	{
		get {
			return hasOpponentInEveryBranch(this);
		}
	}

	/// <summary>
	/// A leaf without a winner is Empty; an inner match is ReadyForFight only when both pre-matches
	/// have winners.
	/// </summary>
	public MatchState State
	{
		get {
			if (Winner != null) {
				return MatchState.Winner;
			}

			if (PreMatchA == null && PreMatchB == null) {
				return MatchState.Empty;
			} 

			if (PreMatchA != null && PreMatchB == null) {
				return MatchState.WaitingOpponent;
			}

			if (PreMatchA == null && PreMatchB != null) {
				return MatchState.WaitingOpponent;
			}

			if (PreMatchA.State == MatchState.Winner && PreMatchB.State == MatchState.Winner) {
				return MatchState.ReadyForFight;
			}
			return MatchState.WaitingOpponent;
		}
	}

	public bool isWinnerA
	{
		get {
			if (State != MatchState.Winner) {
				return false;
			}

			if (PreMatchA == null) {
				return false;
			}

			if (PreMatchA.Winner == null) {
				return false;
			}

			return (PreMatchA.Winner.id == Winner.id);
		}
	}

	public bool isWinnerB
	{
		get {
			if (State != MatchState.Winner) {
				return false;
			}

			if (PreMatchB == null) {
				return false;
			}

			if (PreMatchB.Winner == null) {
				return false;
			}

			return (PreMatchB.Winner.id == Winner.id);
		}
	}

	/// <summary>
	/// Resolves the subtree bottom-up; decided matches and leaves are left alone.
	/// </summary>
	public void Simulate()
	{
		if ( State == MatchState.Winner) {
			return;
		}

		if (PreMatchA != null && PreMatchB != null) {

			PreMatchA.Simulate();
			PreMatchB.Simulate();

			// Each side scores its difficulty plus a uniform offset within plus or minus its
			// random change, and a tie goes to B: difficulty 5 with change 1 against 3 with change
			// 1 lets B win only on an exact tie at 4.
			float winRatioA = PreMatchA.Winner.difficulty + UnityEngine.Random.Range(-PreMatchA.Winner.difficultyRandomChange, PreMatchA.Winner.difficultyRandomChange);
			float winRatioB = PreMatchB.Winner.difficulty + UnityEngine.Random.Range(-PreMatchB.Winner.difficultyRandomChange, PreMatchB.Winner.difficultyRandomChange);

			if (winRatioA > winRatioB) {
				this.Winner = PreMatchA.Winner;
			} else {
				this.Winner = PreMatchB.Winner;
			}
		}
	}

	/// <summary>
	/// A decided node counts whatever its children are; an undecided one needs both children to
	/// count.
	/// </summary>
	private bool hasOpponentInEveryBranch(TournamentMatch branch)
	{
		if (branch.Winner != null) {
			return true;
		}

		if (branch.PreMatchA != null && hasOpponentInEveryBranch(branch.PreMatchA) && branch.PreMatchB != null && hasOpponentInEveryBranch(branch.PreMatchB)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Leaves are numbered left to right by doubling: the children of index i get 2i and 2i+1, so
	/// with 4 seeds the leaves take opponents 0, 1, 2, 3 in order.
	/// </summary>
	public void SetWinnersToLeafNodes(OpponentDefinition[] opponents, int index = 0)
	{
		if (PreMatchA != null && PreMatchB != null) {
			PreMatchA.SetWinnersToLeafNodes(opponents, index*2);
			PreMatchB.SetWinnersToLeafNodes(opponents, index*2 + 1);
		} 
		else {
			Winner = opponents[index];
		}
	}

	#region serialize

	public JSONNode Serialize()
	{
		JSONNode json = new JSONNode();

		json["winner"].asText = Winner == null ? null : Winner.id;
		json["a"] = PreMatchA != null ? PreMatchA.Serialize() : JSONNode.empty;
		json["b"] = PreMatchB != null ? PreMatchB.Serialize() : JSONNode.empty;

		return json;
	}

	/// <summary>
	/// A node with no data gives null, and an unknown winner id is logged and leaves Winner null.
	/// Pre-matches are read only when both a and b are present.
	/// </summary>
	public static TournamentMatch Deserialize(JSONNode node, OpponentDefinition[] opponents, int depth = 0)
	{
		if (node == null || node.data == null) {
			return null;
		}

		TournamentMatch match = new TournamentMatch(depth);

		string winnerId = node["winner"].asText;

		if (!string.IsNullOrEmpty(winnerId)) {

			match.Winner = opponents.Find(x => x.id == winnerId);

			if (match.Winner == null) {
				Debug.LogWarning("Can't find opponent: " + winnerId + " this tournament will be reset.");

				string opponentIds = string.Empty;

				foreach (OpponentDefinition opponent in opponents)
				{
					opponentIds += opponent.id + " ";
				}

				Debug.Log(opponentIds);
			}
		}

		if (node.PropertyExists("a") && node.PropertyExists("b")) {
			match.PreMatchA = Deserialize(node["a"], opponents, depth + 1);
			match.PreMatchB = Deserialize(node["b"], opponents, depth + 1);
		}
		return match;
	}
	#endregion
}
