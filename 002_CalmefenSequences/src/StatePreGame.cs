/*
 * Prepares a match before gameplay starts. Begin clears the active views, adds the pre-game views
 * and launches InitGame as a coroutine on the session, because setup spans many frames. For
 * multiplayer, InitGame authenticates, matchmakes and builds a network setup for the game runner;
 * for other modes it configures the runner for an offline AI opponent. It then loads the arena,
 * plays the VS animation and passes the same runner to StateGame. On failure, ShowErrorAndGoBack
 * waits for the user to dismiss a popup and then switches to the home state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Hello.Dependency;
using UnityEngine;

public class StatePreGame : BaseState
{
    private ViewPreGameBackground viewPreGameBackground;
    private ViewPreGame viewPreGame;

    /// <summary>
    /// Static, so it outlives this state instance. It is created on the first found game and then
    /// overwritten with each new opponent's data rather than recreated.
    /// </summary>
    private static OpponentDefinition _multiplayerOpponentCache = null;

    public StatePreGame()
        : base() {}

    public override void Begin()
    {
        // Only logs the problem; execution continues, and InitGame dereferences gameDefinition
        // throughout.
        if (session.gameDefinition == null) { Debug.LogError("game definition not set"); }

        viewManager.RemoveAllActiveViews();

        viewPreGameBackground = viewManager.AddToActiveViews<ViewPreGameBackground>();
        viewPreGame = viewManager.AddToActiveViews<ViewPreGame>();

        session.StartCoroutine(InitGame());
    }

    private IEnumerator InitGame()
    {
        AudioInterface.GenericAction("StopMusic");
        // Every mode except FirstBoot gets the arena's intro music; FirstBoot gets menu music.
        if (session.gameDefinition.gameMode != GameMode.FirstBoot)
        {
            AudioInterface.PlayDefinedSound("Music", "PlayIntroMusic", session.gameDefinition.arena);
        }
        else
        {
            AudioInterface.PlayDefinedSound("MenuMusic", "PlayMenuMusic");
        }
            
        // Null leaves the back button without a handler until MatchmakeOrReturn wires it to
        // matchmaking cancel.
        viewPreGame.SetButtonBack(null);
        viewPreGame.SetTitle(GetTitle(session.gameDefinition.gameMode));
        viewPreGame.SetPlayerTexts(session.gameDefinition.player.firstName, session.gameDefinition.player.rank);
        viewPreGameBackground.ShowPlayerAvatar(session.gameDefinition.player.avatar);

        // Created before the branch so that both paths configure the same instance, which is later
        // handed to StateGame.
        TkdGameRunner runner = new TkdGameRunner();
        if (session.gameDefinition.gameMode == GameMode.Multi)
        {
            // The opponent is unknown until matchmaking finishes, so an empty name and rank -1
            // blank out the opponent text.
            viewPreGame.SetOpponentTexts(string.Empty, -1);

            TkdGameRunnerAvatarSetup avatarSetup = new TkdGameRunnerAvatarSetup();
            // Stays null unless the matchmaking callback runs; the null check after matchmaking
            // relies on this to detect that no game was set up.
            TkdGameRunnerNetworkSetup networkSetup = null;

            yield return AuthenticateOrReturn();
            yield return MatchmakeOrReturn(gameFound => {
                if (_multiplayerOpponentCache == null) {
                    _multiplayerOpponentCache = ScriptableObject.CreateInstance<OpponentDefinition>();
                    _multiplayerOpponentCache.isUser = false;
                }
                // Players is indexed by player number, so 1 - LocalPlayerNumber selects the other
                // entry: local 0 gives opponent 1, and local 1 gives opponent 0.
                var opponentLobbyPlayer = gameFound.Players[1 - gameFound.LocalPlayerNumber];
                _multiplayerOpponentCache.avatar = opponentLobbyPlayer.Character;
                _multiplayerOpponentCache.firstName = opponentLobbyPlayer.Name;
                _multiplayerOpponentCache.rank = opponentLobbyPlayer.Rank;
                _multiplayerOpponentCache.voice = OpponentDefinition.GetPlayerVoiceFromAvatarID(_multiplayerOpponentCache.avatar);
                session.gameDefinition.opponent = _multiplayerOpponentCache;
                session.gameDefinition.arena = (Arena)gameFound.ArenaIndex;

                // Avatar slots follow player numbers, not local or remote; PlayerLocal marks which
                // slot belongs to this device.
                avatarSetup.Avatars[0] = gameFound.Players[0].Character;
                avatarSetup.Avatars[1] = gameFound.Players[1].Character;
                avatarSetup.PlayerLocal = gameFound.LocalPlayerNumber;
                // The local bind address is the wildcard of the remote endpoint's address family
                // (IPv6Any or Any) with port 0, which lets the operating system choose a free
                // port.
                var remoteIpEndpoint = ServiceClient2.Instance.ParseServerEndPoint(gameFound.LobbyGameRunning.PublicEndPoint);
                networkSetup = new TkdGameRunnerNetworkSetup
                {
                    LocalPeer = gameFound.LocalPeerId,
                    RemotePeer = gameFound.RemotePeerId,
                    LocalAddress = remoteIpEndpoint.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? new System.Net.IPEndPoint(System.Net.IPAddress.IPv6Any, 0) : new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0),
                    RemoteAddress = remoteIpEndpoint,
                    LocalPlayer = gameFound.LocalPlayerNumber,
                };
                
            });

            if (networkSetup == null)
            {
                yield return ShowErrorAndGoBack("Could not connect to internet via WiFi.");
            }
            else
            {
                var gotSocketSetupError = false;
                // Any exception from Setup is treated as a socket setup error, and the exception
                // itself is discarded.
                try { runner.Setup(new tkd_game.GameConfig{ mode = tkd_game.GameConfig.Mode.Network }, avatarSetup, networkSetup); }
                catch { gotSocketSetupError = true; }

                if (gotSocketSetupError)
                {
                    yield return ShowErrorAndGoBack("Device Networking Error");
                    if(runner != null) runner.Dispose();
                }
            }
        }
        else
        {
            // The opponent's difficulty is cast to int to look up the AI config name. The local
            // player takes slot 0 and Player1IsAI makes slot 1 the computer.
            runner.Setup(new tkd_game.GameConfig
            {
                aiConfigFile = OpponentDatabase.Instance.difficultySetting.GetDifficultyName((int)session.gameDefinition.opponent.difficulty),
                mode = tkd_game.GameConfig.Mode.OfflineAi,
            },
            new TkdGameRunnerAvatarSetup
            {
                PlayerLocal = 0,
                Player1IsAI = true, 
                Avatars = new int []{ session.gameDefinition.player.avatar,session.gameDefinition.opponent.avatar},

            }, null);
        }
        // Runs after the branch so that, in multiplayer, it uses the opponent that the matchmaking
        // callback stored in gameDefinition.
        viewPreGameBackground.ShowOpponentAvatar(session.gameDefinition.opponent.avatar, session.gameDefinition.gameMode != GameMode.Multi);
        viewPreGame.SetOpponentTexts(session.gameDefinition.opponent.firstName, session.gameDefinition.opponent.rank);

        // Player stats are prepared and saved before the arena loads, but only for Multi and Solo.
        if ((session.gameDefinition.gameMode == GameMode.Multi) ||
            (session.gameDefinition.gameMode == GameMode.Solo))
        {
            session.localPlayerStats.PrepareUseKey();
            session.localPlayerStats.Save();
        }

        if (session.gameDefinition.gameMode == GameMode.Multi)
        {
            // Multiplayer loading also updates the runner every frame, instead of only waiting for
            // the arena.
            yield return LoadArenaNetworkSynchronized(session.gameDefinition.arena, runner);
        }
        else
        {
            yield return LoadArena(session.gameDefinition.arena);
        }
        // A fixed one-second pause comes before the VS animation and another follows it.
        yield return new WaitForSeconds(1f);
        viewPreGame.ShowStatus(string.Empty, false);
        viewPreGame.StartVSAnimation();
        yield return new WaitForSeconds(1f);
        
        // The arena is put in game and the pre-game views are removed before the camera intro
        // plays and control passes to StateGame with the configured runner.
        ArenaRoot.loadedArenaRoot.SetInGame(true);

        viewManager.RemoveFromActiveViews<ViewPreGameBackground>();
        viewManager.RemoveFromActiveViews<ViewPreGame>();
        ArenaRoot.loadedArenaRoot.PlayCameraIntroAnimation();
        session.GotoState(new StateGame(runner), true);
    }
    /// <summary>
    /// Authenticates only when not already authenticated, then checks again; if it is still
    /// unauthenticated, it shows a localized error and goes home.
    /// </summary>
    private IEnumerator AuthenticateOrReturn() {
        if (!ServiceClient2.Instance.IsAuthenticated) {
            viewPreGame.ShowStatus(Globalizer.GetLocalizedPhrase("multiplayer.matchmake.authenticating"), true);
            yield return ServiceClient2.Instance.Authenticate(session.localPlayerStats.name, session.localPlayerStats.networkToken);
        }

        if (!ServiceClient2.Instance.IsAuthenticated) {
            yield return ShowErrorAndGoBack(Globalizer.GetLocalizedPhrase("multiplayer.matchmake.error.authenticating"));
        }
    }

    /// <summary>
    /// While searching, the back button calls serviceMatchmaking.Cancel. Begin reports one Result
    /// through the callback, and its type is found with as-casts. UserCancel goes home without a
    /// popup, Error shows its message, and GameFound calls onGameFound. A null or other result does
    /// nothing, so the caller's networkSetup stays null.
    /// </summary>
    private IEnumerator MatchmakeOrReturn(Action<ServiceMatchmaking.GameFound> onGameFound) {
        var serviceClientMode = session.localPlayerStats.serviceClientMode;
        
        var serviceMatchmaking = new ServiceMatchmaking(BuildData.Instance.bundleVersion, serviceClientMode);
        viewPreGame.SetButtonBack(serviceMatchmaking.Cancel);
        viewPreGame.ShowStatus(Globalizer.GetLocalizedPhrase("multiplayer.matchmake.searching"), true);

        ServiceMatchmaking.Result result = null;
        yield return serviceMatchmaking.Begin(
            session.gameDefinition.player.avatar,
            r => result = r
        );

        var resultGameFound = result as ServiceMatchmaking.GameFound;
        var userCancel = result as ServiceMatchmaking.UserCancel;
        var resultError = result as ServiceMatchmaking.Error;
        if (userCancel != null) {
            session.GotoState(new StateHome(StateHome.State.Default), immediate: true);
        } else if (resultError != null) {
            yield return ShowErrorAndGoBack(resultError.Message);
        } else if (resultGameFound != null) {
            onGameFound(resultGameFound);
        }
    }

    /// <summary>
    /// Clears the status and shows an error popup, then waits frame by frame first for OK and then
    /// until the view reaches HIDING. Only after that does it switch to the home state.
    /// </summary>
    private IEnumerator ShowErrorAndGoBack(string message) {
        viewPreGame.ShowStatus(string.Empty, false);
        var okPressed = false;
        var view = ViewStoryPopup.ShowPopupNonGlobalized<ViewErrorPopup>(viewManager, viewPreGame,
            Globalizer.GetLocalizedPhrase("multiplayer.matchmake.error.title"), message, Globalizer.GetLocalizedPhrase("multiplayer.matchmake.error.ok"), () => okPressed = true);
        while (!okPressed) {
            yield return null;
        }
        while (view.state != View.State.HIDING) {
            yield return null;
        }
        session.GotoState(new StateHome(StateHome.State.Default), immediate: true);
        yield return null;
    }

    /// <summary>
    /// If the arena is already loaded, it only clears the status. Otherwise it shows a loading
    /// message with the arena name and calls dependency.Update once per frame until the arena is
    /// loaded. Cameras are disabled in both cases.
    /// </summary>
    private IEnumerator LoadArena(Arena arena)
    {
        DependencyArena dependency = new DependencyArena(arena);

        if (dependency.isLoaded)
        {
            viewPreGame.ShowStatus(string.Empty, false);
        }
        else
        {
            viewPreGame.ShowStatus(Globalizer.GetLocalizedPhrase("loading.loading") +" "+ arena, true);

            dependency.Load();
            while (!dependency.isLoaded)
            {
                dependency.Update();
                yield return null;
            }
        }

        ArenaRoot.loadedArenaRoot.DisableCameras();
    }

    /// <summary>
    /// Unlike LoadArena, the loading status is always shown. The loop, which also calls
    /// runner.UpdateLoadingLevel, runs zero times if the arena was already loaded.
    /// </summary>
    private IEnumerator LoadArenaNetworkSynchronized(Arena arena, TkdGameRunner runner)
    {
        DependencyArena dependency = new DependencyArena(arena);

        viewPreGame.ShowStatus(Globalizer.GetLocalizedPhrase("loading.loading") + " " + arena, true);
        if (!dependency.isLoaded)
        {
            dependency.Load();
        }

        while (!dependency.isLoaded)
        {
            dependency.Update();
            runner.UpdateLoadingLevel();
            yield return null;
        }

        ArenaRoot.loadedArenaRoot.DisableCameras();
    }

    public override IList<IDependency> GetDependencies()
    {
        List<IDependency> dependencies = new List<IDependency>();
        dependencies.Add(new DependencyViewManager(session));
        return dependencies;
    }

    /// <summary>
    /// Only multiplayer gets a title; every other mode gets an empty string.
    /// </summary>
    private string GetTitle(GameMode mode)
    {
        if (mode == GameMode.Multi)
            return Globalizer.GetLocalizedPhrase("multiplayer.matchmake.title");
        
        return string.Empty;
    }

    public override void End()
    {
        base.End();
    }
}
