/*
 * Serialized tint color, rim color and rim power, defaulting to white, gray and 3.
 */
using UnityEngine;

public class TkdTintSettings : MonoBehaviour
{
    public Color TintColor = Color.white;
    public Color RimColor = Color.gray;
    public float RimPower = 3.0f;
}
