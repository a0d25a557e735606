/*
 * Builds and parses a compact "hash::name" identity string for a player. GenerateForThisDevice
 * fills the name and a hash derived from a per-device random id kept in PlayerPrefs. The data
 * property writes the pair, and Decode reads it back into the same two properties.
 */
using UnityEngine;
using System;

public class NameIdSerializer
{
    private string _playerName;

    public NameIdSerializer()
    {
    }

    public int deviceIdHash { get; private set; }
    public bool opponentHasPremium { get; private set; }

    private int GetThisDeviceIdHash()
    {
        return ("taekwondo" + thisDeviceId).GetHashCode();
    }

    private static int thisDeviceId
    {
        get {
            // The id is created once: the first read finds 0, draws a random int and stores it, so
            // later reads return that stored value.
            int id = PlayerPrefs.GetInt("deviceId", 0);
            if (id == 0)
            {
                id = UnityEngine.Random.Range(Int32.MinValue, Int32.MaxValue);
                PlayerPrefs.SetInt("deviceId", id);
            }
            return id;
        }
    }

    public string playerName
    {
        get { return _playerName ?? "Unset"; }
        set { _playerName = value; }
    }

	public string data
	{
		get {
			return deviceIdHash + "::" + playerName;
		}
	}
    
    public void GenerateForThisDevice(string playerName)
    {
        this.playerName = playerName;
		deviceIdHash = GetThisDeviceIdHash();
    }

    public bool Decode(string encodedData)
    {
		// Example: "12345::Ana" gives hash 12345 and name "Ana". A non-numeric prefix such as
		// "abc::Ana" has its prefix string hashed instead. A bare "42" gives hash 42 and name
		// "Unknown".
		int separatorIndex = encodedData.IndexOf("::");
        if (separatorIndex > 0)
        {
            int integerResult = 0;
            playerName = encodedData.Substring(separatorIndex + 2);
            if (Int32.TryParse(encodedData.Substring(0, separatorIndex), out integerResult))
            {
                deviceIdHash = integerResult;
                return true;
            }
            else
            {
                deviceIdHash = encodedData.Substring(0, separatorIndex).GetHashCode();
                return true;
            }
        }
        else
        {
            playerName = "Unknown";
            int integerResult = 0;
            if (Int32.TryParse(encodedData, out integerResult))
            {
                deviceIdHash = integerResult;
                return true;
            }
        }

        return false;
    }
}
