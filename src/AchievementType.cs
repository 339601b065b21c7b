using UnityEngine;

/// <summary>
/// Filter state is static, shared by every achievement window until reset in
/// WinAchievementManager.OnDestroy.
/// </summary>
public class AchievementType
{
	//任务种类
	static public int Type_Fight = 1;//战斗任务
	static public int Type_Change = 3;//变身任务
	static public int Type_Friend = 2;//好友任务
	
	static public int Type_All = 0;//全部任务
	
	/// <summary>
	/// Type_All (0) means no category filter.
	/// </summary>
	static public int curType = Type_All;



	//当前排列的种类
	static public int SortType_Runing = 1;//进行中

	static public int SortType_Complete = 2;//已完成

	static public int curSortType = SortType_Runing;
	
	//任务状态
	static public int Task_Runing = 0;//进行中

	/// <summary>
	/// Reward ready to take (stat 1, as WinAchievementManager reads it); TaskComparison sorts it first.
	/// </summary>
	static public int Task_Receive = 1;

	/// <summary>
	/// Tasks that lead to an activity or to another task; sorted right after Task_Receive. Free codes of DataTask.stat.
	/// </summary>
	static public int Task_Activity = 4;
	static public int Task_Task = 6;

	static public int Task_UnOpen = 2;//未解锁

	static public int Task_Share = 3;// share
	
	static public int Task_CanGet = 5;//可领取
	
	/// <summary>
	/// Task state codes are not contiguous and are compared by value against DataTask.stat.
	/// </summary>
	static public int Task_DeadLine = 7;

	static public int Task_Complete = 10;//已完成

	static public int Xml_Type_Achievement = 1;
	static public int Xml_Type_Share = 2;
	static public int Xml_Type_Growth_Task = 3;
	static public int Xml_Type_Daily_Task = 4;
	static public int Xml_Type_Activity_Taskt = 5;
}
