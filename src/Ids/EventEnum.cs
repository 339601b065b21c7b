/// <summary>
/// Ids and constants read through EventEnum.*.
/// </summary>
public class EventEnum
{
    /// <summary>
    /// Most ids copy Combat.Enum values; the literals are 21500 plus position, e.g. PLAYER_DIE, the
    /// eleventh member, is 21510.
    /// </summary>
    public const int EFFECT_SET_GOD = (int)Combat.Enum.InternalEvent.Trig_God;
    public const int EFFECT_INF_HUNTER = (int)Combat.Enum.InternalEvent.Trig_INF_Hunter;
    public const int EFFECT_INF_SPEED_UP = (int)Combat.Enum.InternalEvent.Trig_INF_SpeedUp;
    /// <summary>
    /// Read by CombatNotify.CLI_CX_NETWORK_FIREWEAPON, just as PLAYER_DIE feeds
    /// ENotifyEvent.DieAnim, EFFECT_SET_GOD feeds ENotifyEvent.SetPlayerGod, and EFFECT_HIT_SOUND
    /// feeds EventKey.PlayerSound.
    /// </summary>
    public const int EFFECT_WEAPON_MUZZLE = 21503;
    public const int EFFECT_HIT_WALL = (int)Combat.Enum.InternalEvent.Trig_HitedWell;
    public const int EFFECT_PLAY_FIGHT_AUDIO = (int)Combat.Enum.InternalEvent.Audio_Fight;
    public const int EFFECT_PLAY_EFFECT_AUDIO = (int)Combat.Enum.InternalEvent.Audio_Effect;
    public const int EFFECT_PLAY_FOOT_AUDIO = (int)Combat.Enum.InternalEvent.Audio_PlayerFoot;
    public const int EFFECT_HIT_SOUND = (int)Combat.Enum.InternalEvent.Trig_HitSound;
    /// <summary>
    /// Same value as EventHold.GetFirePoint.
    /// </summary>
    public const int COMBAT_GET_FIRE_POINT = (int)Combat.Enum.InternalEvent.Effect_FirePoint;
    public const int PLAYER_DIE = 21510;
    /// <summary>
    /// An RPC value; under SyncType's +500 rule, COMBAT_PLAYER_INVINCIBLE, EFFECT_BULLET and
    /// EFFECT_FALL_PLAY pair with SyncType.ReplaceEvent, Fire and OtherEvent.
    /// </summary>
    public const int COMBAT_PLAYER_INVINCIBLE = (int)Combat.Enum.InternalNet.Rpc_ReplaceEvent;
    public const int COMBAT_GET_FIRST_SM = (int)Combat.Enum.InternalEvent.GetPersonSkin;
    public const int EFFECT_BULLET = (int)Combat.Enum.InternalNet.Rpc_Fire;
    public const int EFFECT_FALL_PLAY = (int)Combat.Enum.InternalNet.Rpc_OtherEvent;
    public const int COMBAT_GET_WEAPON_SM = 21515;
    public const int REFRESH_JUDGE_CHANGE_VIEW = 21516;
    public const int SHOW_JUDGE_PLAYER_DAMGE_INFO = 21517;
    public const int BOMB_TIME = 21518;
    public const int GOT_C_4BOMB = 21519;
    public const int ENABLED_BOMB_BUTTON = 21520;
    public const int INSTALL_C_4BOMB = 21521;
    public const int CLICK_FIRE = 21522;
}
