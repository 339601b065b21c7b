// Replaces Photon PUN: NetworkingPeer, the client's connection to the room server: its state, the operations it sends and the messages it dispatches.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Operations go to the in-process LocalRoomServer; their results come back as incoming messages that
/// PhotonHandler dispatches once per frame while PhotonNetwork.isMessageQueueRunning, so callbacks
/// arrive on later frames, as from a server.
/// </summary>
public class NetworkingPeer
{
	private List<Action> incoming = new List<Action>();
	private ServerConnection server = ServerConnection.MasterServer;
	private bool isInitialConnect;
	private LocalRoomServer.RoomRecord roomRecord;
	private readonly Dictionary<int, GameObject> instantiatedObjects = new Dictionary<int, GameObject>();
	private int lastUsedViewSubId;

	internal readonly PhotonPlayer mLocalActor = new PhotonPlayer(true, -1, string.Empty);
	internal Room CurrentRoom;
	internal TypedLobby lobby = TypedLobby.Default;

	public NetworkingPeer()
	{
		State = ClientState.PeerCreated;
		MasterServerAddress = string.Empty;
	}

	public ClientState State { get; internal set; }

	/// <summary>The master server's address as the game gave it: "host:port", or the host alone for port 0.</summary>
	public string MasterServerAddress { get; internal set; }

	public PhotonEnumValue Server
	{
		get { return server; }
	}

	public bool loadingLevelAndPausedNetwork;

	/// <summary>The room server's record of the room the client is in; null outside one.</summary>
	internal LocalRoomServer.RoomRecord Record
	{
		get { return CurrentRoom != null ? roomRecord : null; }
	}

	internal bool IsDisconnected
	{
		get { return State == ClientState.PeerCreated || State == ClientState.Disconnected; }
	}

	public bool Connect(string serverAddress, PhotonEnumValue type)
	{
		if (State == ClientState.Disconnecting)
		{
			Debug.LogError("Connect() failed. Can't connect while disconnecting (still). Current state: " + State);
			return false;
		}
		isInitialConnect = IsDisconnected;
		server = (ServerConnection)type.Value;
		if (server == ServerConnection.MasterServer)
		{
			MasterServerAddress = serverAddress;
		}
		State = ClientState.ConnectingToMasterserver;
		Enqueue(OnConnected);
		return true;
	}

	private void OnConnected()
	{
		if (State != ClientState.ConnectingToMasterserver)
		{
			return;
		}
		State = ClientState.Authenticating;
		mLocalActor.UserId = PhotonNetwork.AuthValues != null ? PhotonNetwork.AuthValues.UserId : null;
		if (isInitialConnect)
		{
			isInitialConnect = false;
			SendMonoMessage("OnConnectedToPhoton");
		}
		Enqueue(OnAuthenticated);
	}

	private void OnAuthenticated()
	{
		if (State != ClientState.Authenticating)
		{
			return;
		}
		State = ClientState.ConnectedToMaster;
		server = ServerConnection.MasterServer;
		SendMonoMessage("OnConnectedToMaster");
	}

	public void Disconnect()
	{
		if (IsDisconnected)
		{
			Debug.LogWarning("Can't execute Disconnect() while not connected. Nothing changed. State: " + State);
			return;
		}
		State = ClientState.Disconnecting;
		Enqueue(OnDisconnected);
	}

	private void OnDisconnected()
	{
		if (CurrentRoom != null)
		{
			LeftRoomCleanup();
		}
		State = ClientState.Disconnected;
		server = ServerConnection.MasterServer;
		SendMonoMessage("OnDisconnectedFromPhoton");
	}

	/// <summary>
	/// A custom operation for the server; the room server here has none, so it only reports whether it
	/// could be sent.
	/// </summary>
	public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
	{
		return !IsDisconnected && State != ClientState.Disconnecting;
	}

	/// <summary>
	/// Sets the loaded level in the room properties when PhotonNetwork.automaticallySyncScene is on; it
	/// is off (the game never turns it on), so this does nothing.
	/// </summary>
	public void SetLevelInPropsIfSynced(object levelId)
	{
	}

	public void NewSceneLoaded()
	{
		if (loadingLevelAndPausedNetwork)
		{
			loadingLevelAndPausedNetwork = false;
			PhotonNetwork.isMessageQueueRunning = true;
		}
		List<int> gone = new List<int>();
		foreach (KeyValuePair<int, GameObject> pair in instantiatedObjects)
		{
			if (pair.Value == null)
			{
				gone.Add(pair.Key);
			}
		}
		for (int i = 0; i < gone.Count; i++)
		{
			instantiatedObjects.Remove(gone[i]);
		}
	}

