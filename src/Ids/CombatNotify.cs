/// <summary>
/// Ids and constants read through CombatNotify.*.
/// </summary>
public class CombatNotify
{
    public const int CLI_CX_GETSKIN = 21;
    public const int CLI_CX_AUDIO_CHANGESOUND = 211;
    /// <summary>
    /// CLI_CX_BULLET_CREAT shares 200 with EventID.PLAYER_DOCOMBAT.
    /// </summary>
    public const int CLI_CX_BULLET_CREAT = 200;
    /// <summary>
    /// Follows EventEnum.EFFECT_WEAPON_MUZZLE (21503). The 209xx literals are 20900 plus position,
    /// e.g. CLI_CX_MSGFORM, the sixth member, is 20905.
    /// </summary>
    public const int CLI_CX_NETWORK_FIREWEAPON = EventEnum.EFFECT_WEAPON_MUZZLE;
    public const int CLI_CX_BULLET_IMPACT = 202;
    public const int CLI_CX_MSGFORM = 20905;
    public const int CLI_CX_NETWORK_SYNCMOTOR = 20906;
    public const int CLI_CX_DAODAO_COLLIDERCONTROL = 20907;
    public const int CLI_CX_MODE_ForEnd = 20908;
    public const int CLI_CX_MODE_Going = 20909;
    public const int CLI_CX_CULLORESCAPE_CHANGE = 20910;
    public const int CLI_CX_MODE_Loop = 20911;
    public const int CTRL_CX_KEYCALL_Loop = 20912;
}
