/*
 * Runs a tkd match inside Unity. Setup connects a resource repository and logging to the tkd
 * libraries, builds a local or networked Game, hooks confirmed states and loads both avatars. The
 * per-frame Update methods feed input into that Game, and HandleEvent turns arena events into
 * sounds, particles and camera shake on the avatars. Most public properties read straight through
 * to the Game, so they throw until Setup has run. TkdInput builds the Input2 values that callers
 * pass in, reading either the keyboard or a single joystick.
 */
using System;
using System.Collections.Generic;
using System.Net;
using fenvibex;
using tkd;
using tkd.State;
using tkd_ai_player;
using tkd_game;
using UnityEngine;

using Random = UnityEngine.Random;

/// <summary>
/// Avatar choice for a match, with one avatar index per player in Avatars.
/// </summary>
public class TkdGameRunnerAvatarSetup
{
    public int PlayerLocal;
    public bool Player1IsAI;
    public int[] Avatars = new int[2];
}

/// <summary>
/// Peer ids, endpoints and local player index, handed as they are to the networked Game
/// constructor.
/// </summary>
public class TkdGameRunnerNetworkSetup
{
    public Guid LocalPeer;
    public Guid RemotePeer;

    public IPEndPoint LocalAddress;
    public IPEndPoint RemoteAddress;

    public int LocalPlayer;
}

public partial class TkdGameRunner
{
    /// <summary>
    /// Static, so the particle prefabs are loaded once per process and shared by every runner;
    /// Setup fills it only while it is empty.
    /// </summary>
    private static Dictionary<string, GameObject> resourcesCache =
        new Dictionary<string, GameObject>();

    private Game game;

    public tkd.GameConfig gameConfig
    {
        get { return game.GameConfig; }
    }

    public World predictedState
    {
        get { return game.PredictedState; }
    }

    public World confirmedState
    {
        get { return game.ConfirmedState; }
    }

    public tkd_game.GameConfig.Mode mode
    {
        get { return game.mode; }
    }

    public bool isNetworked
    {
        get { return game.IsNetworkedGame; }
    }

    public float ping
    {
        get { return game.Ping; }
    }

    public float aliasedPing
    {
        get { return game.AliasedPing; }
    }

    public bool isHost
    {
        get { return game.IsHost; }
    }

    public int localPlayerIndex
    {
        get { return game.LocalPlayerIndex; }
    }

    public int localPredictedFrames
    {
        get { return game.LocalPredictedFrames; }
    }

    public int remotePredictedFrames
    {
        get { return game.RemotePredictedFrames; }
    }

    public int bytesPerSecondOut
    {
        get { return game.BytesPerSecondSent; }
    }

    public string PlayerName(int p)
    {
        return string.Empty;
    }

    /// <summary>
    /// Set by OnHit to 0.15 s after a hit, measured on Time.realtimeSinceStartup so the game's time
    /// scale does not shift it.
    /// </summary>
    private float freezeTime;

    /// <summary>
    /// When true, a local game is stepped with zero elapsed time; networked games ignore it.
    /// </summary>
    public bool isPaused;

    private SimulationPhase prevConfirmedPhase;

    public bool stalling
    {
        get { return game.IsStalling; }
    }

    /// <summary>
    /// Stores the prefab under its path, then spawns one throwaway copy far from the scene at 65536
    /// on each axis and destroys it at once, so each prefab has been instantiated before play uses
    /// it. Dictionary.Add throws if the name is already cached.
    /// </summary>
    private void CacheResource(string name)
    {
        resourcesCache.Add(name, Resources.Load(name) as GameObject);
        UnityEngine.Object.Destroy(
            UnityEngine.Object.Instantiate(
                resourcesCache[name], new Vector3(65536f, 65536f, 65536f), Quaternion.identity));
    }

    /// <summary>
    /// Hook for BrainConfigSerializer that loads the named TkdAIAsset from Resources/ai_player and
    /// returns its config; the asset must exist there.
    /// </summary>
    public tkd_ai_brain.BrainConfig Deserialize(string name)
    {
        TkdAIAsset asset = Resources.Load<TkdAIAsset>("ai_player/" + name);
        return asset.Config;
    }

