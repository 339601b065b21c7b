/// <summary>
/// Ids and constants read through NotifyEvent.*.
/// </summary>
public class NotifyEvent
{
    /// <summary>
    /// Plain numbers run from 35800 to 35812 and skip 35810. OpenUAV takes its number from
    /// UIFightEvent.REFRESH_UAV_BTN_STATE instead.
    /// </summary>
    public const int SetLookParam = 35800;
    public const int CUSTORM_RESET = 35801;
    public const int CUSTORM_SET_GLOBALLEVEL = 35802;
    public const int ChangeAtmosphereLevel = 35803;
    public const int RaycastShootDamageEnemy = 35804;
    public const int GunKingMaxLevel = 35805;
    public const int GunKingNotLeader = 35806;
    public const int BroadLeaderGunPlayerName = 35807;
    public const int PLAYER_KILLED = 35808;
    public const int Other = 35809;
    public const int OpenUAV = (int)UIFightEvent.REFRESH_UAV_BTN_STATE;
    public const int UAVSkillUpdateCD = 35811;
    public const int UpdateKickLegPixel = 35812;
}
