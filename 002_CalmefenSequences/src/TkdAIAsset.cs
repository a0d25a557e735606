using System.Text.Json;
using UnityEngine;

/// <summary>
/// An AI opponent's brain settings, found under Resources/ai_player by the name of a difficulty.
/// </summary>
public class TkdAIAsset : ScriptableObject
{
    public TextAsset data;

    public tkd_ai_brain.BrainConfig Config
    {
        get { return JsonSerializer.Deserialize<tkd_ai_brain.BrainConfig>(data.text, TkdAnimUtils.JsonOptions); }
    }
}