	internal bool OpJoinLobby()
	{
		Enqueue(delegate
		{
			if (State != ClientState.ConnectedToMaster && State != ClientState.JoinedLobby)
			{
				return;
			}
			State = ClientState.JoinedLobby;
			SendMonoMessage("OnJoinedLobby");
		});
		return true;
	}

	/// <summary>
	/// Creates and/or joins a room on the room server; OnCreatedRoom and OnJoinedRoom follow, or
	/// OnPhotonCreateRoomFailed / OnPhotonJoinRoomFailed with the error code and message.
	/// </summary>
	internal bool OpJoinRoom(string roomName, RoomOptions options, bool create, bool join)
	{
		ClientState before = State;
		State = ClientState.Joining;
		Enqueue(delegate
		{
			if (State != ClientState.Joining)
			{
				return;
			}
			LocalRoomServer.RoomRecord record;
			bool created = false;
			short code;
			if (join && (!create || LocalRoomServer.Exists(roomName)))
			{
				code = LocalRoomServer.JoinRoom(roomName, mLocalActor, out record);
			}
			else
			{
				code = LocalRoomServer.CreateRoom(roomName, options, mLocalActor, out record);
				created = code == 0;
			}
			if (code != 0)
			{
				State = before;
				string message = code == LocalRoomServer.GameIdAlreadyExists ? "A game with the specified id already exist."
					: code == LocalRoomServer.GameFull ? "Game full"
					: code == LocalRoomServer.GameClosed ? "Game closed" : "Game does not exist";
				Debug.LogWarning((create && !join ? "CreateRoom" : "JoinRoom") + " failed: " + message + " (" + code + ")");
				SendMonoMessage(create && !join ? "OnPhotonCreateRoomFailed" : "OnPhotonJoinRoomFailed", new object[] { code, message });
				return;
			}
			roomRecord = record;
			CurrentRoom = new Room(record.Name);
			CurrentRoom.maxPlayers = record.MaxPlayers;
			CurrentRoom.CacheProperties(record.Properties);
			lastUsedViewSubId = 0;
			State = ClientState.Joined;
			server = ServerConnection.GameServer;
			if (created)
			{
				SendMonoMessage("OnCreatedRoom");
			}
			SendMonoMessage("OnJoinedRoom");
			LocalRoomServer.SendCache(record, null);
		});
		return true;
	}

	internal bool OpLeave()
	{
		State = ClientState.Leaving;
		Enqueue(delegate
		{
			if (State != ClientState.Leaving)
			{
				return;
			}
			LeftRoomCleanup();
			State = ClientState.Authenticating;
			SendMonoMessage("OnLeftRoom");
			Enqueue(OnAuthenticated);
		});
		return true;
	}

	/// <summary>
	/// The players in the room, the local one among them; empty outside a room.
	/// </summary>
	internal PhotonPlayer[] PlayerList
	{
		get { return roomRecord == null || CurrentRoom == null ? new PhotonPlayer[0] : roomRecord.Players.ToArray(); }
	}

	/// <summary>
	/// The player with the lowest actor number is the master client.
	/// </summary>
	internal int MasterClientId
	{
		get { return CurrentRoom != null ? LocalRoomServer.MasterOf(roomRecord) : -1; }
	}

	internal void PlayerJoined(PhotonPlayer player)
	{
		Enqueue(delegate { SendMonoMessage("OnPhotonPlayerConnected", player); });
	}

	/// <summary>Another player left: its objects go (PUN's autoCleanUpPlayerObjects), then the callbacks.</summary>
	internal void PlayerLeft(PhotonPlayer player, PhotonPlayer newMaster)
	{
		Enqueue(delegate
		{
			DestroyPlayerObjects(player.ID);
			SendMonoMessage("OnPhotonPlayerDisconnected", player);
			if (newMaster != null)
			{
				SendMonoMessage("OnMasterClientSwitched", newMaster);
			}
		});
	}

	/// <summary>
	/// Leaves the room on the server, destroys the objects this client instantiated (PUN's
	/// autoCleanUpPlayerObjects) and takes the local player out of the room.
	/// </summary>
	private void LeftRoomCleanup()
	{
		foreach (GameObject go in instantiatedObjects.Values)
		{
			if (go != null)
			{
				UnityEngine.Object.Destroy(go);
			}
		}
		instantiatedObjects.Clear();
		if (roomRecord != null)
		{
			LocalRoomServer.LeaveRoom(roomRecord, mLocalActor);
		}
		roomRecord = null;
		CurrentRoom = null;
		mLocalActor.ChangeLocalID(-1);
	}