    public void Setup(tkd_game.GameConfig cfg,
        TkdGameRunnerAvatarSetup avatarSetup = null,
        TkdGameRunnerNetworkSetup networkSetup = null)
    {
        BrainConfigSerializer.Deserialize = Deserialize;

        if (resourcesCache.Count == 0)
        {
            CacheResource("Particles/Move");
            CacheResource("Particles/Block");
            CacheResource("Particles/BlockFail");
            CacheResource("Particles/BlockSuccess");
            CacheResource("Particles/FocusWindup");
            CacheResource("Particles/FocusBlast");
            CacheResource("Particles/Clinch");

            CacheResource("Particles/Hit_Body");
            CacheResource("Particles/Hit_Head");
        }

        tkd.Log.logCallback = msg => { Debug.Log(msg); };
        fenvibex.Log.Init(
            Debug.Log,
            Debug.LogWarning,
            Debug.LogError,
            Debug.LogException);
        
        // The repository is set on cfg before cfg goes to the Game constructor; LoadPlayerAvatar
        // later casts each avatar's userToken to TkdAvatarNew, the type
        // TkdUnityRepository.LoadAvatarNew assigns.
        cfg.repository = new TkdUnityRepository();
        // Without a network setup, the Game gets empty Guids, no endpoints and local player 0.
        game = networkSetup == null
            ? new Game(cfg, new Guid(), new Guid(), null, null, 0)
            : new Game(cfg, networkSetup.LocalPeer, networkSetup.RemotePeer,
                networkSetup.LocalAddress, networkSetup.RemoteAddress, networkSetup.LocalPlayer);
        game.StateConfirmedCallback = HandleEvents;

        isPaused = false;

        // With no avatar setup, both players get avatar 0. When player 1 is not AI, its index is
        // offset by 4: Avatars {1, 2} loads 1 for player 0 and 6 for player 1.
        if (avatarSetup == null)
        {
            LoadPlayerAvatar(0, 0);
            LoadPlayerAvatar(1, 0);
        }
        else
        {
            if (avatarSetup.Player1IsAI)
            {
                LoadPlayerAvatar(0, avatarSetup.Avatars[0]);
                LoadPlayerAvatar(1, avatarSetup.Avatars[1]);
            }
            else
            {
                LoadPlayerAvatar(0, avatarSetup.Avatars[0]);
                LoadPlayerAvatar(1, avatarSetup.Avatars[1] + 4);
            }
        }
    }

    /// <summary>
    /// Removes both avatar objects from the confirmed state before disposing the Game, since player
    /// meshes are kept alive across scene loads; does nothing if Setup never ran.
    /// </summary>
    public void Dispose()
    {
        if (game != null)
        {
            DestroyAvatarGameObjects(game.ConfirmedState.Avatars[0]);
            DestroyAvatarGameObjects(game.ConfirmedState.Avatars[1]);

            game.Dispose();
        }
    }

    /// <summary>
    /// Only an avatar whose userToken is a TkdAvatarNew has a GameObject to remove; any other token
    /// is left alone.
    /// </summary>
    void DestroyAvatarGameObjects(tkd.Avatar avatar)
    {
        TkdAvatarNew avatarNew = avatar.userToken as TkdAvatarNew;
        if (avatarNew != null)
        {
            UnityEngine.Object.Destroy(avatarNew.gameObject);
        }
    }

    /// <summary>
    /// Steps the Game by the frame's delta with an empty Input2, so no player input reaches it.
    /// </summary>
    public void UpdateLoadingLevel()
    {
        game.Update(Time.deltaTime, new Input2());
        AfterUpdate();
    }

    public void UpdateMultiplayer(Input2 input)
    {
        // Once the confirmed phase is Disconnected, the caller's input is dropped and a fresh
        // Input2 with Action 102 is used instead.
        if (confirmedPhase == SimulationPhase.Disconnected)
        {
            input = new Input2();
            input.Action = 102;
        }

        // Pause only affects local games: a paused local game still receives its input but gets a
        // zero time step, so it does not advance. A networked game always advances by the frame's
        // delta.
        if (game.IsNetworkedGame || !isPaused)
        {
            game.Update(Time.deltaTime, input);
        }
        else
        {
            game.Update(0, input);
        }

        AfterUpdate();
    }

    public void UpdateVersusAI(Input2 player, Input2 ai)
    {
        Debug.LogError("not implemented");
    }

    /// <summary>
    /// Setup must have built the Game first, and the cast throws if the avatar's userToken is not a
    /// TkdAvatarNew.
    /// </summary>
    public void LoadPlayerAvatar(int p, int index)
    {
        Debug.LogFormat("loading player {0} avatar {1}", p, index);
        var avatar = (TkdAvatarNew) game.ConfirmedState.Avatars[p].userToken;

        avatar.LoadAvatar(index);
    }

