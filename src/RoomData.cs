/*
 * Holds the fields describing one room, as a DataBase entry whose id is the room id.
 */
using UnityEngine;

public class RoomData : DataBase
{
	public int id;

	public byte curNum;

	public byte maxNum;

	public ushort mapId;

	public int raidId;

	public byte isMaster;

	public int channelId;

	public byte roomState;

	public byte isPassword;

	public ushort gameModeId;

	public byte isBalance;

	public byte isMatching;

	public int inviteId;

	public string invitePlayerName;

	public int inviteTime;

	public byte lv;

	public byte vipLv;

	public int teamId;

	public string password;

	public int icon;

	public int isSetTeam;

	public int succedCount;

	public string gameMode = string.Empty;

	public bool isPvp = true;

	public string specialMode = string.Empty;

	/// <summary>
	/// A value of -1 is the default until another value is assigned.
	/// </summary>
	public int photonId = -1;

	public override int GetId()
	{
		return id;
	}

	/// <summary>
	/// Every room reports true here.
	/// </summary>
	public override bool ShowState()
	{
		return true;
	}
}
