/*
 * Holds one friend's profile fields; ShowState reports isOnline and GetId returns friendId,
 * overriding DataBase members.
 */
using UnityEngine;

public class DataFriend : DataBase
{
	public int friendId;
	public string friendName;
    public string teamName = string.Empty;
	public string faceUrl;
	public int rank;
	public int fightpower;
	public int fightTeamId;
	public int teamId;
    public int vipLevel;
	public int icon;
	/// <summary>
	/// Defaults to online, so a friend built without an online value counts as online.
	/// </summary>
	public bool isOnline = true;
    public int countryID;
    
    public override bool ShowState()
    {
        if (isOnline)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public override int GetId()
    {
        return friendId;
    }
}
