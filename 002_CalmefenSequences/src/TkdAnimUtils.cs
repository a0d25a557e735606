using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using tkd;
using UnityEngine;

/// <summary>
/// Reads the fight data (JSON TextAssets under Resources) into engine objects and poses avatars.
/// </summary>
public static class TkdAnimUtils
{
    internal static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
    {
        IncludeFields = true,
        PropertyNameCaseInsensitive = true,
        Converters = { new JsonStringEnumConverter() },
    };

    /// <summary>
    /// Throws if no TextAsset exists at that path.
    /// </summary>
    public static byte[] LoadBinaryAsset(string path)
    {
        return ((TextAsset) Resources.Load(path, typeof (TextAsset))).bytes;
    }

    public static Anim DeserializeAnim(byte[] data)
    {
        return JsonSerializer.Deserialize<Anim>(data, JsonOptions);
    }

    /// <summary>
    /// The move names its animations; they are loaded (and cached) through the repository.
    /// </summary>
    public static Move DeserializeMove(byte[] data)
    {
        var move = JsonSerializer.Deserialize<Move>(data, JsonOptions);
        move.anims = Array.ConvertAll(move.animNames, new TkdUnityRepository().LoadAnim);
        return move;
    }

    public static tkd.Avatar DeserializeAvatar(byte[] data)
    {
        var avatar = JsonSerializer.Deserialize<tkd.Avatar>(data, JsonOptions);
        avatar.moves = Array.ConvertAll(avatar.moveNames, new TkdUnityRepository().LoadMove);
        return avatar;
    }

    /// <summary>
    /// Shows one frame of an animation: the frame's root offset moves the avatar's body.
    /// </summary>
    public static void Apply(TkdAvatarNew avatar, Anim anim, int frame)
    {
        AnimFrame animFrame = anim.frames[frame];
        avatar.body.localPosition = new Vector3(0f, animFrame.y, animFrame.x);
    }
}