    /// <summary>
    /// Sends one arena event to its effect handler; the three block outcomes share OnHitBlocked,
    /// and any type not listed is ignored.
    /// </summary>
    private void HandleEvent(World w, tkd.State.Arena.Event ev)
    {
        switch (ev.EventType)
        {
            case tkd.State.Arena.EventType.Hit:
                OnHit(w, ev);
                break;
            case tkd.State.Arena.EventType.AttackBlock:
                OnHitBlocked(w, ev, 0);
                break;
            case tkd.State.Arena.EventType.AttackBlockFail:
                OnHitBlocked(w, ev, -1);
                break;
            case tkd.State.Arena.EventType.AttackBlockSuccess:
                OnHitBlocked(w, ev, 1);
                break;
            case tkd.State.Arena.EventType.AttackHit:
                OnAttackHit(w, ev);
                break;
            case tkd.State.Arena.EventType.AttackBlocked:
                OnAttackBlocked(w, ev);
                break;
            case tkd.State.Arena.EventType.AttackStarted:
                OnAttackStarted(w, ev);
                break;
            case tkd.State.Arena.EventType.AttackTeched:
                OnAttackTeched(w, ev);
                break;
            // A tech attack start plays the normal attack-start effects as well as its own.
            case tkd.State.Arena.EventType.AttackStartedTech:
                OnAttackStarted(w, ev);
                OnAttackStartedTech(w, ev);
                break;
            case tkd.State.Arena.EventType.FocusAttackStarted:
                OnFocusAttackStarted(w, ev);
                break;
            case tkd.State.Arena.EventType.FocusAttacks:
                OnFocusAttacks(w, ev);
                break;
            case tkd.State.Arena.EventType.ClinchStartedAttacker:
                OnClinchStartedAttacker(w, ev);
                break;
            case tkd.State.Arena.EventType.ClinchPushAway:
                OnClinchPushAway(w, ev);
                break;
            case tkd.State.Arena.EventType.ClinchSwing:
                OnClinchSwing(w, ev);
                break;
        }
    }

    private void OnClinchSwing(World w, tkd.State.Arena.Event ev)
    {
        AudioInterface.PlaySound("fx_Swing");
    }

    private void OnClinchStartedAttacker(World w, tkd.State.Arena.Event ev)
    {
        AudioInterface.GenericAction("ResetChannel", "FocusFX");
        PlayFxOnPlayer(w, ev, "Particles/Clinch");
    }

    private void OnAttackStartedTech(World w, tkd.State.Arena.Event ev)
    {
        PlayFxOnPlayer(w, ev, "Particles/TechAttacker");
    }

    private void OnAttackTeched(World w, tkd.State.Arena.Event ev)
    {
    }

    private void OnFocusAttackStarted(World w, tkd.State.Arena.Event ev)
    {
        AudioInterface.PlaySound("fx_FocusCharge");
        AudioInterface.PlaySound("fx_FocusActivate");

        PlayFxOnPlayer(w, ev, "Particles/FocusWindup");
    }

    private void OnFocusAttacks(World w, tkd.State.Arena.Event ev)
    {
        PlayFxOnPlayer(w, ev, "Particles/FocusBlast");
    }

    /// <summary>
    /// Sets the freeze end time and shakes the camera, then picks body or head sound and particles
    /// by collider, with 0 meaning body and any other value head. It ends with the damage voice
    /// line for ev.Player and a reset of the FocusFX channel.
    /// </summary>
    private void OnHit(World w, tkd.State.Arena.Event ev)
    {
        freezeTime = Time.realtimeSinceStartup + 0.15f;
        TkdCamera.Shake(0.5f);

        if (ev.PlayerCollider == 0)
        {
            AudioInterface.PlaySound("fx_AttackHitLow");
            PlayFxOnCollider(w, ev, "Particles/Hit_Body");
        }
        else
        {
            AudioInterface.PlaySound("fx_AttackHitHigh");
            PlayFxOnCollider(w, ev, "Particles/Hit_Head");
        }

        AudioInterface.PlayDefinedSound("VO", "PlayVoice", ev.Player,
            "vo_{0}Damage",
            70);
        AudioInterface.GenericAction("ResetChannel", "FocusFX");
    }

