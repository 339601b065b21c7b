// Replaces Photon PUN: PhotonNetwork, the static API of the client: connect, lobby, rooms, players, events, instantiation and state.
using ExitGames.Client.Photon;
using UnityEngine;

public static class PhotonNetwork
{
	internal const int MAX_VIEW_IDS = 1000;

	public delegate void EventCallback(byte eventCode, object content, int senderId);

	/// <summary>Receives the events raised in the room (by the room server or other players).</summary>
	public static EventCallback OnEventCall;

	public static readonly NetworkingPeer networkingPeer;

	private static bool isOfflineMode;
	private static bool isMessageQueueRunningField = true;

	static PhotonNetwork()
	{
		networkingPeer = new NetworkingPeer();
		EnsureHandler();
	}

	/// <summary>
	/// Makes the "PhotonMono" object with the PhotonHandler that dispatches the messages, again if it was
	/// destroyed.
	/// </summary>
	internal static void EnsureHandler()
	{
		if (PhotonHandler.SP == null)
		{
			GameObject photonGO = new GameObject("PhotonMono");
			PhotonHandler.SP = photonGO.AddComponent<PhotonHandler>();
			Object.DontDestroyOnLoad(photonGO);
		}
	}

	public static AuthenticationValues AuthValues { get; set; }

	public static bool offlineMode
	{
		get { return isOfflineMode; }
		set
		{
			if (value == isOfflineMode)
			{
				return;
			}
			if (value && connected)
			{
				Debug.LogError("Can't start OFFLINE mode while connected!");
				return;
			}
			isOfflineMode = value;
			networkingPeer.mLocalActor.ChangeLocalID(-1);
			if (isOfflineMode)
			{
				NetworkingPeer.SendMonoMessage("OnConnectedToMaster");
			}
		}
	}

	/// <summary>While false, no incoming message is dispatched (nor callback sent); they wait.</summary>
	public static bool isMessageQueueRunning
	{
		get { return isMessageQueueRunningField; }
		set { isMessageQueueRunningField = value; }
	}

	public static PhotonPlayer player
	{
		get { return networkingPeer.mLocalActor; }
	}

	public static PhotonPlayer[] playerList
	{
		get { return networkingPeer.PlayerList; }
	}

	public static string playerName
	{
		get { return networkingPeer.mLocalActor.name; }
		set { networkingPeer.mLocalActor.name = value; }
	}

	public static Room room
	{
		get { return networkingPeer.CurrentRoom; }
	}

	public static TypedLobby lobby
	{
		get { return networkingPeer.lobby; }
		set { networkingPeer.lobby = value; }
	}

	public static bool inRoom
	{
		get { return connectionStateDetailed == ClientState.Joined; }
	}

	internal static bool isMasterClient
	{
		get { return offlineMode || (networkingPeer.CurrentRoom != null && networkingPeer.MasterClientId == player.ID); }
	}

	public static bool connected
	{
		get
		{
			if (offlineMode)
			{
				return true;
			}
			ClientState state = networkingPeer.State;
			return !networkingPeer.IsDisconnected && state != ClientState.Disconnecting && state != ClientState.ConnectingToMasterserver;
		}
	}

	public static bool connectedAndReady
	{
		get
		{
			if (!connected)
			{
				return false;
			}
			if (offlineMode)
			{
				return true;
			}
			switch (connectionStateDetailed)
			{
				case ClientState.Joining:
				case ClientState.Leaving:
				case ClientState.ConnectingToGameserver:
				case ClientState.ConnectingToNameServer:
				case ClientState.Authenticating:
					return false;
			}
			return true;
		}
	}

	/// <summary>Carries the game's ConnectionState: Disconnected, Connecting, Connected or Disconnecting.</summary>
	public static PhotonEnumValue connectionState
	{
		get
		{
			if (offlineMode)
			{
				return ConnectionState.Connected;
			}
			switch (networkingPeer.State)
			{
				case ClientState.PeerCreated:
				case ClientState.Disconnected:
					return ConnectionState.Disconnected;
				case ClientState.ConnectingToMasterserver:
					return ConnectionState.Connecting;
				case ClientState.Disconnecting:
					return ConnectionState.Disconnecting;
			}
			return ConnectionState.Connected;
		}
	}

	public static ClientState connectionStateDetailed
	{
		get
		{
			if (offlineMode)
			{
				return networkingPeer.CurrentRoom != null ? ClientState.Joined : ClientState.ConnectedToMaster;
			}
			return networkingPeer.State;
		}
	}

	internal static int ServerTimestamp
	{
		// This is the local machine's tick count, whereas PUN returns the server's synchronized
		// time, so values here differ between machines.
		get { return System.Environment.TickCount; }
	}

	/// <summary>
	/// Connects to the master server at that address (kept as given: "address:port", or the address
	/// alone for port 0). The room server runs in this process, so nothing is dialled.
	/// </summary>
	public static bool ConnectToMaster(string masterServerAddress, int port, string appID, string gameVersion)
	{
		if (!networkingPeer.IsDisconnected)
		{
			Debug.LogWarning("ConnectToMaster() failed. Can only connect while in state 'Disconnected'. Current state: " + networkingPeer.State);
			return false;
		}
		if (offlineMode)
		{
			offlineMode = false;
			Debug.LogWarning("ConnectToMaster() disabled the offline mode. No longer offline.");
		}
		if (!isMessageQueueRunning)
		{
			isMessageQueueRunning = true;
			Debug.LogWarning("ConnectToMaster() enabled isMessageQueueRunning. Needs to be able to dispatch incoming messages.");
		}
		// appID and gameVersion are never used, whereas PUN hands them to the peer before
		// connecting.
		networkingPeer.MasterServerAddress = port == 0 ? masterServerAddress : masterServerAddress + ":" + port;
		return networkingPeer.Connect(networkingPeer.MasterServerAddress, ServerConnection.MasterServer);
	}

