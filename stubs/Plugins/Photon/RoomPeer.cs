// Replaces Photon PUN's far side: another player's client in a room of the in-process room server, for a test or the
// start to drive. It sends what a client sends (its properties, events, instantiations, RPCs, its views' streams) and
// keeps what reaches it, with no logic of its own.
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

public sealed class RoomPeer
{
	private readonly LocalRoomServer.RoomRecord room;
	private int lastUsedViewSubId;

	/// <summary>What reached this client, in order: the kind ("Event", "RPC", "Instantiate", "Stream", "Joined",
	/// "Left", "PlayerProperties", "RoomProperties"), then its values.</summary>
	public readonly List<object[]> Received = new List<object[]>();

	public readonly PhotonPlayer Player;

	private RoomPeer(LocalRoomServer.RoomRecord room, PhotonPlayer player)
	{
		this.room = room;
		Player = player;
	}

	public int ID
	{
		get { return Player.ID; }
	}

	/// <summary>Joins the room of that name as a player of that name and user id; null where the room server refuses.</summary>
	public static RoomPeer Join(string roomName, string name, string userId)
	{
		LocalRoomServer.RoomRecord record = LocalRoomServer.Find(roomName);
		PhotonPlayer player = new PhotonPlayer(false, -1, name);
		player.UserId = userId;
		if (record == null || LocalRoomServer.JoinRoom(roomName, player, out record) != 0)
		{
			return null;
		}
		RoomPeer peer = new RoomPeer(record, player);
		record.Peers.Add(peer);
		LocalRoomServer.SendCache(record, peer);
		return peer;
	}

	public void SetProperties(Hashtable properties)
	{
		foreach (System.Collections.DictionaryEntry entry in properties)
		{
			Player.customProperties[entry.Key] = entry.Value;
		}
		LocalRoomServer.PlayerPropertiesSet(Player, properties);
	}

	public void SetRoomProperties(Hashtable properties)
	{
		LocalRoomServer.SetRoomProperties(room.Name, properties);
		NetworkingPeer client = PhotonNetwork.networkingPeer;
		if (client.Record == room)
		{
			client.CurrentRoom.CacheProperties(properties);
			client.Enqueue(delegate { NetworkingPeer.SendMonoMessage("OnPhotonCustomRoomPropertiesChanged", properties); });
		}
	}

	public void RaiseEvent(byte eventCode, object content)
	{
		LocalRoomServer.RaiseEvent(room, eventCode, content, ID);
	}

	/// <summary>Instantiates the prefab for the others as this player's; returns its first view id.</summary>
	public int Instantiate(string prefabName, Vector3 position, Quaternion rotation)
	{
		GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
		int[] ids = new int[prefab == null ? 1 : Mathf.Max(1, prefab.GetComponentsInChildren<PhotonView>(true).Length)];
		for (int i = 0; i < ids.Length; i++)
		{
			ids[i] = ID * PhotonNetwork.MAX_VIEW_IDS + ++lastUsedViewSubId;
		}
		LocalRoomServer.Instantiate(room, prefabName, position, rotation, Player, ids);
		return ids[0];
	}

	/// <summary>Calls an RPC (target: a PhotonTargets) on the view of that id.</summary>
	public void RPC(int viewId, string methodName, PhotonEnumValue target, params object[] parameters)
	{
		LocalRoomServer.Rpc(room, viewId, methodName, target, parameters, Player);
	}

	/// <summary>One stream of one of this player's views, as its OnPhotonSerializeView writes it.</summary>
	public void Serialize(int viewId, params object[] values)
	{
		if (PhotonNetwork.networkingPeer.Record == room)
		{
			PhotonNetwork.networkingPeer.ReceiveStream(viewId, values, Player);
		}
	}

	public void Leave()
	{
		room.Peers.Remove(this);
		LocalRoomServer.LeaveRoom(room, Player);
	}

	internal void Receive(params object[] what)
	{
		Received.Add(what);
	}
}
