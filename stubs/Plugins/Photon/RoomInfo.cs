// Replaces Photon PUN: RoomInfo and Room, a room as the client sees it.
using ExitGames.Client.Photon;

public class RoomInfo
{
	private readonly Hashtable customPropertiesField = new Hashtable();

	protected internal RoomInfo(string roomName)
	{
		name = roomName;
	}

	public string name { get; private set; }

	public int maxPlayers { get; protected internal set; }

	public virtual int playerCount { get; protected internal set; }

	/// <summary>Only the properties with string keys, as PUN keeps them.</summary>
	public Hashtable customProperties
	{
		get { return customPropertiesField; }
	}

	internal void CacheProperties(System.Collections.Hashtable props)
	{
		if (props == null)
		{
			return;
		}
		foreach (System.Collections.DictionaryEntry entry in props)
		{
			if (entry.Key is string)
			{
				if (entry.Value == null)
				{
					customPropertiesField.Remove(entry.Key);
				}
				else
				{
					customPropertiesField[entry.Key] = entry.Value;
				}
			}
		}
	}

	public override string ToString()
	{
		return string.Format("Room: '{0}' {1}/{2} players.", name, playerCount, maxPlayers);
	}
}

/// <summary>
/// The room the client is in.
/// </summary>
public class Room : RoomInfo
{
	internal Room(string roomName) : base(roomName)
	{
	}

	public override int playerCount
	{
		get { return PhotonNetwork.playerList.Length; }
	}

	/// <summary>
	/// Merges the entries into the room's properties on the room server; the string-keyed ones are kept
	/// here too. A null value removes its key.
	/// </summary>
	public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
	{
		if (propertiesToSet == null)
		{
			return;
		}
		LocalRoomServer.SetRoomProperties(name, propertiesToSet);
		CacheProperties(propertiesToSet);
		PhotonNetwork.networkingPeer.Enqueue(delegate { NetworkingPeer.SendMonoMessage("OnPhotonCustomRoomPropertiesChanged", propertiesToSet); });
	}
}
