/// <summary>
/// Star condition that is met once the mission's head-shot count reaches param1 of the rate data,
/// and logs the count when met.
/// </summary>
public class HeadShotRate : StarRateBase
{
    public override bool CheckCondition()
    {
        if (StatisticsManager.Instance.HeadShotNum >= Data.param1)
        {
            UnityEngine.Debug.Log("爆头数 = " + StatisticsManager.Instance.HeadShotNum);
            return true;
        }
        return false;
    }
}
