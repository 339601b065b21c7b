// Replaces Photon PUN: PhotonPlayer, a player in a room with its number, name and custom properties.
using ExitGames.Client.Photon;
using UnityEngine;

public class PhotonPlayer
{
	private int actorID = -1;
	private string nameField = string.Empty;
	private readonly Hashtable customPropertiesField = new Hashtable();

	public readonly bool isLocal;

	internal PhotonPlayer(bool isLocal, int actorID, string name)
	{
		this.isLocal = isLocal;
		this.actorID = actorID;
		nameField = name ?? string.Empty;
	}

	/// <summary>The actor number in the room; -1 outside a room.</summary>
	public int ID
	{
		get { return actorID; }
	}

	public string name
	{
		get { return nameField; }
		set
		{
			if (!isLocal)
			{
				Debug.LogError("Error: Cannot change the name of a remote player!");
				return;
			}
			if (!string.IsNullOrEmpty(value) && !value.Equals(nameField))
			{
				nameField = value;
			}
		}
	}

	public string UserId { get; internal set; }

	/// <summary>Only the properties with string keys, as PUN keeps them.</summary>
	public Hashtable customProperties
	{
		get { return customPropertiesField; }
	}

	internal void ChangeLocalID(int newID)
	{
		actorID = newID;
	}

	/// <summary>
	/// Merges the string-keyed entries into this player's properties; a null value removes its key. In a
	/// room the room server keeps the same table.
	/// </summary>
	public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
	{
		if (propertiesToSet == null)
		{
			return;
		}
		foreach (System.Collections.DictionaryEntry entry in propertiesToSet)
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
		LocalRoomServer.PlayerPropertiesSet(this, propertiesToSet);
	}

	internal static PhotonPlayer Find(int ID)
	{
		PhotonPlayer[] players = PhotonNetwork.playerList;
		for (int i = 0; i < players.Length; i++)
		{
			if (players[i].ID == ID)
			{
				return players[i];
			}
		}
		return null;
	}

	public override string ToString()
	{
		return string.Format("#{0:00} '{1}'", ID, name);
	}
}
