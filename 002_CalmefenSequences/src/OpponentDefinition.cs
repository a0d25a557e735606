/*
 * Describes one fighter as a ScriptableObject: display data, AI difficulty settings, avatar and
 * voice. The player is represented by an instance with isUser set.
 */
using UnityEngine;

public class OpponentDefinition : ScriptableObject 
{
	public string firstName;
	public float difficulty;
	public TextAsset specificAiBehavior;
	public float difficultyRandomChange;
	public int avatar;
	public string country;
	public string flavour;
	public string[] idles;
	public enum Voice
	{
		Female1,
		Female2,
		Female3,
		Male1,
		Male2,
	}
	public Voice voice;
	public bool isInDojan;
	public bool isUser;
	public int rank;

    /// <summary>
    /// Indexed by avatar id. Ids 0 to 15 have a voice, and GetPlayerVoiceFromAvatarID falls back to
    /// Female1 with a warning for larger ids.
    /// </summary>
    private static Voice[] idToVoice = new Voice[]
    {
        Voice.Female1,
        Voice.Male1,
        Voice.Female2,
        Voice.Male2,
        Voice.Female1,
        Voice.Male1,
        Voice.Female2,
        Voice.Male2,
        Voice.Female3,
        Voice.Male2,
        Voice.Female2,
        Voice.Male1,
        Voice.Female2,
        Voice.Male2,
        Voice.Female1,
        Voice.Male2,
    };

    public static Voice GetPlayerVoiceFromAvatarID(int id)
    {
        if (id >= idToVoice.Length)
        {
            Debug.LogWarning("Warning, no voice for player avatar id " + id);
            return Voice.Female1;
        }

        return idToVoice[id];
    }

    public string id
    {
        // Every user entry gets the id "user", so user entries collide in the database's duplicate
        // check.
        get { return isUser ? "user" : firstName; }
    }
}
