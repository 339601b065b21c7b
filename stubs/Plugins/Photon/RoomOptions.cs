// Replaces Photon PUN: RoomOptions, the settings of a room to create.
using ExitGames.Client.Photon;

public class RoomOptions
{
	public bool isVisible = true;
	public bool isOpen = true;
	/// <summary>0 means no limit.</summary>
	public byte maxPlayers;
	public Hashtable customRoomProperties;
}
