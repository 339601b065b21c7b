// Replaces Photon PUN: the Photon room server, run in-process (rooms by name, their options, properties and players, the
// other players' clients (RoomPeer) and what passes between them: events, RPCs, instantiations, the messages it caches).
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// The room server the client talks to. No Photon server exists here, so whatever address the game
/// connects to, its rooms live in this process; nothing is sent over the network.
/// </summary>
public static class LocalRoomServer
{
	internal const short GameIdAlreadyExists = 32766;
	internal const short GameFull = 32765;
	internal const short GameClosed = 32764;
	internal const short GameDoesNotExist = 32758;

	internal class RoomRecord
	{
		public string Name;
		public byte MaxPlayers;
		public bool IsOpen;
		public readonly System.Collections.Hashtable Properties = new System.Collections.Hashtable();
		public readonly List<PhotonPlayer> Players = new List<PhotonPlayer>();
		public readonly List<RoomPeer> Peers = new List<RoomPeer>();
		// The buffered RPCs and the instantiations, as PUN's room cache keeps them for the players who join later:
		// sender, and what reaches a player who joins.
		public readonly List<Cached> Cache = new List<Cached>();
		public int LastActorNr;
	}

	internal class Cached
	{
		public int Sender, ViewId;
		public string Method;
		public Action<RoomPeer> Send;
	}

	private static readonly Dictionary<string, RoomRecord> rooms = new Dictionary<string, RoomRecord>();

	/// <summary>
	/// The events the client raises (PhotonNetwork.RaiseEvent) as the room gets them: event code, content
	/// and the sender's actor number. The game's room logic, when one runs, listens here.
	/// </summary>
	public static event Action<byte, object, int> EventReceived;

	/// <summary>
	/// The RPCs as they pass through the room (view id, method, parameters, sender's actor number): the room's logic,
	/// when one runs, may change the parameters in place before they go on to the players.
	/// </summary>
	public static event Action<int, string, object[], int> RpcReceived;

	/// <summary>
	/// The room's own clock: raised each frame of the client, so that the room's logic acts on the time passed (a
	/// round's time, a fuse).
	/// </summary>
	public static event Action Ticked;

	internal static void Tick()
	{
		if (Ticked != null)
		{
			Ticked();
		}
	}

	/// <summary>
	/// Sends an event from the room to the players of the client's room: PhotonNetwork.OnEventCall gets it with the
	/// next dispatch of incoming messages, the other players' clients keep it.
	/// </summary>
	public static void SendEvent(byte eventCode, object content, int senderId)
	{
		SendEvent(0, eventCode, content, senderId);
	}

	/// <summary>To one player of the client's room (its actor number), or to all of them (0).</summary>
	public static void SendEvent(int target, byte eventCode, object content, int senderId)
	{
		NetworkingPeer client = PhotonNetwork.networkingPeer;
		if (target == 0 || target == client.mLocalActor.ID)
		{
			client.EnqueueEvent(eventCode, Copy(content), senderId);
		}
		RoomRecord room = client.Record;
		for (int i = 0; room != null && i < room.Peers.Count; i++)
		{
			if (target == 0 || target == room.Peers[i].ID)
			{
				room.Peers[i].Receive("Event", eventCode, Copy(content), senderId);
			}
		}
	}

	/// <summary>A value as it arrives on the other side: arrays and tables copied, as the wire carries them.</summary>
	internal static object Copy(object value)
	{
		Array array = value as Array;
		if (array != null && !(value is byte[]))
		{
			Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
			for (int i = 0; i < array.Length; i++)
			{
				copy.SetValue(Copy(array.GetValue(i)), i);
			}
			return copy;
		}
		if (value is byte[])
		{
			return ((byte[])value).Clone();
		}
		System.Collections.Hashtable table = value as System.Collections.Hashtable;
		if (table != null)
		{
			Hashtable copy = new Hashtable();
			foreach (System.Collections.DictionaryEntry entry in table)
			{
				copy[entry.Key] = Copy(entry.Value);
			}
			return copy;
		}
		return value;
	}

