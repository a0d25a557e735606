/*
 * Loads data for the tkd library from Unity Resources. Text, animations and moves are read from
 * assets by path, and animations and moves are cached by name in static dictionaries shared by all
 * instances. Each avatar load deserializes afresh and instantiates a new mesh prefab, whose
 * TkdAvatarNew becomes the avatar's userToken.
 */
using System.Collections.Generic;
using tkd;
using tkd_ai_player;
using UnityEngine;

public class TkdUnityRepository : tkd.Repository, ITextResourceRepository
{
    private static Dictionary<string, Anim> CachedAnimations = new Dictionary<string, Anim>();
    private static Dictionary<string, Move> CachedMoves = new Dictionary<string, Move>();

    public override string LoadText(string path)
    {
        var txtRes = Resources.Load(path, typeof (TextAsset)) as TextAsset;
        return txtRes.text;
    }

    /// <summary>
    /// Each name is read and deserialized once per process, and later calls from any repository
    /// instance return the cached value.
    /// </summary>
    public override Anim LoadAnim(string name)
    {
        if (!CachedAnimations.ContainsKey(name))
        {
            CachedAnimations.Add(name, TkdAnimUtils.DeserializeAnim(TkdAnimUtils.LoadBinaryAsset("Animations/" + name)));
        }

        return CachedAnimations[name];
    }

    public override Move LoadMove(string name)
    {
        if (!CachedMoves.ContainsKey(name))
        {
            CachedMoves.Add(name, TkdAnimUtils.DeserializeMove(TkdAnimUtils.LoadBinaryAsset("Moves/" + name)));
        }

        return CachedMoves[name];
    }

    public override tkd.Avatar LoadAvatarNew(string name, bool isAiPlayer = false)
    {
        var avatar = TkdAnimUtils.DeserializeAvatar(TkdAnimUtils.LoadBinaryAsset("Avatars/" + name));

        if (isAiPlayer)
        {
            avatar.userToken = (Object.Instantiate(Resources.Load("AIMeshOpponent", typeof (GameObject))) as GameObject).GetComponent<TkdAvatarNew>();
        }
        else
        {
            TkdAvatarNew avatarNew = (Object.Instantiate(Resources.Load("AvatarMesh", typeof (GameObject))) as GameObject).GetComponent<TkdAvatarNew>();
            // Player meshes survive scene loads, unlike AI opponent meshes, so
            // TkdGameRunner.Dispose destroys them itself.
            Object.DontDestroyOnLoad(avatarNew.gameObject);
            avatar.userToken = avatarNew;
        }

        return avatar;
    }
}
