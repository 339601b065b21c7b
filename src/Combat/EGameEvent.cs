/*
 * Role event ids used as ints, several copied from Combat.Enum InternalEvent or InternalNet
 * values. PlayAnimation takes Rpc_HandAnim, whose sync counterpart under SyncType's +500 rule is
 * SyncType.HandAnim. The 362xx literals are 36200 plus the member's position, e.g. ReloadFirst,
 * the ninth member, is 36208.
 */
namespace Combat
{
    /// <summary>
    /// Ids and constants read through EGameEvent.*.
    /// </summary>
    public enum EGameEvent
    {
        RoleActionFire = (int)Combat.Enum.InternalEvent.CTRL_ANIM_Fire,
        RoleActionReload = (int)Combat.Enum.InternalEvent.CTRL_ANIM_Reload,
        RoleActionShow = (int)Combat.Enum.InternalEvent.CTRL_ANIM_Show,
        RoleActionHide = 119,
        RoleActionFire2 = (int)Combat.Enum.InternalEvent.CTRL_ANIM_Fire2,
        SelectWponForm = 121,
        PlayAnimation = (int)Combat.Enum.InternalNet.Rpc_HandAnim,
        PlayRoleSoundNotLoop = 36207,
        ReloadFirst = 36208,
        ReloadSecond = 36209,
        AnimationCenter = (int)Combat.Enum.InternalEvent.CALL_AnimationPlayerCenter,
        AnimationEnen = (int)Combat.Enum.InternalEvent.CALL_AnimationPlayerEnd,
        AnimationChange = 36212,
        SwitchPulloutState = 36213,
    }
}