	internal static short CreateRoom(string roomName, RoomOptions options, PhotonPlayer player, out RoomRecord room)
	{
		room = null;
		if (string.IsNullOrEmpty(roomName))
		{
			roomName = Guid.NewGuid().ToString();
		}
		if (rooms.ContainsKey(roomName))
		{
			return GameIdAlreadyExists;
		}
		if (options == null)
		{
			options = new RoomOptions();
		}
		room = new RoomRecord();
		room.Name = roomName;
		room.MaxPlayers = options.maxPlayers;
		room.IsOpen = options.isOpen;
		if (options.customRoomProperties != null)
		{
			foreach (System.Collections.DictionaryEntry entry in options.customRoomProperties)
			{
				room.Properties[entry.Key] = entry.Value;
			}
		}
		rooms.Add(roomName, room);
		AddPlayer(room, player);
		return 0;
	}

	internal static short JoinRoom(string roomName, PhotonPlayer player, out RoomRecord room)
	{
		if (roomName == null || !rooms.TryGetValue(roomName, out room))
		{
			room = null;
			return GameDoesNotExist;
		}
		if (!room.IsOpen)
		{
			return GameClosed;
		}
		if (room.MaxPlayers > 0 && room.Players.Count >= room.MaxPlayers)
		{
			return GameFull;
		}
		AddPlayer(room, player);
		return 0;
	}

	internal static RoomRecord Find(string roomName)
	{
		RoomRecord room;
		return roomName != null && rooms.TryGetValue(roomName, out room) ? room : null;
	}

	internal static void SetRoomProperties(string roomName, System.Collections.Hashtable props)
	{
		RoomRecord room;
		if (roomName == null || !rooms.TryGetValue(roomName, out room))
		{
			return;
		}
		for (int i = 0; i < room.Peers.Count; i++)
		{
			room.Peers[i].Receive("RoomProperties", Copy(props));
		}
		foreach (System.Collections.DictionaryEntry entry in props)
		{
			if (entry.Value == null)
			{
				room.Properties.Remove(entry.Key);
			}
			else
			{
				room.Properties[entry.Key] = entry.Value;
			}
		}
	}

	internal static bool Exists(string roomName)
	{
		return roomName != null && rooms.ContainsKey(roomName);
	}

	/// <summary>
	/// A room is closed when its last player leaves.
	/// </summary>
	internal static void LeaveRoom(RoomRecord room, PhotonPlayer player)
	{
		int master = MasterOf(room);
		room.Players.Remove(player);
		room.Cache.RemoveAll(c => c.Sender == player.ID);
		if (room.Players.Count == 0)
		{
			rooms.Remove(room.Name);
			return;
		}
		NetworkingPeer client = PhotonNetwork.networkingPeer;
		for (int i = 0; i < room.Peers.Count; i++)
		{
			room.Peers[i].Receive("Left", player);
		}
		if (client.Record == room && !player.isLocal)
		{
			client.PlayerLeft(player, master == player.ID ? PhotonPlayer.Find(MasterOf(room)) : null);
		}
	}

	/// <summary>A player's properties changed (they are kept on its PhotonPlayer, which the room holds): the callbacks follow.</summary>
	internal static void PlayerPropertiesSet(PhotonPlayer player, System.Collections.Hashtable props)
	{
		NetworkingPeer client = PhotonNetwork.networkingPeer;
		RoomRecord room = client.Record;
		if (room == null || !room.Players.Contains(player))
		{
			return;
		}
		client.Enqueue(delegate { NetworkingPeer.SendMonoMessage("OnPhotonPlayerPropertiesChanged", new object[] { new object[] { player, props } }); });
		for (int i = 0; i < room.Peers.Count; i++)
		{
			room.Peers[i].Receive("PlayerProperties", player, Copy(props));
		}
	}

	/// <summary>The player with the lowest actor number is the master client.</summary>
	internal static int MasterOf(RoomRecord room)
	{
		int id = -1;
		foreach (PhotonPlayer p in room.Players)
		{
			if (id < 0 || p.ID < id)
			{
				id = p.ID;
			}
		}
		return id;
	}

