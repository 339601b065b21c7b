using UnityEngine;

/// <summary>
/// Room assignment from ranked matchmaking.
/// </summary>
public class DataPersonalQualifying
{
	/// <summary>
	/// 用户ID
	/// </summary>
	public int UserId;
	/// <summary>
	/// 房间ID
	/// </summary>
	public int RoomId;
	/// <summary>
	/// 模式ID
	/// </summary>
	public int ModeId;
	/// <summary>
	/// 地图ID
	/// </summary>
	public int MapId;
	/// <summary>
	/// 最大数
	/// </summary>
	public int MaxPlayerCount;


	public int isRoomCommand;
	
	/// <summary>
	/// 克隆
	/// </summary>
	/// <returns>克隆的Object</returns>
	public object Clone ()
	{
		// Shallow copy; all fields are value types or strings.
		return this.MemberwiseClone ();
	}
}
