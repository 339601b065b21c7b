/*
 * Broadcasts GUIDE_SELECT_WEAPON with des parsed as an integer; int.Parse throws if des is not a
 * whole number.
 */
using Broadcast;

/// <summary>
/// 选择使用哪把武器
/// </summary>
public class SelectWeaponBehaviour : GuideBehaviourBase
{
    public SelectWeaponBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<int>(GUIDE_MSG.GUIDE_SELECT_WEAPON.ToString(), int.Parse(_data.des));
    }
}
