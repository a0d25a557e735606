/*
 * Holds each arena's opponent definitions in a ScriptableObject asset and hands them out for
 * matches. GetOpponentsInArena maps an arena, night variants included, to one array, which the
 * random pickers and GetAllOpponents draw on. isValid checks each array for duplicate ids and runs
 * on asset validation. The shared instance is loaded lazily from Resources.
 */
using Hello;
using System.Collections.Generic;
using UnityEngine;
using Hello.Validation;

public class OpponentDatabase : ValidatableScriptableObject
{
	public OpponentDifficulty difficultySetting;
    public OpponentDefinition[] Opponents;
    public OpponentDefinition[] OpponentsIran;
    public OpponentDefinition[] OpponentsMexico;
    public OpponentDefinition[] OpponentsKorea;
    public OpponentDefinition[] OpponentsUSA;
    public OpponentDefinition[] OpponentsTanzania;
    public OpponentDefinition[] OpponentsShanghai;
    public OpponentDefinition[] OpponentsRio;

    private OpponentDefinition[] AllOpponents;

	/// <summary>
	/// The findings reach the Unity console through the log calls inside isValid.
	/// </summary>
	public override void OnValidateObject (ValidationResultHandler pResultHandler)
	{
		isValid();
	}

    /// <summary>
    /// Merges the arena arrays through a HashSet, so an opponent listed in several arenas appears
    /// once. Dojang falls to the default case and yields Opponents. The order follows set
    /// enumeration, and AllOpponents is rebuilt on each call.
    /// </summary>
    public OpponentDefinition[] GetAllOpponents()
    {
        HashSet<OpponentDefinition> opponents = new HashSet<OpponentDefinition>();
		opponents.UnionWith(GetOpponentsInArena(Arena.Dojang));
        opponents.UnionWith(GetOpponentsInArena(Arena.Iran));
        opponents.UnionWith(GetOpponentsInArena(Arena.Korea));
        opponents.UnionWith(GetOpponentsInArena(Arena.Mexico_Night));
        opponents.UnionWith(GetOpponentsInArena(Arena.USA));
        opponents.UnionWith(GetOpponentsInArena(Arena.Tanzania));
        opponents.UnionWith(GetOpponentsInArena(Arena.Shanghai_Night));
        opponents.UnionWith(GetOpponentsInArena(Arena.Rio));

        AllOpponents = new OpponentDefinition[opponents.Count];
        opponents.CopyTo(AllOpponents);
        return AllOpponents;
    }

	public bool isValid()
	{
        // &= does not short-circuit, so every array is checked and all problems are logged in one
        // pass, even after an earlier failure.
        bool valid = ValidateOpponentArray(Opponents);
        valid &= ValidateOpponentArray(OpponentsIran);
        valid &= ValidateOpponentArray(OpponentsMexico);
        valid &= ValidateOpponentArray(OpponentsKorea);
        valid &= ValidateOpponentArray(OpponentsUSA);
        valid &= ValidateOpponentArray(OpponentsShanghai);
        valid &= ValidateOpponentArray(OpponentsTanzania);
        valid &= ValidateOpponentArray(OpponentsRio);
        return valid;
	}

    private bool ValidateOpponentArray(OpponentDefinition[] opponents)
    {
        if (opponents == null)
        {
            Debug.LogError("No opponents", this);
            return false;
        }

        HashSet<string> validIds = new HashSet<string>();
        bool valid = true;
        // Null slots are skipped. Ids compare as strings, so two user entries, both with id
        // "user", also count as duplicates.
        foreach (var opponent in opponents)
        {
            if (opponent == null)
            {
                continue;
            }

            if (validIds.Contains(opponent.id))
            {
                Debug.LogError("Duplicate opponents with id: " + opponent.id, this);
                valid = false;
            }
            validIds.Add(opponent.id);

            if (opponent.isUser)
            {
                Debug.LogError("There is a user in " + opponents, this);
            }
        }

        return valid;
    }

    /// <summary>
    /// Day and night variants share one array. Arenas without a case, such as Dojang, use the
    /// general Opponents list.
    /// </summary>
    private OpponentDefinition[] GetOpponentsInArena(Arena arena)
    {
        switch (arena)
        {
            case Arena.Iran: case Arena.Iran_Night:
                return OpponentsIran;
            case Arena.Mexico: case Arena.Mexico_Night:
                    return OpponentsMexico;
            case Arena.Korea: case Arena.Korea_Night:
                    return OpponentsKorea;
            case Arena.Shanghai_Night:
                return OpponentsShanghai;
            case Arena.USA:
                return OpponentsUSA;
            case Arena.Tanzania:
                return OpponentsTanzania;
            case Arena.Rio:
                return OpponentsRio;
            default:
                return Opponents;
        }
    }

    /// <summary>
    /// Slot 0 is always the given user, and the other slots are drawn without replacement from a
    /// copy, so the asset array is untouched. For example, count 4 needs at least 4 definitions and
    /// fills slots 1 to 3.
    /// </summary>
    public OpponentDefinition[] GetRandomAndUser(Arena arena, int count, OpponentDefinition user)
    {
        OpponentDefinition[] availableOpponents = GetOpponentsInArena(arena);
        if (availableOpponents.Length < count)
        {
            Debug.LogError("Not enough opponents: " + availableOpponents.Length + " / " + count + " - " + arena.ToString());
            return null;
        }

        OpponentDefinition[] result = new OpponentDefinition[count];
        List<OpponentDefinition> tempOpponents = new List<OpponentDefinition>(availableOpponents);
        result[0] = user;

        for (int i = 1; i < count; i++)
        {
            OpponentDefinition selected = tempOpponents.Random();
            tempOpponents.Remove(selected);
            result[i] = selected;
        }

        return result;
    }

	/// <summary>
	/// Returns null with an error when the arena's list is empty.
	/// </summary>
	public OpponentDefinition GetRandomNonUser(Arena arena)
	{
		OpponentDefinition[] availableOpponents = GetOpponentsInArena(arena);
		if (availableOpponents.Length < 1)
		{
			Debug.LogError("Not enough opponents");
			return null;
		}

		return availableOpponents.Random();
	}

	public static OpponentDatabase _instance;

	public static OpponentDatabase Instance
	{
		get {
			// Loaded on first access from the Resources asset named OpponentDatabase. If none is
			// found, the field stays null and the load is retried next time.
			if (_instance == null)
			{
				_instance = Resources.Load("OpponentDatabase", typeof(OpponentDatabase)) as OpponentDatabase;
			}
			return _instance;
		}
	}
}
