/// <summary>
/// Ids and constants read through ModelEvent.*.
/// </summary>
public class ModelEvent
{
    /// <summary>
    /// Many entries equal values defined elsewhere. FIRE matches EventNotifyID.CombatFire,
    /// PLAY_SOUND matches EventNotifyID.PlayFightSound, ANIMATION_PLAY matches
    /// PhotonMessageID.RifleState, and EQUIP_CHANGE_FORM is NTDefine.SelectWeapon, 26604.
    /// </summary>
    public const int GetHeadData = 20300;
    public const int DieSocket = (int)Combat.Enum.InternalEvent.CTRL_Die;
    public const int SyncAnimHand = 20302;
    /// <summary>
    /// GetHeadModel (21), GunSound (211) and the two RAYCAST entries (200, 202) are small numbers
    /// outside the 20300 block the other plain ids use.
    /// </summary>
    public const int GetHeadModel = 21;
    public const int GunSound = 211;
    public const int PLAY_SOUND = (int)Combat.Enum.InternalEvent.Audio_Fight;
    public const int FIRE2START = 20306;
    public const int ACCURACY = 20307;
    public const int ANIMATION_PLAY = (int)Combat.Enum.InternalNet.Rpc_UpperAnim;
    public const int RESET_ACCURACY = 20309;
    public const int FIRE = (int)Combat.Enum.InternalEvent.CTRL_Fire;
    public const int GET_HOLDSTATE = 20311;
    public const int RAYCAST_LOGIC = 200;
    public const int RAYCAST_LOGIC_EFFECT = 202;
    public const int SHOOT_RECORRECT = EventEnum.EFFECT_WEAPON_MUZZLE;
    public const int SHOOT = 20315;
    public const int FIRE2 = (int)Combat.Enum.InternalEvent.CTRL_Fire2;
    public const int KICK_LEG = (int)Combat.Enum.InternalEvent.CTRL_KickLeg;
    public const int SHOW = (int)Combat.Enum.InternalEvent.CTRL_Show;
    public const int RELOAD = (int)Combat.Enum.InternalEvent.CTRL_Reload;
    public const int ANIMATOR_ON_STATE_END = (int)Combat.Enum.InternalEvent.CALL_AnimationPlayerEnd;
    public const int ANIMATOR_ON_STATE_CENTER = (int)Combat.Enum.InternalEvent.CALL_AnimationPlayerCenter;
    public const int ANIMATION_INIT_COMPELET = (int)Combat.Enum.InternalEvent.CALL_Anim_Init_Compelet;
    public const int EQUIP_CHANGE_FORM = NTDefine.SelectWeapon;
}
