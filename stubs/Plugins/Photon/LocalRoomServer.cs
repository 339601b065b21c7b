// Replaces Photon PUN: the Photon room server, run in-process (rooms by name, their options, properties and players).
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
		public int LastActorNr;
	}

	private static readonly Dictionary<string, RoomRecord> rooms = new Dictionary<string, RoomRecord>();

	/// <summary>
	/// The events the client raises (PhotonNetwork.RaiseEvent) as the room gets them: event code, content
	/// and the sender's actor number. The game's room logic, when one runs, listens here.
	/// </summary>
	public static event Action<byte, object, int> EventReceived;

	/// <summary>
	/// Sends an event from the room to the client: PhotonNetwork.OnEventCall gets it with the next
	/// dispatch of incoming messages.
	/// </summary>
	public static void SendEvent(byte eventCode, object content, int senderId)
	{
		PhotonNetwork.networkingPeer.EnqueueEvent(eventCode, content, senderId);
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

	internal static void SetRoomProperties(string roomName, System.Collections.Hashtable props)
	{
		RoomRecord room;
		if (roomName == null || !rooms.TryGetValue(roomName, out room))
		{
			return;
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
		room.Players.Remove(player);
		if (room.Players.Count == 0)
		{
			rooms.Remove(room.Name);
		}
	}

	internal static void RaiseEvent(byte eventCode, object content, int senderId)
	{
		if (EventReceived != null)
		{
			EventReceived(eventCode, content, senderId);
		}
	}

	private static void AddPlayer(RoomRecord room, PhotonPlayer player)
	{
		room.LastActorNr++;
		player.ChangeLocalID(room.LastActorNr);
		room.Players.Add(player);
	}
}