    /// <summary>
    /// fx picks the effect set: 0 for a plain block, -1 for a failed block, and 1 for a successful
    /// block, which adds a second sound; any other value plays nothing.
    /// </summary>
    private void OnHitBlocked(World w, tkd.State.Arena.Event ev, int fx)
    {
        switch (fx)
        {
            case 0:
                AudioInterface.PlaySound("fx_Block");
                PlayFxOnPlayer(w, ev, "Particles/Block");
                break;
            case -1:
                AudioInterface.PlaySound("fx_BlockFail");
                PlayFxOnPlayer(w, ev, "Particles/BlockFail");
                break;
            case 1:
                AudioInterface.PlaySound("fx_Block");
                AudioInterface.PlaySound("fx_BlockSuccess");
                PlayFxOnPlayer(w, ev, "Particles/BlockSuccess");
                break;
        }
    }

    /// <summary>
    /// Only a landing focus attack has effects here: it resets the FocusFX channel and plays the
    /// focus swing.
    /// </summary>
    private void OnAttackHit(World w, tkd.State.Arena.Event ev)
    {
        if (ArenaSim.GetPlayingMoveType(w, ev.Player) == MoveType.FocusAttack)
        {
            AudioInterface.GenericAction("ResetChannel", "FocusFX");
            AudioInterface.PlaySound("fx_FocusSwing");
        }
    }

    private void OnAttackBlocked(World w, tkd.State.Arena.Event ev)
    {
    }

    private void OnAttackStarted(World w, tkd.State.Arena.Event ev)
    {
        PlayFxOnPlayer(w, ev, "Particles/Move");

        AudioInterface.PlayDefinedSound("VO", "PlayVoice", ev.Player,
            "vo_{0}Kick",
            40);
        AudioInterface.PlaySound("SwingFX", "fx_Swing");
    }

    /// <summary>
    /// Writes the pulse, converted to float, and the rim color into every material on player p's
    /// avatar.
    /// </summary>
    private void PulseAvatar(World w, int p, int pulse, Color color)
    {
        var avatar = (TkdAvatarNew) w.Avatars[p].userToken;

        foreach (Material mat in avatar.materials)
        {
            mat.SetFloat("_RimPulse", pulse);
            mat.SetColor("_RimColor", color);
        }
    }

    /// <summary>
    /// Finds the avatar's move of the given type and plays its animation at position anim.
    /// </summary>
    private void Animate(World w, int p, MoveType moveType, int anim, int frame)
    {
        Move move = w.Avatars[p].FindMove(moveType);
        Animate(w, p, move.anims[anim], frame);
    }

    /// <summary>
    /// The frame wraps around the animation's length, so with 12 frames, frame 25 shows frame 1.
    /// </summary>
    private void Animate(World w, int p, Anim anim, int frame)
    {
        var avatar = (TkdAvatarNew) w.Avatars[p].userToken;

        TkdAnimUtils.Apply(avatar, anim, frame % anim.frames.Length);
    }
}

/// <summary>
/// Builds one frame of Input2 for a player from either a gamepad or the given keys.
/// </summary>
internal static class TkdInput
{
    public static Input2 Get(int player, KeyCode fwd, KeyCode bwd, KeyCode block, KeyCode low, KeyCode high,
        KeyCode power)
    {
        var input = new Input2();
        input.Action = 0;
        // Player 0 reads the joystick only when exactly one is connected, and the keys passed in
        // are then ignored; the DPad axis counts as forward or backward only past 0.1 either way,
        // leaving a dead zone around the centre.
        if (player == 0 && Input.GetJoystickNames().Length == 1)
        {
            input.ButtonForward |= Input.GetAxis("DPad") > 0.1f;
            input.ButtonBackward |= Input.GetAxis("DPad") < -0.1f;
            input.ButtonLow |= Input.GetKey(KeyCode.JoystickButton0);
            input.ButtonHigh |= Input.GetKey(KeyCode.JoystickButton1);
            input.ButtonBlock |= Input.GetKey(KeyCode.JoystickButton4);
            input.ButtonPower |= Input.GetKey(KeyCode.JoystickButton5);
        }
        else
        {
            input.ButtonForward = Input.GetKey(fwd);
            input.ButtonBackward = Input.GetKey(bwd);
            input.ButtonBlock = Input.GetKey(block);
            input.ButtonLow = Input.GetKey(low);
            input.ButtonHigh = Input.GetKey(high);
            input.ButtonPower = Input.GetKey(power);
        }

        return input;
    }
}
