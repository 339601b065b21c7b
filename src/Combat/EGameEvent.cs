namespace Combat
{
    /// <summary>
    /// Ids and constants read through EGameEvent.*.
    /// </summary>
    public enum EGameEvent
    {
        RoleActionFire = 115,
        RoleActionReload = 120,
        RoleActionShow = 118,
        RoleActionHide = 119,
        RoleActionFire2 = 116,
        SelectWponForm = 121,
        PlayAnimation = (int)Combat.Enum.InternalNet.Rpc_HandAnim,
        PlayRoleSoundNotLoop = 36207,
        ReloadFirst = 36208,
        ReloadSecond = 36209,
        AnimationCenter = 132,
        AnimationEnen = 133,
        AnimationChange = 36212,
        SwitchPulloutState = 36213,
    }
}