	internal bool OpRaiseEvent(byte eventCode, object eventContent, bool sendReliable, RaiseEventOptions options)
	{
		int sender = mLocalActor.ID;
		LocalRoomServer.RoomRecord room = roomRecord;
		object content = LocalRoomServer.Copy(eventContent);
		Enqueue(delegate
		{
			LocalRoomServer.RaiseEvent(room, eventCode, content, sender);
		});
		return true;
	}

	internal void EnqueueEvent(byte eventCode, object content, int senderId)
	{
		Enqueue(delegate
		{
			if (PhotonNetwork.OnEventCall != null)
			{
				PhotonNetwork.OnEventCall(eventCode, content, senderId);
			}
		});
	}

	internal GameObject DoInstantiate(string prefabName, Vector3 position, Quaternion rotation)
	{
		GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)");
			return null;
		}
		int[] ids = new int[Math.Max(1, prefab.GetComponentsInChildren<PhotonView>(true).Length)];
		for (int i = 0; i < ids.Length; i++)
		{
			lastUsedViewSubId++;
			ids[i] = mLocalActor.ID * PhotonNetwork.MAX_VIEW_IDS + lastUsedViewSubId;
		}
		if (roomRecord != null && CurrentRoom != null)
		{
			LocalRoomServer.Instantiate(roomRecord, prefabName, position, rotation, mLocalActor, ids);
		}
		return Instantiate(prefab, position, rotation, ids);
	}

	internal void ReceiveInstantiation(string prefabName, Vector3 position, Quaternion rotation, int[] viewIds)
	{
		Enqueue(delegate
		{
			GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
			if (prefab == null)
			{
				Debug.LogError("PhotonNetwork error: Could not Instantiate the prefab [" + prefabName + "]. Please verify you have this gameobject in a Resources folder.");
				return;
			}
			Instantiate(prefab, position, rotation, viewIds);
		});
	}

	/// <summary>
	/// As PUN does: the prefab's views get the ids before the copy is made, so that the copy's Awake sees its owner.
	/// </summary>
	private GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation, int[] ids)
	{
		PhotonView[] prefabViews = prefab.GetComponentsInChildren<PhotonView>(true);
		for (int i = 0; i < prefabViews.Length; i++)
		{
			prefabViews[i].viewID = ids[i];
		}
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
		for (int i = 0; i < prefabViews.Length; i++)
		{
			prefabViews[i].viewID = 0;
		}
		PhotonView[] views = go.GetComponentsInChildren<PhotonView>(true);
		if (views.Length == 0)
		{
			views = new PhotonView[] { go.AddComponent<PhotonView>() };
		}
		for (int i = 0; i < views.Length; i++)
		{
			views[i].viewID = ids[i];
			views[i].instantiationId = ids[0];
		}
		instantiatedObjects[ids[0]] = go;
		return go;
	}

	internal static PhotonView Find(int viewId)
	{
		foreach (PhotonView view in UnityEngine.Object.FindObjectsOfType<PhotonView>())
		{
			if (view.viewID == viewId)
			{
				return view;
			}
		}
		return null;
	}

	/// <summary>An RPC from another player through the room: run with the next dispatch on the view of that id.</summary>
	internal void ReceiveRpc(int viewId, string methodName, object[] parameters, PhotonPlayer sender)
	{
		Enqueue(delegate
		{
			PhotonView view = Find(viewId);
			if (view == null)
			{
				Debug.LogWarning("Received RPC \"" + methodName + "\" for viewID " + viewId + " but this PhotonView does not exist!");
				return;
			}
			ExecuteRpc(view, methodName, parameters, new PhotonMessageInfo(sender, PhotonNetwork.ServerTimestamp, view));
		});
	}

	/// <summary>
	/// The views of this client that observe components: each of those writes its stream (OnPhotonSerializeView),
	/// which goes to the other players' clients.
	/// </summary>
	internal void SerializeViews()
	{
		LocalRoomServer.RoomRecord room = Record;
		if (room == null || room.Peers.Count == 0)
		{
			return;
		}
		foreach (GameObject go in instantiatedObjects.Values)
		{
			PhotonView[] views = go != null ? go.GetComponentsInChildren<PhotonView>() : new PhotonView[0];
			for (int v = 0; v < views.Length; v++)
			{
				if (!views[v].isMine || views[v].ObservedComponents.Count == 0)
				{
					continue;
				}
				PhotonStream stream = new PhotonStream(true, null);
				Serialize(views[v], stream, mLocalActor);
				for (int i = 0; i < room.Peers.Count; i++)
				{
					room.Peers[i].Receive("Stream", views[v].viewID, stream.ToArray(), mLocalActor.ID);
				}
			}
		}
	}

	/// <summary>Another player's stream of one of its views: read by that view's observed components here.</summary>
	internal void ReceiveStream(int viewId, object[] values, PhotonPlayer sender)
	{
		Enqueue(delegate
		{
			PhotonView view = Find(viewId);
			if (view != null)
			{
				Serialize(view, new PhotonStream(false, values), sender);
			}
		});
	}

	private static void Serialize(PhotonView view, PhotonStream stream, PhotonPlayer sender)
	{
		PhotonMessageInfo info = new PhotonMessageInfo(sender, PhotonNetwork.ServerTimestamp, view);
		foreach (Component observed in view.ObservedComponents)
		{
			MonoBehaviour mb = observed as MonoBehaviour;
			if (mb != null)
			{
				foreach (MethodInfo method in GetMethods(mb.GetType(), "OnPhotonSerializeView"))
				{
					Invoke(mb, method, new object[] { stream, info });
				}
			}
		}
	}

	internal void RemoveInstantiatedGO(GameObject go)
	{
		PhotonView view = go.GetComponent<PhotonView>();
		if (view == null)
		{
			Debug.LogError("Failed to 'network-remove' GameObject because has no PhotonView components: " + go);
			return;
		}
		if (CurrentRoom != null && !view.isMine)
		{
			Debug.LogError("Failed to 'network-remove' GameObject. Client is neither owner nor masterClient taking over for owner who left: " + view);
			return;
		}
		instantiatedObjects.Remove(view.instantiationId);
		UnityEngine.Object.Destroy(go);
	}

	internal void DestroyPlayerObjects(int playerId)
	{
		List<int> ids = new List<int>();
		foreach (KeyValuePair<int, GameObject> pair in instantiatedObjects)
		{
			if (pair.Key / PhotonNetwork.MAX_VIEW_IDS == playerId)
			{
				ids.Add(pair.Key);
			}
		}
		for (int i = 0; i < ids.Count; i++)
		{
			GameObject go = instantiatedObjects[ids[i]];
			instantiatedObjects.Remove(ids[i]);
			if (go != null)
			{
				UnityEngine.Object.Destroy(go);
			}
		}
	}

	/// <summary>
	/// Calls an RPC on the players the target names: "All" and "AllBuffered" run it here at once, the master client's
	/// here too when this client is the master; the room sends it to the others, and back to this client with the next
	/// dispatch where it goes via the server.
	/// </summary>
	internal void RPC(PhotonView view, string methodName, PhotonEnumValue target, object[] parameters)
	{
		if (CurrentRoom == null)
		{
			Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + methodName + "\" gets executed locally only, if at all.");
			return;
		}
		string name = target.Name;
		if (name == "All" || name == "AllBuffered" || (name == "MasterClient" && MasterClientId == mLocalActor.ID))
		{
			ExecuteRpc(view, methodName, parameters, new PhotonMessageInfo(mLocalActor, PhotonNetwork.ServerTimestamp, view));
		}
		if (name != "MasterClient" || MasterClientId != mLocalActor.ID)
		{
			LocalRoomServer.Rpc(roomRecord, view.viewID, methodName, target, parameters, mLocalActor);
		}
	}

	/// <summary>
	/// Calls the methods of that name marked [PunRPC] on the view's MonoBehaviours whose parameters fit
	/// the arguments (optionally followed by a PhotonMessageInfo, or all of them as one object[]).
	/// </summary>
	private void ExecuteRpc(PhotonView view, string methodName, object[] parameters, PhotonMessageInfo info)
	{
		if (view == null)
		{
			return;
		}
		if (parameters == null)
		{
			parameters = new object[0];
		}
		bool found = false;
		MonoBehaviour[] behaviours = view.GetComponents<MonoBehaviour>();
		for (int i = 0; i < behaviours.Length; i++)
		{
			MonoBehaviour mb = behaviours[i];
			if (mb == null)
			{
				continue;
			}
			foreach (MethodInfo method in GetMethods(mb.GetType(), methodName))
			{
				if (!method.IsDefined(typeof(PunRPC), true))
				{
					continue;
				}
				object[] args = MatchArguments(method.GetParameters(), parameters, info);
				if (args == null)
				{
					Debug.LogError("PhotonView with ID " + view.viewID + " has no method \"" + methodName + "\" that takes " + parameters.Length + " argument(s)");
					continue;
				}
				found = true;
				Invoke(mb, method, args);
			}
		}
		if (!found)
		{
			Debug.LogError("PhotonView with ID " + view.viewID + " has no method \"" + methodName + "\" marked with the [PunRPC](C#) property!");
		}
	}

	private static object[] MatchArguments(ParameterInfo[] ps, object[] args, PhotonMessageInfo info)
	{
		if (ps.Length == args.Length && Fits(ps, args))
		{
			return args;
		}
		if (ps.Length == args.Length + 1 && ps[args.Length].ParameterType == typeof(PhotonMessageInfo) && Fits(ps, args))
		{
			object[] withInfo = new object[args.Length + 1];
			args.CopyTo(withInfo, 0);
			withInfo[args.Length] = info;
			return withInfo;
		}
		if (ps.Length == 1 && ps[0].ParameterType == typeof(object[]))
		{
			return new object[] { args };
		}
		if (ps.Length == 2 && ps[0].ParameterType == typeof(object[]) && ps[1].ParameterType == typeof(PhotonMessageInfo))
		{
			return new object[] { args, info };
		}
		return null;
	}

	private static bool Fits(ParameterInfo[] ps, object[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			Type type = ps[i].ParameterType;
			if (args[i] == null ? type.IsValueType : !type.IsInstanceOfType(args[i]))
			{
				return false;
			}
		}
		return true;
	}

	internal void Enqueue(Action action)
	{
		PhotonNetwork.EnsureHandler();
		incoming.Add(action);
	}

	/// <summary>
	/// Runs the messages that had arrived before this call; those they cause come with the next one. A callback that
	/// throws stops only its own message (PUN dispatches one message a call).
	/// </summary>
	internal void DispatchIncomingCommands()
	{
		if (incoming.Count == 0)
		{
			return;
		}
		List<Action> now = incoming;
		incoming = new List<Action>();
		for (int i = 0; i < now.Count; i++)
		{
			if (!PhotonNetwork.isMessageQueueRunning)
			{
				now.RemoveRange(0, i);
				now.AddRange(incoming);
				incoming = now;
				return;
			}
			try
			{
				now[i]();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}

	/// <summary>
	/// Sends a PUN callback to every MonoBehaviour of the active GameObjects that has a method of that
	/// name, as SendMessage does: with no argument if the method takes none, else with the one argument
	/// (an enum argument is converted to the method's enum type).
	/// </summary>
	internal static void SendMonoMessage(string methodName, params object[] parameters)
	{
		UnityEngine.Object[] all = UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour));
		object value = parameters != null && parameters.Length == 1 ? parameters[0] : parameters;
		for (int i = 0; i < all.Length; i++)
		{
			MonoBehaviour mb = all[i] as MonoBehaviour;
			if (mb == null || !mb.gameObject.activeInHierarchy)
			{
				continue;
			}
			foreach (MethodInfo method in GetMethods(mb.GetType(), methodName))
			{
				ParameterInfo[] ps = method.GetParameters();
				if (ps.Length == 0)
				{
					Invoke(mb, method, null);
				}
				else if (ps.Length == 1 && parameters != null && parameters.Length > 0)
				{
					object arg = value;
					if (ps[0].ParameterType.IsEnum && arg is Enum)
					{
						arg = Enum.ToObject(ps[0].ParameterType, Convert.ToInt32(arg));
					}
					if (arg == null || ps[0].ParameterType.IsInstanceOfType(arg))
					{
						Invoke(mb, method, new object[] { arg });
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// The methods of that name declared by the type and its bases up to MonoBehaviour; an override is
	/// found as the method it overrides, which Invoke calls virtually.
	/// </summary>
	private static IEnumerable<MethodInfo> GetMethods(Type type, string methodName)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			MethodInfo[] methods = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			for (int i = 0; i < methods.Length; i++)
			{
				if (methods[i].Name == methodName && methods[i].GetBaseDefinition() == methods[i])
				{
					yield return methods[i];
				}
			}
		}
	}

	private static void Invoke(MonoBehaviour mb, MethodInfo method, object[] args)
	{
		try
		{
			method.Invoke(mb, args);
		}
		catch (TargetInvocationException e)
		{
			Debug.LogError(e.InnerException != null ? e.InnerException.ToString() : e.ToString());
		}
	}
}