	/// <summary>An event a player raised: the room's logic gets it, the other players of the room too (PUN's default receivers).</summary>
	internal static void RaiseEvent(RoomRecord room, byte eventCode, object content, int senderId)
	{
		content = Copy(content);
		if (EventReceived != null)
		{
			EventReceived(eventCode, content, senderId);
		}
		NetworkingPeer client = PhotonNetwork.networkingPeer;
		if (room != null && client.Record == room && senderId != client.mLocalActor.ID)
		{
			client.EnqueueEvent(eventCode, Copy(content), senderId);
		}
		for (int i = 0; room != null && i < room.Peers.Count; i++)
		{
			if (room.Peers[i].ID != senderId)
			{
				room.Peers[i].Receive("Event", eventCode, Copy(content), senderId);
			}
		}
	}

	/// <summary>
	/// An RPC a player sent, through the room: the room's logic sees it, then it reaches the players the target names
	/// (the sender's own copy too where the target goes via the server); buffered targets stay in the room's cache.
	/// </summary>
	internal static void Rpc(RoomRecord room, int viewId, string method, PhotonEnumValue target, object[] parameters, PhotonPlayer sender)
	{
		parameters = (object[])Copy(parameters ?? new object[0]);
		if (RpcReceived != null)
		{
			RpcReceived(viewId, method, parameters, sender.ID);
		}
		string name = target.Name;
		bool viaServer = name.EndsWith("ViaServer");
		Action<RoomPeer> send = delegate(RoomPeer peer)
		{
			if (peer == null)
			{
				PhotonNetwork.networkingPeer.ReceiveRpc(viewId, method, (object[])Copy(parameters), sender);
			}
			else
			{
				peer.Receive("RPC", viewId, method, Copy(parameters), sender.ID);
			}
		};
		int master = MasterOf(room);
		NetworkingPeer client = PhotonNetwork.networkingPeer;
		bool clientHere = client.Record == room;
		if (clientHere && (sender.isLocal ? viaServer : name == "MasterClient" ? master == client.mLocalActor.ID : true))
		{
			send(null);
		}
		for (int i = 0; i < room.Peers.Count; i++)
		{
			RoomPeer peer = room.Peers[i];
			if (peer.Player == sender ? viaServer : name == "MasterClient" ? master == peer.ID : true)
			{
				send(peer);
			}
		}
		if (name.Contains("Buffered") || name == "ReplaceCacheOther")
		{
			if (name == "ReplaceCacheOther")
			{
				room.Cache.RemoveAll(c => c.ViewId == viewId && c.Method == method);
			}
			room.Cache.Add(new Cached { Sender = sender.ID, ViewId = viewId, Method = method, Send = send });
		}
	}

	/// <summary>A player's instantiation: the others make the object with that player's view ids; it stays in the cache.</summary>
	internal static void Instantiate(RoomRecord room, string prefabName, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation, PhotonPlayer sender, int[] viewIds)
	{
		Action<RoomPeer> send = delegate(RoomPeer peer)
		{
			if (peer == null)
			{
				PhotonNetwork.networkingPeer.ReceiveInstantiation(prefabName, position, rotation, viewIds);
			}
			else
			{
				peer.Receive("Instantiate", prefabName, viewIds.Clone(), sender.ID);
			}
		};
		NetworkingPeer client = PhotonNetwork.networkingPeer;
		if (client.Record == room && !sender.isLocal)
		{
			send(null);
		}
		for (int i = 0; i < room.Peers.Count; i++)
		{
			if (room.Peers[i].Player != sender)
			{
				send(room.Peers[i]);
			}
		}
		room.Cache.Add(new Cached { Sender = sender.ID, Send = send });
	}

	private static void AddPlayer(RoomRecord room, PhotonPlayer player)
	{
		room.LastActorNr++;
		player.ChangeLocalID(room.LastActorNr);
		room.Players.Add(player);
		NetworkingPeer client = PhotonNetwork.networkingPeer;
		if (client.Record == room && !player.isLocal)
		{
			client.PlayerJoined(player);
		}
		for (int i = 0; i < room.Peers.Count; i++)
		{
			room.Peers[i].Receive("Joined", player);
		}
	}

	/// <summary>What the room's cache holds reaches a player who joins: the client (null) or another player's client.</summary>
	internal static void SendCache(RoomRecord room, RoomPeer to)
	{
		foreach (Cached cached in room.Cache.ToArray())
		{
			if (to == null || cached.Sender != to.ID)
			{
				cached.Send(to);
			}
		}
	}
}
