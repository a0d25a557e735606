using System.Collections.Generic;
using System.Text;
using UnityEngine;
using JohJSON;

public class LocalPlayerStats
{
	private const string saveKey = "PlayerInfo";
	
	public string name = "Player";
	public string networkToken;
	public int avatar;
	public int rank;
	
	public int wonMultiPlayer;
	public int lostMultiPlayer;
	
	public int wonSinglePlayer;
	public int lostSinglePlayer;

	public int disconnectedLobby;
	public int disconnectedScoreBoard;
	public int disconnectedMultiPlayer;
	
	public bool hasSeenWelcomeDialog;
	public bool hasPlayedTutorial;
	public bool hasCompletedTutorial;
	public bool hasPlayerFirstBoot;
	public bool hasSeenLobbyGuide;
	public bool isPayingUser;
	
	bool wonKorea;
	public bool wonTanzania;

	private bool hasPlayedWonKorea;
	private bool hasPlayedWonTanzania;

	public bool hasReceivedKeys;
	public bool hasReceivedTutorialKeys;
	public bool hasSeenMultiplayerGuide;
	public bool hasTurnedOffMusic;
	public bool hasTurnedOffSoundEffects;
	public bool hasTurnedOffRecording;
	public string serviceClientMode;
	public string viewSelectRegion;

	bool unlockedArenaMexico;
	bool unlockedArenaKorea;
	bool unlockedArenaTanzania;
	bool unlockedArenaShanghai;
	bool unlockedArenaRio;

	Dictionary<int, int> opponentMatches = new Dictionary<int, int>();

	public int keys
	{
		get {
			#if TKD_QA
			return 999999;
			#else
			return pg;
			#endif
		}
		private set {
			pg = value;
		}
	}

	public string GetStatsString()
	{
		var sb = new StringBuilder();

		float matches = wonSinglePlayer + lostSinglePlayer;
		sb.Append("Solo " + wonSinglePlayer + "/" + matches);
		if (matches > 0)
		{
			sb.Append(" (" + ((float) wonSinglePlayer/matches*100).ToString(".0")+"%)");
		}

		matches = wonMultiPlayer + lostMultiPlayer;
		sb.Append("\nMulti " + wonMultiPlayer + "/" + matches);
		if (matches > 0)
		{
			sb.Append(" (" + ((float) wonMultiPlayer/matches*100).ToString(".0")+"%)");	
		}

		sb.Append("\nRegion " + viewSelectRegion);

		return sb.ToString();
	}

	private int pg;

	public bool GetHasPlayedWonTournament(int tournamentId)
	{
		switch (tournamentId)
		{
			case 2:
				return hasPlayedWonTanzania;
			default:
				return hasPlayedWonKorea;
		}
	}

	public void SetHasPlayedWonTournament(int tournamentId, bool value)
	{
		switch (tournamentId)
		{
			case 2:
				hasPlayedWonTanzania = value;
				break;
			default:
				hasPlayedWonKorea = value;
				break;
		}
	}

	public bool GetWonTournament(int tournamentId)
	{
		switch (tournamentId)
		{
			case 2:
				return wonTanzania;
			default:
				return wonKorea;
		}
	}

	public void SetWonTournament(int tournamentId, bool value)
	{
		switch (tournamentId)
		{
			case 2:
				wonTanzania = value;
				break;
			default:
				wonKorea = value;
				break;
		}
	}
	
	public bool GetIsArenaUnlocked(Arena arena)
	{
		return true; 
	}

	public void Unlock(Arena arena, bool isUnlocked)
	{
		switch (arena)
		{
			case Arena.Korea:
				unlockedArenaKorea = isUnlocked;
				break;
				
			case Arena.Mexico:
				unlockedArenaMexico = isUnlocked;
				break;
				
			case Arena.Shanghai_Night:
				unlockedArenaShanghai = isUnlocked;
				break;
				
			case Arena.Tanzania:
				unlockedArenaTanzania = isUnlocked;
				break;
				
			case Arena.Rio:
				unlockedArenaRio = isUnlocked;
				break;	
		}
	}

	public bool isAllowedToJoin(NameIdSerializer opponentId, ApplicationSession session)
	{
		if (session.hasPremium || (opponentId != null && opponentId.opponentHasPremium))
		{
			return true;
		}
		return false;
	}

