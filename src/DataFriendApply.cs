/*
 * Plain record of one incoming friend request; DataFriendApplyManager counts a stat of 0 as
 * unhandled.
 */
using UnityEngine;
 
public class DataFriendApply
{
    public int id;
    public string name;
    public int rank;
    public int level;
    public string applyMsg = string.Empty;
    public int stat;
	public int teamId;
    public int icon;
}
