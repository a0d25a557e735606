/*
 * Turns game events into analytics events, each sent through LogEvent under the fixed page name
 * with a category, an action and a label. Arena values collapse to country labels, so day and
 * night variants report the same label. Store sources are mapped to readable labels. Match starts
 * are routed by game mode to the multiplayer or singleplayer category, or to the tutorial event.
 */
using System.Collections.Generic;

public static class GoogleAnalyticsTkd
{
	private const string PAGE = "TKD";
	private const string TITLE = "TKD";
	private const string CATEGORY_GENERAL = "General";
	private const string CATEGORY_STORE = "Store";
	private const string CATEGORY_SINGLEPLAYER = "Singleplayer";
	private const string CATEGORY_MULTIPLAYER = "Multiplayer";
	
	private const string ACTION_BOOT = "Boot";
	private const string ACTION_BUY = "Buy";
	private const string ACTION_START = "Start";
	private const string ACTION_COMPLETE = "Complete";
	private const string ACTION_CHAMPION = "Champion";
	private const string ACTION_ELIMINATED = "Eliminated";
	private const string ACTION_ERROR = "Error";
	private const string ACTION_WIN = "Win";
	private const string ACTION_LOOSE = "Loose";
	
	private const string LABEL_TUTORIAL = "Tutorial";
	private const string LABEL_IRAN = "Iran";
	private const string LABEL_MEXICO = "Mexico";
	private const string LABEL_KOREA = "Korea";
	private const string LABEL_DOJANG = "Dojang";
	private const string LABEL_TOURNAMENT = "Tournament";
	private const string LABEL_FREE = "Free";
	private const string LABEL_PREMIUM = "Premium";
	private const string LABEL_LOBBY = "Lobby";
	private const string LABEL_CHARACTER = "Character";
	
	/// <summary>
	/// pValue is passed through as the event value; of the callers here, only MatchStats supplies a
	/// nonzero one.
	/// </summary>
	private static void LogEvent(string pCategory, string pAction, string pLabel, int pValue = 0) {
		Google.analytics.logEvent(PAGE, pCategory, pAction, pLabel, pValue);
	}

	/// <summary>
	/// Any arena not listed falls back to its enum name rather than a mapped label.
	/// </summary>
	private static string GetArenaName(Arena pArena) {
	
		switch(pArena) {
			case Arena.Dojang: return LABEL_DOJANG;
			case Arena.Iran: case Arena.Iran_Night: return LABEL_IRAN;			
			case Arena.Korea: case Arena.Korea_Night: return LABEL_KOREA;
			case Arena.Mexico: case Arena.Mexico_Night:return LABEL_MEXICO;
			default: return pArena.ToString();
		}		
	}	
	
	public static void Boot(bool pIsPayingUser) {
		LogEvent(CATEGORY_GENERAL, ACTION_BOOT, pIsPayingUser ? LABEL_PREMIUM : LABEL_FREE, 0); 
	}
	public static void Buy(string pLabel) {
		// Only the three lowercase source strings are translated, and any other label is sent
		// unchanged: "lobby" becomes "Lobby", while "Lobby" is sent as it is.
		switch(pLabel) {
			case "tournament":	pLabel = LABEL_TOURNAMENT; break;
			case "lobby":pLabel = LABEL_LOBBY; break;
			case "characterselect":pLabel = LABEL_CHARACTER; break;			
		}
		LogEvent(CATEGORY_STORE, ACTION_BUY, pLabel, 0);  
	}

	public static void TutorialStart() {	LogEvent(CATEGORY_SINGLEPLAYER, ACTION_START, LABEL_TUTORIAL, 0);  }
	public static void TutorialComplete() {	LogEvent(CATEGORY_SINGLEPLAYER, ACTION_COMPLETE, LABEL_TUTORIAL, 0); }

	public static void TournamentEliminated(Arena pArena) {	LogEvent(CATEGORY_SINGLEPLAYER, ACTION_ELIMINATED, GetArenaName(pArena), 0); }
	public static void TournamentChampion(Arena pArena) { LogEvent(CATEGORY_SINGLEPLAYER, ACTION_CHAMPION, GetArenaName(pArena), 0); }
	
	public static void MatchStart(Arena pArena, GameMode pMode) {
		// FirstBoot, and any mode without a case, logs nothing; Tutorial ignores the arena and
		// logs the tutorial start event.
		switch(pMode) {
			case GameMode.FirstBoot:
			break;
			case GameMode.Multi:
				LogEvent(CATEGORY_MULTIPLAYER, ACTION_START, GetArenaName(pArena), 0);
			break;
			case GameMode.Solo:
				LogEvent(CATEGORY_SINGLEPLAYER, ACTION_START, GetArenaName(pArena), 0);
			break;
			case GameMode.Tutorial:
				TutorialStart();
			break;
			
		}
	}
	
	public static void MatchStats(bool pIsMultiplayer, bool pWinner, string pAttack, int pAmount) {
		// The category follows the multiplayer flag and the action follows the winner flag; the
		// attack name becomes the label and pAmount the event value.
		LogEvent(pIsMultiplayer ?  CATEGORY_MULTIPLAYER : CATEGORY_SINGLEPLAYER, pWinner ? ACTION_WIN : ACTION_LOOSE,  pAttack, pAmount);
	}
	
	static Dictionary<string, int> ha;
	
	
	public static void Disconnected(string pState) {
		// Reported under General/Error, with the given state text as the label.
		LogEvent(CATEGORY_GENERAL, ACTION_ERROR,  pState, 0);
	}
}
