/// <summary>
/// Star condition that is met while the mission run time is at most param1.
/// </summary>
public class TimeRate : StarRateBase
{
    public override bool CheckCondition()
    {
        if (StatisticsManager.Instance.MissionRunTime <= Data.param1)
        {
            return true;
        }
        return false;
    }
}