	public void increasePlayedMatchesWithOpponent(NameIdSerializer opponentId)
	{
		if (!opponentMatches.ContainsKey(opponentId.deviceIdHash))
		{
			opponentMatches.Add(opponentId.deviceIdHash, 0);
		}

		opponentMatches[opponentId.deviceIdHash]++;
	}
	
	private JSONNode Serialize()
	{
		JSONNode node = new JSONNode();
		node["name"].asText = name;
		node["networkToken"].asText = networkToken;
		node["avatar"].asInt = avatar;
		node["korea"].asBool = unlockedArenaKorea;
		node["mexico"].asBool = unlockedArenaMexico;
		node["tanzania"].asBool = unlockedArenaTanzania;
		node["shanghai"].asBool = unlockedArenaShanghai;
		node["rio"].asBool = unlockedArenaRio;
		node["wonKorea"].asBool = wonKorea;
		node["wonTanzania"].asBool = wonTanzania;
		node["isPayingUser"].asBool = isPayingUser;
		node["wonMultiPlayer"].asInt = wonMultiPlayer;
		node["lostMultiPlayer"].asInt = lostMultiPlayer;
		node["wonSinglePlayer"].asInt = wonSinglePlayer;
		node["lostSinglePlayer"].asInt = lostSinglePlayer;
		node["disconnectedLobby"].asInt = disconnectedLobby;
		node["disconnectedScoreBoard"].asInt = disconnectedScoreBoard;
		node["disconnectedMultiPlayer"].asInt = disconnectedMultiPlayer;
		node["hasPlayedTutorial"].asBool = hasPlayedTutorial;
		node["hasSeenWelcomeDialog"].asBool = hasSeenWelcomeDialog;
		node["hasCompletedTutorial"].asBool = hasCompletedTutorial;
		node["hasPlayerFirstBoot_2"].asBool = hasPlayerFirstBoot;
		node["hasSeenMultiplayerGuide"].asBool = hasSeenMultiplayerGuide;
		node["hasSeenLobbyGuide"].asBool = hasSeenLobbyGuide;
		node["hasPlayedWonKorea"].asBool = hasPlayedWonKorea;
		node["hasPlayedWonTanzania"].asBool = hasPlayedWonTanzania;
		node["hasTurnedOffMusic"].asBool = hasTurnedOffMusic;
		node["hasTurnedOffSoundEffects"].asBool = hasTurnedOffSoundEffects;
		node["hasTurnedOffRecording"].asBool = hasTurnedOffRecording;
		node["keys"].asInt = keys;
		node["hasReceivedKeys"].asBool = hasReceivedKeys;
		node["hasReceivedTutorialKeys"].asBool = hasReceivedTutorialKeys;
		node["rank"].asInt = rank;
		node["serviceClientMode"].asText = serviceClientMode;
		node["viewSelectRegion"].asText = viewSelectRegion;

		JSONNode dictNode = new JSONNode();
		foreach (var pair in opponentMatches)
		{
			dictNode[pair.Key.ToString()].asInt = pair.Value;
		};
		node["opponents"] = dictNode;

		return node;
	}

