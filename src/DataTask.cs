/// <summary>
/// Holds one task's state: progress counters, a stat compared with the AchievementType.Task_*
/// codes, the reward and display texts. Clone makes a shallow copy, so reference fields such as
/// mission are shared with the source.
/// </summary>
public class DataTask
{
	//信息
	public int id ;
	public int curnumber;
	public int curnumber_2;
	public int StartTime;
	public int EndTime;
	public int stat;
	public bool ShowAfterFinish;
	public TaskRewardStruct TaskRewardStruct;
	public int totlenumber_0;
	public int totlenumber;
	public int totlenumber_2;
	public int type;
	public int behavior;
	public Mission mission;

	public string name = string.Empty;
	public string desc = string.Empty;
	public string picurl = string.Empty;
	public string ptitle = string.Empty;
	public bool Show = true;
	public string url = string.Empty;


	public object Clone()
	{
		return this.MemberwiseClone();
	}
}
