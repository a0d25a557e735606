/*
 * Keeps one connection to the cloud lobby service alive across scene loads, sends requests on it
 * and turns incoming messages into UI callbacks. AuthenticateRoutine resets the shared
 * ServiceState, starts a ServiceClient at the endpoint chosen by the service mode and sends the
 * credentials, and OnAuthenticate stores the reply. Each frame Update drains received messages:
 * those with a positive ResponseKey can complete the single pending request, and the rest go
 * through the ServiceClientMessageProcessor built in Awake to instance handlers or straight to the
 * static UICallbackStack fields. SendWithResponse queues keyed requests that Update sends one at a
 * time with a timeout, while Send writes at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class ServiceClient2 : SingletonObject<ServiceClient2>
{
	/// <summary>
	/// Starts as WestEurope, the enum's zero value, until SetServiceModeFromString changes it.
	/// </summary>
	private ServiceClientMode _serviceMode;

	private ServiceClientMessageProcessor _processor;

	/// <summary>
	/// Everything tied to one connection; because it is a struct held in this field, assigning
	/// default clears every member at once, which errors, OnDestroy and each new authentication do.
	/// </summary>
	private ServiceClient2.ServiceState _state;

	/// <summary>
	/// Cleared when an authentication attempt starts and set by any Authenticate reply, success or
	/// failure; AuthenticateRoutine polls it to stop waiting.
	/// </summary>
	private bool _authenticateReplied;

	/// <summary>
	/// Each static stack passes an event only to the callback most recently pushed by UI code; with
	/// nothing pushed the event is dropped.
	/// </summary>
	public static UICallbackStack<FENVIBEXCloudService.Authenticate> Authenticated = new UICallbackStack<FENVIBEXCloudService.Authenticate>("Authenticate");

	public static UICallbackStack<FENVIBEXCloudService.Dialog> Dialog = new UICallbackStack<FENVIBEXCloudService.Dialog>("Dialog");

	public static UICallbackStack<FENVIBEXCloudService.News[]> NewsUpdate = new UICallbackStack<FENVIBEXCloudService.News[]>("NewsUpdate");

	public static UICallbackStack<FENVIBEXCloudService.Notice[]> NoticeUpdate = new UICallbackStack<FENVIBEXCloudService.Notice[]>("NoticeUpdate");

	public static UICallbackStack<FENVIBEXCloudService.StatisticsListing> StatisticsUpdate = new UICallbackStack<FENVIBEXCloudService.StatisticsListing>("StatisticsUpdate");

	public static UICallbackStack FriendsListChanged = new UICallbackStack("FriendsListChanged");

	public static UICallbackStack FriendsListInvitesChanged = new UICallbackStack("FriendsListInvitesChanged");

	public static UICallbackStack<FENVIBEXCloudService.MatchmakingStatus> MatchmakingStatus = new UICallbackStack<FENVIBEXCloudService.MatchmakingStatus>("MatchmakingStatus");

	public static UICallbackStack<FENVIBEXCloudService.MatchmakingGroupUpdate> MatchmakingGroupUpdate = new UICallbackStack<FENVIBEXCloudService.MatchmakingGroupUpdate>("MatchmakingGroupUpdate");

	public static UICallbackStack<FENVIBEXCloudService.MatchmakingGroupInvite> MatchmakingGroupInvite = new UICallbackStack<FENVIBEXCloudService.MatchmakingGroupInvite>("MatchmakingGroupInvite");

	public static UICallbackStack<FENVIBEXCloudService.LobbyReadyCheck> LobbyReadyCheck = new UICallbackStack<FENVIBEXCloudService.LobbyReadyCheck>("LobbyReadyCheck");

	public static UICallbackStack<FENVIBEXCloudService.LobbyError> LobbyError = new UICallbackStack<FENVIBEXCloudService.LobbyError>("LobbyError");

	public static UICallbackStack<FENVIBEXCloudService.LobbyOpen> LobbyOpen = new UICallbackStack<FENVIBEXCloudService.LobbyOpen>("LobbyOpen");

	public static UICallbackStack<FENVIBEXCloudService.LobbyCharacterSelect> LobbyCharacterSelect = new UICallbackStack<FENVIBEXCloudService.LobbyCharacterSelect>("LobbyCharacterSelect");

	public static UICallbackStack<FENVIBEXCloudService.LobbyGameStarting> LobbyGameStarting = new UICallbackStack<FENVIBEXCloudService.LobbyGameStarting>("LobbyGameStarting");

	public static UICallbackStack<FENVIBEXCloudService.LobbyGameRunning> LobbyGameRunning = new UICallbackStack<FENVIBEXCloudService.LobbyGameRunning>("LobbyGameRunning");

	public static UICallbackStack<FENVIBEXCloudService.LobbyChatMessage> LobbyChatMessage = new UICallbackStack<FENVIBEXCloudService.LobbyChatMessage>("LobbyChatMessage");

	public static UICallbackStack<FENVIBEXCloudService.LobbyPlayerUpdate> LobbyPlayerUpdate = new UICallbackStack<FENVIBEXCloudService.LobbyPlayerUpdate>("LobbyPlayerUpdate");

	public bool IsAuthenticated
	{
		get
		{
			// A failed Authenticate reply nulls _state.Authenticate, so this turns false even
			// while the connection is still running.
			return this._state.ServiceClient != null && this._state.Authenticate != null && this._state.ServiceClient.Running;
		}
	}

	public bool AuthenticateReplied
	{
		get
		{
			return this._authenticateReplied;
		}
	}

	public Guid LobbyId
	{
		get
		{
			return this._state.LobbyId;
		}
	}

	public bool InLobby
	{
		get
		{
			// LobbyId is set only in OnLobbyOpen and returns to Guid.Empty whenever the state is
			// reset.
			return this._state.LobbyId != Guid.Empty;
		}
	}

	public string Username
	{
		get
		{
			// Empty before any authentication attempt and after a reset.
			return this._state.Username ?? string.Empty;
		}
	}

	public string LastWhisperUsername
	{
		get
		{
			return this._state.LastWhisperUsername ?? string.Empty;
		}
	}

	public FENVIBEXCloudService.FriendList FriendList
	{
		get
		{
			return this._state.FriendList;
		}
	}

	public FENVIBEXCloudService.FriendListInvites FriendListInvites
	{
		get
		{
			return this._state.FriendListInvites;
		}
	}

	public FENVIBEXCloudService.FriendListStatus FriendListStatus
	{
		get
		{
			return this._state.FriendListStatus;
		}
	}

	public Guid AccountId
	{
		get
		{
			// Guid.Empty unless IsAuthenticated holds.
			return (!this.IsAuthenticated) ? Guid.Empty : this._state.Authenticate.AccountId;
		}
	}

	public Guid SessionToken
	{
		get
		{
			// Gives the same value as AccountId.
			return this.AccountId;
		}
	}

	public int Rank
	{
		get
		{
			// -1 from the start of an authentication until a message with a positive Rank arrives;
			// 0 after a reset.
			return this._state.Rank;
		}
	}

	/// <summary>
	/// Enum.Parse is case-sensitive and also accepts numbers, so "4" selects Localhost; an unknown
	/// name or null throws, is caught, and falls back to Localhost with false returned. A number
	/// outside the defined values parses without error, and GetEndPoint then returns null for it.
	/// </summary>
	public bool SetServiceModeFromString(string serviceMode)
	{
		try
		{
			this._serviceMode = (ServiceClientMode)Enum.Parse(typeof(ServiceClientMode), serviceMode);
			Debug.Log("mode is " + serviceMode);
			return true;
		}
		catch (Exception)
		{
			Debug.LogWarning("Invalid service mode " + serviceMode);
			this._serviceMode = ServiceClientMode.Localhost;
			return false;
		}
	}

	/// <summary>
	/// Registers one handler per message type; registering a type twice would throw, because the
	/// processor adds to a Dictionary.
	/// </summary>
	protected void Awake()
	{
		base.Awake();
		this._processor = new ServiceClientMessageProcessor();
		// Some types go straight to a static stack's Invoke; others go to an instance handler that
		// first updates _state.
		this._processor.Add<FENVIBEXCloudService.Dialog>(ServiceClient2.Dialog.Invoke);
		this._processor.Add<FENVIBEXCloudService.Authenticate>(this.OnAuthenticate);
		this._processor.Add<FENVIBEXCloudService.FriendWhisper>(this.OnFriendWhisper);
		this._processor.Add<FENVIBEXCloudService.FriendList>(this.OnFriendList);
		this._processor.Add<FENVIBEXCloudService.FriendListInvites>(this.OnFriendListInvites);
		this._processor.Add<FENVIBEXCloudService.FriendListStatus>(this.OnFriendListStatus);
		this._processor.Add<FENVIBEXCloudService.NewsListing>(this.OnNewsListing);
		this._processor.Add<FENVIBEXCloudService.NoticeListing>(this.OnNoticeListing);
		this._processor.Add<FENVIBEXCloudService.StatisticsListing>(ServiceClient2.StatisticsUpdate.Invoke);
		this._processor.Add<FENVIBEXCloudService.MatchmakingStatus>(ServiceClient2.MatchmakingStatus.Invoke);
		this._processor.Add<FENVIBEXCloudService.MatchmakingGroupUpdate>(ServiceClient2.MatchmakingGroupUpdate.Invoke);
		this._processor.Add<FENVIBEXCloudService.MatchmakingGroupInvite>(ServiceClient2.MatchmakingGroupInvite.Invoke);
		this._processor.Add<FENVIBEXCloudService.MatchmakingReconnectBegin>(this.OnMatchmakingReconnectBegin);
		this._processor.Add<FENVIBEXCloudService.MatchmakingReconnectEnd>(this.OnMatchmakingReconnectEnd);
		this._processor.Add<FENVIBEXCloudService.LobbyOpen>(this.OnLobbyOpen);
		this._processor.Add<FENVIBEXCloudService.LobbyReadyCheck>(ServiceClient2.LobbyReadyCheck.Invoke);
		this._processor.Add<FENVIBEXCloudService.LobbyCharacterSelect>(ServiceClient2.LobbyCharacterSelect.Invoke);
		this._processor.Add<FENVIBEXCloudService.LobbyGameStarting>(ServiceClient2.LobbyGameStarting.Invoke);
		this._processor.Add<FENVIBEXCloudService.LobbyGameRunning>(ServiceClient2.LobbyGameRunning.Invoke);
		this._processor.Add<FENVIBEXCloudService.LobbyError>(this.OnLobbyError);
		this._processor.Add<FENVIBEXCloudService.LobbyChatMessage>(this.OnLobbyChatMessage);
		this._processor.Add<FENVIBEXCloudService.LobbyPlayerUpdate>(ServiceClient2.LobbyPlayerUpdate.Invoke);
		// Keeps this object, and so the connection and the keep-alive loop started next, alive
		// through scene loads.
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		base.StartCoroutine(this.KeepAliveRoutine());
	}

	/// <summary>
	/// The friend list and the friend status each carry a version, and FriendsListChanged fires
	/// only when the two agree. Otherwise both are requested again; with list version 5 and status
	/// version 4, a FriendListRequest with ListVersion 5 and StatusVersion 4 goes out and no event
	/// fires until a matching pair arrives.
	/// </summary>
	private void OnFriendList(FENVIBEXCloudService.FriendList message)
	{
		this._state.FriendList = message;
		// AuthenticateRoutine creates empty list and status objects before any message can be
		// received, so neither is null here.
		if (this._state.FriendListStatus.Version == this._state.FriendList.Version)
		{
			ServiceClient2.FriendsListChanged.Invoke();
		}
		else
		{
			this.Send(new FENVIBEXCloudService.FriendListRequest
			{
				ListVersion = this._state.FriendList.Version,
				StatusVersion = this._state.FriendListStatus.Version
			});
		}
	}

	private void OnFriendListInvites(FENVIBEXCloudService.FriendListInvites message)
	{
		this._state.FriendListInvites = message;
		ServiceClient2.FriendsListInvitesChanged.Invoke();
	}

	/// <summary>
	/// Mirror of OnFriendList for the status half, using the same version check.
	/// </summary>
	private void OnFriendListStatus(FENVIBEXCloudService.FriendListStatus message)
	{
		this._state.FriendListStatus = message;
		if (this._state.FriendListStatus.Version == this._state.FriendList.Version)
		{
			ServiceClient2.FriendsListChanged.Invoke();
		}
		else
		{
			this.Send(new FENVIBEXCloudService.FriendListRequest
			{
				ListVersion = this._state.FriendList.Version,
				StatusVersion = this._state.FriendListStatus.Version
			});
		}
	}

	private void OnMatchmakingReconnectEnd(FENVIBEXCloudService.MatchmakingReconnectEnd message)
	{
	}

	private void OnMatchmakingReconnectBegin(FENVIBEXCloudService.MatchmakingReconnectBegin message)
	{
	}

	private void OnLobbyOpen(FENVIBEXCloudService.LobbyOpen message)
	{
		// Stored before listeners run, so they and any Send they make already see the new lobby
		// id.
		this._state.LobbyId = message.LobbyId;
		ServiceClient2.LobbyOpen.Invoke(message);
	}

	private void OnAuthenticate(FENVIBEXCloudService.Authenticate message)
	{
		// Any reply ends the wait in AuthenticateRoutine; only a successful one is kept, and
		// listeners get the message either way.
		this._authenticateReplied = true;
		if (message.Success)
		{
			this._state.Authenticate = message;
		}
		else
		{
			this._state.Authenticate = null;
		}
		ServiceClient2.Authenticated.Invoke(message);
	}

	private void OnNewsListing(FENVIBEXCloudService.NewsListing message)
	{
		ServiceClient2.NewsUpdate.Invoke(message.News);
	}

	private void OnNoticeListing(FENVIBEXCloudService.NoticeListing message)
	{
		ServiceClient2.NoticeUpdate.Invoke(message.Notices);
	}

	private void OnFriendWhisper(FENVIBEXCloudService.FriendWhisper message)
	{
		// Only recorded for LastWhisperUsername; no UI event is raised.
		this._state.LastWhisperUsername = message.Username;
	}

	/// <summary>
	/// Drops the connection but keeps Username and Password in the state, so AttemptReauth can
	/// still log in again with them.
	/// </summary>
	public void DestroyAuthState()
	{
		if (this._state.ServiceClient != null)
		{
			this._state.ServiceClient.Shutdown();
		}
		this._state.ServiceClient = null;
	}

	private void OnLobbyError(FENVIBEXCloudService.LobbyError message)
	{
	}

	private void OnLobbyChatMessage(FENVIBEXCloudService.LobbyChatMessage message)
	{
		ServiceClient2.LobbyChatMessage.Invoke(message);
	}

	private void OnDestroy()
	{
		if (this._state.ServiceClient != null)
		{
			this._state.ServiceClient.Shutdown();
		}
		// Clears the credentials too, so AttemptReauth does nothing afterwards.
		this._state = default(ServiceClient2.ServiceState);
	}

	/// <summary>
	/// Pumps the connection once per frame: handle errors, drain messages, expire the pending
	/// request, then send the next queued one.
	/// </summary>
	private void Update()
	{
		if (this._state.ServiceClient != null)
		{
			// A client error clears the whole state, including the request queue, so queued and
			// pending callbacks never run.
			if (this._state.ServiceClient.Error != null)
			{
				this._state.ServiceClient.Shutdown();
				this._state = default(ServiceClient2.ServiceState);
				return;
			}
			FENVIBEXCloudService.Message message;
			// Loops until Recv reports no more, so every message received so far is handled this
			// frame.
			while (this._state.ServiceClient.Recv(out message))
			{
				// Any message can carry the player's rank; only positive values replace the stored
				// one.
				if (message.Rank > 0)
				{
					this._state.Rank = message.Rank;
				}
				// Keyed messages are replies: one that doesn't match the pending request's key is
				// discarded and never reaches the processor.
				if (message.ResponseKey > 0)
				{
					if (this._state.RequestPending.Request != null && this._state.RequestPending.Request.ResponseKey == message.ResponseKey)
					{
						try
						{
							// A Dialog reply goes in as the third argument with a null response,
							// which is how the caller learns the server refused the request.
							if (message is FENVIBEXCloudService.Dialog)
							{
								this._state.RequestPending.Callback(this._state.RequestPending.Request, null, message as FENVIBEXCloudService.Dialog);
							}
							else
							{
								this._state.RequestPending.Callback(this._state.RequestPending.Request, message, null);
							}
						}
						catch (Exception)
						{
						}
						finally
						{
							// Cleared whether or not the callback threw, so the queue keeps
							// moving.
							this._state.RequestPending = default(ServiceClient2.ServiceRequest);
						}
					}
				}
				else
				{
					this._processor.Process(message);
				}
			}
			// No catch here: if this callback throws, the pending request is still cleared by
			// finally, but the exception leaves Update and the queue step below is skipped this
			// frame.
			if (this._state.RequestPending.Request != null && this._state.RequestPending.Timeout < Time.realtimeSinceStartup)
			{
				try
				{
					this._state.RequestPending.Callback(this._state.RequestPending.Request, null, new FENVIBEXCloudService.Dialog
					{
						Message = "Request to server timed out"
					});
				}
				finally
				{
					this._state.RequestPending = default(ServiceClient2.ServiceRequest);
				}
			}
			// At most one keyed request is in flight, sent in FIFO order. Its deadline was set at
			// enqueue time, so queue wait counts: enqueued at 10 s with timeout 2 and sent at 11.5
			// s, it times out at 12 s.
			if (this._state.RequestPending.Request == null && this._state.RequestQueue.Count > 0)
			{
				this._state.RequestPending = this._state.RequestQueue.Dequeue();
				this._state.ServiceClient.Send(this._state.RequestPending.Request);
			}
		}
	}

	/// <summary>
	/// Sent without a response key; a StatisticsListing received later goes through the processor
	/// to StatisticsUpdate listeners.
	/// </summary>
	public void RequestStatisticsUpdate()
	{
		this.Send(new FENVIBEXCloudService.StatisticsListing());
	}

	/// <summary>
	/// A NewsListing received later is unpacked by OnNewsListing into NewsUpdate.
	/// </summary>
	public void RequestNewsUpdate()
	{
		this.Send(new FENVIBEXCloudService.NewsListing());
	}

	/// <summary>
	/// A NoticeListing received later is unpacked by OnNoticeListing into NoticeUpdate.
	/// </summary>
	public void RequestNoticeUpdate()
	{
		this.Send(new FENVIBEXCloudService.NoticeListing());
	}

	public void SubmitFeedback(string category, string header, string message)
	{
		this.Send(new FENVIBEXCloudService.FeedbackSubmit
		{
			Feedback = new FENVIBEXCloudService.Feedback
			{
				Category = category,
				Header = header,
				Message = message
			}
		});
	}

	/// <summary>
	/// Returns the coroutine so callers can yield on it; it ends when a reply arrives or after 10
	/// seconds.
	/// </summary>
	public Coroutine Authenticate(string username, string password)
	{
		return base.StartCoroutine(this.AuthenticateRoutine(username, password));
	}

	public void FindLobby(bool ranked, int gameSize)
	{
		this.Send(new FENVIBEXCloudService.MatchmakingSoloStart
		{
			Ranked = ranked,
			Size = gameSize
		});
	}

	public void FindLobbyCancel()
	{
		this.Send(new FENVIBEXCloudService.MatchmakingCancel());
	}

	public void PlayReadyCheck(FENVIBEXCloudService.LobbyReadyCheck readyCheck, bool ready)
	{
		// Sends the received ready-check object back with its Ready flag changed, rather than
		// building a new message.
		readyCheck.Ready = ready;
		this.Send(readyCheck);
	}

	public void LobbySelectCharacter(int id, bool locked)
	{
		this.Send(new FENVIBEXCloudService.LobbyPickCharacter
		{
			Character = id,
			Locked = locked
		});
	}

	public bool FriendInvite(string username)
	{
		// Sends the same message as FriendInviteAccept, but passes on Send's result.
		return this.Send(new FENVIBEXCloudService.FriendInvite
		{
			Username = username,
			Accept = true
		});
	}

	public void FriendInviteDecline(string username)
	{
		this.Send(new FENVIBEXCloudService.FriendInvite
		{
			Username = username,
			Accept = false
		});
	}

	public void FriendInviteAccept(string username)
	{
		this.Send(new FENVIBEXCloudService.FriendInvite
		{
			Username = username,
			Accept = true
		});
	}

	public void SendWhisper(string username, string message)
	{
		this.Send(new FENVIBEXCloudService.FriendWhisper
		{
			Username = username,
			Message = message
		});
	}

	public void SendLobbyChat(string message)
	{
		// Silently does nothing when not authenticated.
		if (!this.IsAuthenticated)
		{
			return;
		}
		this.Send(new FENVIBEXCloudService.LobbyChatMessage
		{
			Message = message
		});
	}

	public void SendPlayerStats()
	{
	}

	/// <summary>
	/// Returns false only for null. A started ServiceClient is required; with none, the call throws
	/// NullReferenceException.
	/// </summary>
	public bool Send(FENVIBEXCloudService.Message message)
	{
		if (message == null)
		{
			return false;
		}
		FENVIBEXCloudService.LobbyMessage lobbyMessage = message as FENVIBEXCloudService.LobbyMessage;
		// A lobby message left without an id is stamped with the current lobby; one with an id
		// keeps it, and outside a lobby it stays Guid.Empty.
		if (lobbyMessage != null && lobbyMessage.LobbyId == Guid.Empty)
		{
			lobbyMessage.LobbyId = this.LobbyId;
		}
		this._state.ServiceClient.Send(message);
		return true;
	}

	/// <summary>
	/// Does not send: it stamps a fresh key and queues the request for Update, with a deadline
	/// timeout seconds of real time from now. Keys count up from 1 after each state reset, which
	/// keeps them above the zero that Update treats as unkeyed. The queue exists only once
	/// AuthenticateRoutine has run.
	/// </summary>
	public void SendWithResponse<TRequest, TResponse>(FENVIBEXCloudService.Message message, Action<TRequest, TResponse, FENVIBEXCloudService.Dialog> callback, int timeout = 2) where TRequest : FENVIBEXCloudService.Message where TResponse : FENVIBEXCloudService.Message
	{
		if (message == null)
		{
			return;
		}
		int responseKey = this._state.ResponseKey + 1;
		this._state.ResponseKey = responseKey;
		// Overwrites any key already on the message.
		message.ResponseKey = responseKey;
		FENVIBEXCloudService.LobbyMessage lobbyMessage = message as FENVIBEXCloudService.LobbyMessage;
		if (lobbyMessage != null && lobbyMessage.LobbyId == Guid.Empty)
		{
			lobbyMessage.LobbyId = this.LobbyId;
		}
		this._state.RequestQueue.Enqueue(new ServiceClient2.ServiceRequest
		{
			Request = message,
			Timeout = Time.realtimeSinceStartup + timeout,
			Callback = this.SendWithResponse_CallbackWrapper(callback)
		});
	}

	/// <summary>
	/// Adapts a typed callback to the untyped form stored in ServiceRequest. If the request isn't a
	/// TRequest, or a non-null reply isn't a TResponse, the callback is skipped without notice; a
	/// null reply from a timeout or a Dialog passes through.
	/// </summary>
	private Action<FENVIBEXCloudService.Message, FENVIBEXCloudService.Message, FENVIBEXCloudService.Dialog> SendWithResponse_CallbackWrapper<TRequest, TResponse>(Action<TRequest, TResponse, FENVIBEXCloudService.Dialog> callback) where TRequest : FENVIBEXCloudService.Message where TResponse : FENVIBEXCloudService.Message
	{
		return delegate(FENVIBEXCloudService.Message req, FENVIBEXCloudService.Message rep, FENVIBEXCloudService.Dialog dialog)
		{
			if (!(req is TRequest))
			{
				return;
			}
			if (rep != null && !(rep is TResponse))
			{
				return;
			}
			callback(req as TRequest, rep as TResponse, dialog);
		};
	}

	/// <summary>
	/// Runs for the component's lifetime. WaitForSeconds uses scaled game time, so with
	/// Time.timeScale at 0 no keep-alives are sent.
	/// </summary>
	private IEnumerator KeepAliveRoutine()
	{
		for (;;)
		{
			if (this.IsAuthenticated)
			{
				this.Send(new FENVIBEXCloudService.KeepAlive());
			}
			yield return new WaitForSeconds(8f);
		}
	}

	/// <summary>
	/// Localhost uses the loopback address; the regional modes resolve a host name through
	/// DNSLookup; a failed lookup or an unmatched mode gives null.
	/// </summary>
	private IPEndPoint GetEndPoint()
	{
		try
		{
			switch (this._serviceMode)
			{
			case ServiceClientMode.Localhost:
				return new IPEndPoint(IPAddress.Loopback, 10100);
			case ServiceClientMode.WestEurope:
				return this.DNSLookup("lobby-europe.example");
			case ServiceClientMode.USCentral:
				return this.DNSLookup("lobby-america.example");
			case ServiceClientMode.SoutheastAsia:
				return this.DNSLookup("lobby-asia.example");
			case ServiceClientMode.Brazil:
				return this.DNSLookup("lobby-southamerica.example");
			}
		}
		catch (Exception ex)
		{
			Debug.LogWarning(ex.ToString());
		}
		return null;
	}

	/// <summary>
	/// Public wrapper around ParseEndPoint; bad input throws FormatException.
	/// </summary>
	public IPEndPoint ParseServerEndPoint(string endpoint)
	{
		return ServiceClient2.ParseEndPoint(endpoint);
	}

	/// <summary>
	/// Takes the first IPv4 address in the result and uses port 10100, as Localhost does; an
	/// IPv6-only result or a lookup error gives null.
	/// </summary>
	private IPEndPoint DNSLookup(string hostname)
	{
		try
		{
			IPHostEntry hostEntry = Dns.GetHostEntry(hostname);
			IPAddress[] addressList = hostEntry.AddressList;
			for (int i = 0; i < addressList.Length; i++)
			{
				IPAddress ipaddress = addressList[i];
				if (ipaddress.AddressFamily == AddressFamily.InterNetwork)
				{
					return new IPEndPoint(ipaddress, 10100);
				}
			}
		}
		catch (Exception ex)
		{
			Debug.LogWarning(ex.ToString());
		}
		return null;
	}

	/// <summary>
	/// Reuses the credentials kept in the state and stops at once if either is empty, as after
	/// OnDestroy or an error reset.
	/// </summary>
	public IEnumerator AttemptReauth()
	{
		if (string.IsNullOrEmpty(this._state.Username))
		{
			yield break;
		}
		if (string.IsNullOrEmpty(this._state.Password))
		{
			yield break;
		}
		yield return base.StartCoroutine(this.AuthenticateRoutine(this._state.Username, this._state.Password));
	}

	private IEnumerator AuthenticateRoutine(string username, string password)
	{
		// Any earlier connection is closed before a new one is opened.
		if (this._state.ServiceClient != null)
		{
			this._state.ServiceClient.Shutdown();
			this._state.ServiceClient = null;
		}
		IPEndPoint ep = this.GetEndPoint();
		// Without an endpoint the whole state is cleared, forgetting any earlier login, and no
		// Authenticated callback fires.
		if (ep == null)
		{
			this._state = default(ServiceClient2.ServiceState);
			yield break;
		}
		// Cleared before sending, so a reply from an earlier attempt can't end this wait early.
		this._authenticateReplied = false;
		this._state = default(ServiceClient2.ServiceState);
		this._state.Rank = -1;
		this._state.Username = username;
		this._state.Password = password;
		// Empty friend objects keep the version comparisons in OnFriendList and OnFriendListStatus
		// from meeting null.
		this._state.FriendList = new FENVIBEXCloudService.FriendList();
		this._state.FriendListStatus = new FENVIBEXCloudService.FriendListStatus();
		this._state.FriendListInvites = new FENVIBEXCloudService.FriendListInvites();
		this._state.RequestQueue = new Queue<ServiceClient2.ServiceRequest>();
		this._state.ServiceClient = new FENVIBEXCloudService.ServiceClient();
		// The type model is set before Start.
		this._state.ServiceClient.TypeModel = new ZalmeVex();
		this._state.ServiceClient.Start(ep);
		this._state.ServiceClient.Send(new FENVIBEXCloudService.Authenticate
		{
			Username = username,
			Password = password
		});
		// Polls once a frame for up to 10 seconds of real time; on timeout the routine just ends,
		// with no callback and with the client still running.
		float timeout = Time.realtimeSinceStartup + 10f;
		while (timeout > Time.realtimeSinceStartup)
		{
			if (this._authenticateReplied)
			{
				yield break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Expects exactly "address:port" with an IPv4 literal; an IPv6 address holds colons, so the
	/// split gives more than two parts and is rejected.
	/// </summary>
	private static IPEndPoint ParseEndPoint(string endpoint)
	{
		string[] parts = endpoint.Split(new char[]
		{
			':'
		});
		if (parts.Length != 2)
		{
			throw new FormatException("Invalid endpoint format");
		}
		IPAddress address;
		if (!IPAddress.TryParse(parts[0], out address))
		{
			throw new FormatException("Invalid ip-adress");
		}
		int port;
		// NumberStyles.None rejects signs and whitespace, so "+80" fails; a parsed number above
		// 65535 passes here and is rejected by the IPEndPoint constructor instead.
		if (!int.TryParse(parts[1], NumberStyles.None, NumberFormatInfo.CurrentInfo, out port))
		{
			throw new FormatException("Invalid port");
		}
		return new IPEndPoint(address, port);
	}

	private struct ServiceState
	{
		public FENVIBEXCloudService.ServiceClient ServiceClient;

		public FENVIBEXCloudService.Authenticate Authenticate;

		public string Username;

		public string Password;

		public string LastWhisperUsername;

		public FENVIBEXCloudService.FriendList FriendList;

		public FENVIBEXCloudService.FriendListInvites FriendListInvites;

		public FENVIBEXCloudService.FriendListStatus FriendListStatus;

		public Guid LobbyId;

		public int Rank;

		public int ResponseKey;

		/// <summary>
		/// A default value, whose Request is null, means no request is in flight.
		/// </summary>
		public ServiceClient2.ServiceRequest RequestPending;

		/// <summary>
		/// Null until AuthenticateRoutine creates it.
		/// </summary>
		public Queue<ServiceClient2.ServiceRequest> RequestQueue;
	}

	private struct ServiceRequest
	{
		/// <summary>
		/// Absolute deadline, compared against Time.realtimeSinceStartup.
		/// </summary>
		public float Timeout;

		public FENVIBEXCloudService.Message Request;

		public Action<FENVIBEXCloudService.Message, FENVIBEXCloudService.Message, FENVIBEXCloudService.Dialog> Callback;
	}
}