	public static void Disconnect()
	{
		if (offlineMode)
		{
			offlineMode = false;
			NetworkingPeer.SendMonoMessage("OnDisconnectedFromPhoton");
			return;
		}
		networkingPeer.Disconnect();
	}

	public static bool JoinLobby()
	{
		return JoinLobby(null);
	}

	public static bool JoinLobby(TypedLobby typedLobby)
	{
		if (connected && networkingPeer.Server == ServerConnection.MasterServer && networkingPeer.CurrentRoom == null)
		{
			if (typedLobby == null)
			{
				typedLobby = TypedLobby.Default;
			}
			// The lobby is not passed on here, whereas PUN sends it with the join operation.
			bool sent = networkingPeer.OpJoinLobby();
			if (sent)
			{
				networkingPeer.lobby = typedLobby;
			}
			return sent;
		}
		return false;
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!CanJoinOrCreate("CreateRoom"))
		{
			return false;
		}
		// typedLobby is ignored, whereas PUN creates the room in that lobby.
		return networkingPeer.OpJoinRoom(roomName, roomOptions, true, false);
	}

	public static bool JoinRoom(string roomName)
	{
		if (!CanJoinOrCreate("JoinRoom"))
		{
			return false;
		}
		if (string.IsNullOrEmpty(roomName))
		{
			Debug.LogError("JoinRoom failed. A roomname is required. If you don't know one, how will you join?");
			return false;
		}
		return networkingPeer.OpJoinRoom(roomName, null, false, true);
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!CanJoinOrCreate("JoinOrCreateRoom"))
		{
			return false;
		}
		if (string.IsNullOrEmpty(roomName))
		{
			Debug.LogError("JoinOrCreateRoom failed. A roomname is required. If you don't know one, how will you join?");
			return false;
		}
		// typedLobby is ignored here too.
		return networkingPeer.OpJoinRoom(roomName, roomOptions, true, true);
	}

	private static bool CanJoinOrCreate(string operation)
	{
		ClientState state = networkingPeer.State;
		if (state != ClientState.ConnectedToMaster && state != ClientState.JoinedLobby)
		{
			Debug.LogError(operation + " failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster. State: " + state);
			return false;
		}
		return true;
	}

	public static bool LeaveRoom()
	{
		if (networkingPeer.CurrentRoom == null)
		{
			Debug.LogWarning("PhotonNetwork.room is null. You don't have to call LeaveRoom() when you're not in one. State: " + connectionStateDetailed);
			return false;
		}
		return networkingPeer.OpLeave();
	}

	/// <summary>
	/// Pauses the dispatch of messages and loads the level; CombatManager resumes it through
	/// networkingPeer.NewSceneLoaded.
	/// </summary>
	public static void LoadLevel(string levelName)
	{
		networkingPeer.loadingLevelAndPausedNetwork = true;
		isMessageQueueRunning = false;
		Application.LoadLevel(levelName);
	}

	/// <summary>The round trip time to the room server, which runs in this process.</summary>
	public static int GetPing()
	{
		// This always returns 0, whereas PUN returns the measured round trip time.
		return 0;
	}

	public static bool RaiseEvent(byte eventCode, object eventContent, bool sendReliable, RaiseEventOptions options)
	{
		if (!inRoom || eventCode >= 200)
		{
			Debug.LogWarning("RaiseEvent() failed. Your event is not being sent! Check if your are in a Room and the eventCode must be less than 200 (0..199).");
			return false;
		}
		return networkingPeer.OpRaiseEvent(eventCode, eventContent, sendReliable, options);
	}

	/// <summary>
	/// Instantiates the prefab from Resources, owned by the local player; its PhotonViews (one is added
	/// when it has none) get view ids of that player.
	/// </summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		if (!connected || (!offlineMode && !inRoom))
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room. Current connectionStateDetailed: " + connectionStateDetailed);
			return null;
		}
		// group is ignored, whereas PUN gives it to the PhotonViews of the new object.
		return networkingPeer.DoInstantiate(prefabName, position, rotation);
	}

	public static void Destroy(GameObject targetGo)
	{
		if (targetGo != null)
		{
			networkingPeer.RemoveInstantiatedGO(targetGo);
		}
	}

	public static void DestroyPlayerObjects(PhotonPlayer targetPlayer)
	{
		if (targetPlayer == null)
		{
			Debug.LogError("DestroyPlayerObjects() failed, cause parameter 'targetPlayer' was null.");
			return;
		}
		if (targetPlayer.ID != player.ID && !isMasterClient)
		{
			Debug.LogError("DestroyPlayerObjects() failed, cause players can only destroy their own GameObjects. A Master Client can destroy anyone's. This is master: " + isMasterClient);
			return;
		}
		networkingPeer.DestroyPlayerObjects(targetPlayer.ID);
	}
}
