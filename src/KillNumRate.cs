/// <summary>
/// Star condition that is met once the main-role kill count reaches param1.
/// </summary>
public class KillNumRate : StarRateBase
{
    public override bool CheckCondition()
    {
        if (StatisticsManager.Instance.KillNum >= Data.param1)
        {
            return true;
        }
        return false;
    }
}
