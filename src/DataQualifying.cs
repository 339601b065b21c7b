using UnityEngine;

public class DataQualifying
{
	/// <summary>
	/// 编号
	/// </summary>
	public int TeamId;
	
	/// <summary>
	/// 排名
	/// </summary>
	public int OrderId;
	
	/// <summary>
	/// 玩家
	/// </summary>
	public int PlayerId;
	
	public string playerName;

	public int playerLV;

	public int playerVipLv;
	public string title = string.Empty;
	
	
	/// <summary>
	/// TeamsId is separate from TeamId.
	/// </summary>
	public int TeamsId;
	/// <summary>
	/// 上周分数
	/// </summary>
	public int Qualifyingfraction;
	
	
	/// <summary>
	/// 克隆
	/// </summary>
	/// <returns>克隆的Object</returns>
	public object Clone ()
	{
		// Shallow copy.
		return this.MemberwiseClone ();
	}
}
