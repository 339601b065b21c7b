/*
 * Loads the "BattleToMainMenu" level asynchronously to leave the guide scene; des is not read, and
 * a null config does nothing.
 */
using Broadcast;

/// <summary>
/// 执行离开引导场景
/// </summary>
public class LeaveGuideScenceBehaviour : GuideBehaviourBase
{
    public LeaveGuideScenceBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        if (_data != null)
        {
            GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
        }
    }
}
