/*
 * LockButton subclass that adds only a public integer TournamentId.
 */
using Hello;
using Hello.Validation;
using UnityEngine;
using RenvaTra.Modules.StoreModules;
using CalmefenSequences;

public class TournamentButton : LockButton
{
	public int TournamentId;
}
