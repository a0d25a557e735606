/*
 * Runs one ranked two-player matchmaking attempt against the shared ServiceClient2 singleton and
 * reports its outcome as a Result through the callback given to Begin. Begin checks Wi-Fi, the
 * client and authentication, registers handlers keyed by typeof(ServiceMatchmaking), sends the
 * start request, then yields until _aborted is set. Accepting the ready check registers the
 * lobby-open handler, which swaps in the in-lobby handlers. LobbyGameRunning builds a GameFound.
 * Cancel, errors and success all end through Callback, which pops the handlers, fires the stored
 * callback once and ends the wait loop.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using FENVIBEXCloudService;

// Simple layer over ServiceClient that hides/manages all the service matchmaking logic.
public class ServiceMatchmaking
{
    public ServiceMatchmaking(string version, string region)
    {
        _version = version;
        _region = region;
    }

    /// <summary>
    /// Must be run as a coroutine. Its own iteration yields nothing useful, so the outcome arrives
    /// only through callback, possibly from a handler invoked after the checks here have passed.
    /// </summary>
    public System.Collections.IEnumerator Begin(int character, Action<Result> callback)
    {
        // A non-null callback means an earlier Begin is still in progress; only this second caller
        // is told, and the first run goes on.
        if (_callback != null)
        {
            callback(new Error { Message = "multiple calls to begin not allowed" });
            yield break;
        }

        // Stored before the checks, so an early failure is reported to this caller.
        _callback = callback;

        // Only LAN reachability passes, so a device on mobile data is rejected here.
        if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            AbortWithError("You must be connected via WiFi to play multiplayer");
            yield break;
        }

        if (!ServiceClient2.Instance)
        {
            AbortWithError("service client not started");
            yield break;
        }

        if (!ServiceClient2.Instance.IsAuthenticated)
        {
            // Waits for the reauthentication coroutine on the client's own MonoBehaviour, then
            // checks the flag again before giving up.
            yield return ServiceClient2.Instance.StartCoroutine(ServiceClient2.Instance.AttemptReauth());
            if (!ServiceClient2.Instance.IsAuthenticated)
            {
                AbortWithError("not authenticated");
                yield break;
            }
        }

        // The rest of the state is stored only after every check passes, so the early failures
        // above register no handlers.
        _character = character;
        // Stays -1 until a LobbyPlayerUpdate arrives; GameFound copies whatever value is current.
        _localPlayerNumber = -1;

        // Registered before the request is sent, so the handler is in place when the request goes
        // out.
        ServiceClient2.LobbyReadyCheck.Push(typeof(ServiceMatchmaking), OnLobbyReadyCheck);

        var msg = new MatchmakingSoloStart();
        // Two players per match, which OpponentPlayerNumber relies on.
        msg.Size = 2;
        msg.Region = _region;
        msg.Version = _version;
        msg.Ranked = true;

        ServiceClient2.MatchmakingStatus.Push(typeof(ServiceMatchmaking), OnMatchmakingStatus);
        ServiceClient2.Instance.SendWithResponse
        <MatchmakingSoloStart, MatchmakingStatus>(msg, OnMatchmakingSoloStartResponse, 2);

        // Every ending path (Cancel, AbortWithError, Callback) sets _aborted, which releases this
        // loop.
        while(!_aborted)
            yield return null;
    }

    public void Cancel()
    {
        // Guards against a second cancel, or a cancel after a result, sending another
        // MatchmakingCancel or reporting twice.
        if (!_aborted)
        {
            _aborted = true;

            if (ServiceClient2.Instance)
            {
                ServiceClient2.Instance.Send(new MatchmakingCancel());
            }

            Callback(new UserCancel());
        }
    }        
    
    /// <summary>
    /// Callers pass server text as an argument to "{0}", so braces inside that text are not parsed
    /// as format items.
    /// </summary>
    void AbortWithError(string error, params object[] args)
    {
        _aborted = true;
        Callback(new Error { Message = string.Format(error, args) });
        _callback = null;
    }

    void OnMatchmakingSoloStartResponse(MatchmakingSoloStart req, MatchmakingStatus rep, Dialog dialog)
    {
        Debug.Log("ServiceMatchmaking.OnMatchmakingSoloStartResponse");

        // A non-null dialog means the request failed. The ready-check handler is popped here
        // because Callback does not pop it.
        if (dialog != null)
        {
            ServiceClient2.LobbyReadyCheck.Pop(typeof(ServiceMatchmaking));
            AbortWithError("{0}", dialog.Message);
        }
        else
        {
            _group = rep.Group;
        }
    }

    void OnMatchmakingStatus(MatchmakingStatus status)
    {
        Debug.Log("ServiceMatchmaking.OnMatchmakingStatus");

        // Only a status for this run's group counts. Until the start response sets _group it stays
        // Guid.Empty, and the Empty check means no status can match it then.
        if (status.Status == AccountMatchmakingStatus.NotInMatchmakingPool &&
            status.Group != Guid.Empty &&
            status.Group == _group)
        {
            // service cancelled it as we didn't abort the ready check
            AbortWithError("service cancelled matchmaking request (missed ready check?)");
        }
    }

    void OnLobbyReadyCheck(LobbyReadyCheck msg)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyReadyCheck");

        // After an abort the ready check is still answered, with a decline, rather than left
        // unanswered.
        if (_aborted)
        {
            ServiceClient2.Instance.PlayReadyCheck(msg, false);
        }
        else
        {
            ServiceClient2.Instance.PlayReadyCheck(msg, true);
            // The lobby-open handler is registered only once the ready check has been accepted.
            ServiceClient2.LobbyOpen.Push(typeof(ServiceMatchmaking), OnLobbyOpen);
        }
    }

    void OnLobbyOpen(LobbyOpen lobbyOpen)
    {            
        Debug.Log("ServiceMatchmaking.OnLobbyOpen");

        // Swaps the pre-lobby handlers for the in-lobby ones.
        ServiceClient2.LobbyOpen.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyReadyCheck.Pop(typeof(ServiceMatchmaking));

        ServiceClient2.LobbyGameRunning.Push(typeof(ServiceMatchmaking), OnLobbyGameRunning);
        ServiceClient2.LobbyGameStarting.Push(typeof(ServiceMatchmaking), OnLobbyGameStarting);
        ServiceClient2.LobbyPlayerUpdate.Push(typeof(ServiceMatchmaking), OnLobbyPlayerUpdate);

        ServiceClient2.LobbyCharacterSelect.Push(typeof(ServiceMatchmaking), OnLobbyCharacterSelect);
    }

    void OnLobbyPlayerUpdate(LobbyPlayerUpdate playerUpdate)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyPlayerUpdate");

        // Each update replaces the previous list and number, so the latest one wins.
        _players = playerUpdate.Players;
        _localPlayerNumber = playerUpdate.LocalPlayerNumber;
    }

    void OnLobbyCharacterSelect(LobbyCharacterSelect characterSelect)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyCharacterSelect");

        // Replies with the character stored by Begin.
        ServiceClient2.Instance.LobbySelectCharacter(_character, true);
    }

    void OnLobbyGameStarting(LobbyGameStarting gameStarting)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyGameStarting");
    }

    void OnLobbyGameRunning(LobbyGameRunning gameRunning)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyGameRunning");

        // The lobby id is used as the remote peer, and the arena index is fixed at 0.
        var msg = new GameFound();
        msg.LocalPeerId = ServiceClient2.Instance.AccountId;
        msg.RemotePeerId = gameRunning.LobbyId;
        msg.Players = _players;
        msg.LobbyGameRunning = gameRunning;
        msg.ServiceMatchmaking = this;
        msg.ArenaIndex = 0;
        msg.LocalPlayerNumber = _localPlayerNumber;

        Callback(msg);
    }

    /// <summary>
    /// Pops handlers before invoking the callback, then clears it and sets _aborted. A second call
    /// therefore only pops again and finds no callback.
    /// </summary>
    void Callback(Result result)
    {
        ServiceClient2.LobbyGameRunning.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyGameStarting.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyPlayerUpdate.Pop(typeof(ServiceMatchmaking));

        ServiceClient2.LobbyCharacterSelect.Pop(typeof(ServiceMatchmaking));

        ServiceClient2.MatchmakingStatus.Pop(typeof(ServiceMatchmaking));

        if (_callback != null)
            _callback(result);

        _callback = null;
        _aborted = true;
    }

    public abstract class Result {}

    public class UserCancel : Result {}

    public class GameFound : Result 
    {
        public Guid LocalPeerId;
        public Guid RemotePeerId;

        public int ArenaIndex;
        public int LocalPlayerNumber;

        public LobbyPlayer[] Players;
        public ServiceMatchmaking ServiceMatchmaking;
        public LobbyGameRunning LobbyGameRunning;

        /// <summary>
        /// For local player 0 this gives 1, and for 1 it gives 0. If no player update ever arrived,
        /// -1 gives 2.
        /// </summary>
        public int OpponentPlayerNumber { get { return 1 - LocalPlayerNumber; } }
    };

    public class Error : Result 
    { 
        public string Message; 
    };

    /// <summary>
    /// Set by every ending path and never reset to false in this class.
    /// </summary>
    private bool _aborted;

    private string _version;
    private string _region;

    private Guid _group;
    private int _character;
    private int _localPlayerNumber;

    private LobbyPlayer[] _players;
    private Action<Result> _callback;
}
