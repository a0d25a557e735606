using tkd;
using UnityEngine;

public partial class TkdGameRunner
{
    /// <summary>
    /// The phase of the last confirmed frame, set by the confirmed-state callback.
    /// </summary>
    public SimulationPhase confirmedPhase { get; private set; }

    private int hitPlayer = -1;

    /// <summary>
    /// Poses both fighters after a step: online from the predicted state, locally from the confirmed
    /// one. During the freeze after a hit the pose is held and the fighter hit pulses red; in the
    /// round intro the avatar controllers animate and only the place is set.
    /// </summary>
    private unsafe void AfterUpdate()
    {
        World w = game.IsNetworkedGame ? game.PredictedState : game.ConfirmedState;
        bool frozen = Time.realtimeSinceStartup < freezeTime;

        for (int p = 0; p < 2; p++)
        {
            var avatar = (TkdAvatarNew) w.Avatars[p].userToken;
            bool pulse = frozen && p == hitPlayer;
            PulseAvatar(w, p, pulse ? 1 : 0, pulse ? Color.red : avatar.rimColor);
            if (frozen) continue;

            tkd.State.Arena.Player* player = w.Player(p);
            avatar.transform.position = new Vector3(player->Position, 0f, 0f);
            avatar.transform.rotation = Quaternion.Euler(0f, p == 0 ? 90f : -90f, 0f);

            if (w.Phase != SimulationPhase.Intro)
            {
                Animate(w, p, ArenaSim.GetPlayingMoveType(w, p), player->MoveAnim, player->MoveFrame);
            }
        }
    }

    /// <summary>
    /// The confirmed-state callback: notes the phase, then plays each event of the frame.
    /// </summary>
    private void HandleEvents(World w)
    {
        prevConfirmedPhase = confirmedPhase;
        confirmedPhase = w.Phase;
        if (prevConfirmedPhase != confirmedPhase)
        {
            Debug.Log("confirmed phase " + confirmedPhase);
        }

        foreach (tkd.State.Arena.Event ev in w.Events)
        {
            if (ev.EventType == tkd.State.Arena.EventType.Hit)
            {
                hitPlayer = ev.Player;
            }
            HandleEvent(w, ev);
        }
    }

    private void OnClinchPushAway(World w, tkd.State.Arena.Event ev)
    {
        TkdCamera.Shake(0.25f);
        AudioInterface.PlaySound("fx_Block");
    }

    private void PlayFxOnPlayer(World w, tkd.State.Arena.Event ev, string name)
    {
        var avatar = (TkdAvatarNew) w.Avatars[ev.Player].userToken;
        SpawnFx(name, avatar.transform.position + Vector3.up);
    }

    /// <summary>
    /// Collider 0 is the body, any other the head.
    /// </summary>
    private void PlayFxOnCollider(World w, tkd.State.Arena.Event ev, string name)
    {
        var avatar = (TkdAvatarNew) w.Avatars[ev.Player].userToken;
        SpawnFx(name, avatar.transform.position + Vector3.up * (ev.PlayerCollider == 0 ? 1.1f : 1.6f));
    }

    private void SpawnFx(string name, Vector3 position)
    {
        GameObject prefab;
        if (!resourcesCache.TryGetValue(name, out prefab))
        {
            prefab = Resources.Load(name) as GameObject;
            resourcesCache[name] = prefab;
        }

        if (prefab == null) return;
        UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(prefab, position, Quaternion.identity), 3f);
    }
}