	private static LocalPlayerStats Deserialize(JSONNode node)
	{
		var stats = new LocalPlayerStats();
		stats.name = node["name"].asText;
		stats.networkToken = node["networkToken"].asText;
		stats.avatar = node["avatar"].asInt;
		stats.unlockedArenaKorea = node["korea"].asBool;
		stats.unlockedArenaMexico = node["mexico"].asBool;
		stats.unlockedArenaTanzania = node["tanzania"].asBool;
		stats.unlockedArenaShanghai = node["shanghai"].asBool;
		stats.unlockedArenaRio = node["rio"].asBool;
		stats.wonKorea = node["wonKorea"].asBool;
		stats.wonTanzania = node["wonTanzania"].asBool;
		stats.isPayingUser = node["isPayingUser"].asBool;
		stats.wonSinglePlayer = node["wonSinglePlayer"].asInt;
		stats.lostSinglePlayer = node["lostSinglePlayer"].asInt;
		stats.wonMultiPlayer = node["wonMultiPlayer"].asInt;
		stats.lostMultiPlayer = node["lostMultiPlayer"].asInt;
		stats.disconnectedLobby = node["disconnectedLobby"].asInt;
		stats.disconnectedScoreBoard = node["disconnectedScoreBoard"].asInt;
		stats.disconnectedMultiPlayer = node["disconnectedMultiPlayer"].asInt;
		stats.hasPlayedTutorial = node["hasPlayedTutorial"].asBool;
		stats.hasSeenWelcomeDialog = node["hasSeenWelcomeDialog"].asBool;
		stats.hasCompletedTutorial = node["hasCompletedTutorial"].asBool;
		stats.hasPlayerFirstBoot = node["hasPlayerFirstBoot_2"].asBool;
		stats.hasSeenMultiplayerGuide = node["hasSeenMultiplayerGuide"].asBool;
		stats.hasSeenLobbyGuide = node["hasSeenLobbyGuide"].asBool;
		stats.hasPlayedWonKorea = node["hasPlayedWonKorea"].asBool;
		stats.hasPlayedWonTanzania = node["hasPlayedWonTanzania"].asBool;
		stats.hasTurnedOffMusic = node["hasTurnedOffMusic"].asBool;
		stats.hasTurnedOffSoundEffects = node["hasTurnedOffSoundEffects"].asBool;
		stats.hasTurnedOffRecording = node["hasTurnedOffRecording"].asBool;

		stats.keys = node["keys"].asInt;
		stats.hasReceivedKeys = node["hasReceivedKeys"].asBool;
		stats.hasReceivedTutorialKeys = node["hasReceivedTutorialKeys"].asBool;
		stats.rank = node["rank"].asInt;
		stats.serviceClientMode = node["serviceClientMode"].asText;
		stats.viewSelectRegion = node["viewSelectRegion"].asText;

		stats.opponentMatches = new Dictionary<int, int>();
		foreach (var pair in node["opponents"].dictionaryValues)
		{
			stats.opponentMatches.Add(int.Parse(pair.Key), pair.Value.asInt);
		}

		if(string.IsNullOrEmpty(stats.name))
		{
			stats.name = "Player";
		}

		return stats;
	}

    public int playedMultiPlayer
    {
        get {
			return wonMultiPlayer + lostMultiPlayer;
        }
    }

	public int playedSinglePlayer
	{
		get {
			return wonSinglePlayer + lostSinglePlayer;
		}
	}

	public bool isPreparedToUseKey { get; private set; }

	public bool PrepareUseKey()
	{
		if (keys > 0)
		{
			Debug.Log("PrepareUseKey");
			isPreparedToUseKey = true;
			return true;
		}

		return false;
	}

	public void IncreaseWithFirstBootGift(int giftSize)
	{
		if (!hasReceivedKeys)
		{
			hasReceivedKeys = true;
			keys += giftSize;
			Save();
		}
	}

	public void IncreaseKeysWithTutorialGift(int giftSize)
	{
		if (!hasReceivedTutorialKeys)
		{
			keys += giftSize;
			hasReceivedTutorialKeys = true;
			Save();
		}
	}

	public void IncreaseKeys(int amount)
	{
		keys = Mathf.Min(keys + amount, Mathf.Max(keys, ApplicationSetting.Instance.MaxKeys));
		Save();
	}
	
	public void UseKey()
	{
		Debug.Log("UseKey");
		if (keys > 0)
		{
			keys--;
			Save();
		}
		isPreparedToUseKey = false;
	}
	
	public void Save()
	{
		PlayerPrefs.SetString(saveKey, Serialize().ToString());
		PlayerPrefs.Save();
	}
	
	public static LocalPlayerStats Load()
	{
		var text = PlayerPrefs.GetString(saveKey);
		JSONNode node = JSONNode.CreateFromString(text);
		var stats = Deserialize(node);

		return stats;
	}

	private OpponentDefinition _cachedUser;

	public OpponentDefinition GetUserAvatarDefinition()
	{
		if (_cachedUser == null)
		{
			_cachedUser = ScriptableObject.CreateInstance<OpponentDefinition>();
			_cachedUser.isUser = true;
		}

		_cachedUser.avatar = avatar;
		_cachedUser.firstName = name;
		_cachedUser.rank = rank;
		_cachedUser.voice = OpponentDefinition.GetPlayerVoiceFromAvatarID(avatar);
		return _cachedUser;
	}
}
