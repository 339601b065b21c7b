namespace Combat
{
    /// <summary>
    /// Ids and constants read through EGameEvent.*.
    /// </summary>
    public enum EGameEvent
    {
        RoleActionFire = 36200,
        RoleActionReload = 36201,
        RoleActionShow = 36202,
        RoleActionHide = 36203,
        RoleActionFire2 = 36204,
        SelectWponForm = 36205,
        PlayAnimation = 36206,
        PlayRoleSoundNotLoop = 36207,
        ReloadFirst = 36208,
        ReloadSecond = 36209,
        AnimationCenter = 36210,
        AnimationEnen = 36211,
        AnimationChange = 36212,
        SwitchPulloutState = 36213,
    }
}
