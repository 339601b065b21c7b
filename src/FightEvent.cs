/// <summary>
/// Event name constants for fight notifications.
/// </summary>
public class FightEvent
{
    /// <summary>
    /// 战场通知 
    /// </summary>
    public const string ROLE = "Role";

    /// <summary>
    /// EventNotify ids of the fight (ushort keys); the skills' and the global banners' are UIFightEvent's, which their senders use.
    /// </summary>
    public const int KEY_ATTACK = 41001;
    public const int KEY_AIM = 41002;
    public const int KEY_UPGAIM = 41003;
    public const int KEY_RELOAD = 41004;
    public const int KEY_CROUCH = 41005;
    public const int KEY_JUMP = 41006;
    public const int CHANGE_WEAPON = 41007;
    public const int THROW_WEAPON = 41008;
    public const int ENTER_QUICKBUY = 41009;
    public const int OPEN_SIGHT_MASK = 41010;
    public const int PICKUPITEM = 41011;
    public const int UPDATE_PM = 41012;
    public const int SelectWpon = 41013;
    public const int NetIsBlind = (int)Combat.Enum.InternalNet.Rpc_FlashTime;
    public const int UpdateUavBtnState = 41015;
    public const int TriggerSkill = (int)UIFightEvent.REFRESH_PLAYER_TRIGGER_SKILL1;
    public const int TimelineTiggerSkill = (int)UIFightEvent.REFRESH_PLAYER_TRIGGER_SKILL2;
    public const int SkillImg = (int)UIFightEvent.REFRESH_PLAYER_BUILD_SKILL1;
    public const int SkillImgSkin = (int)UIFightEvent.REFRESH_PLAYER_BUILD_SKILL2;
    public const int SkillImgClear = (int)UIFightEvent.REFRESH_PLAYER_BUILD_SKILL1_CLOSE;
    public const int SkillImgSkinClear = (int)UIFightEvent.REFRESH_PLAYER_BUILD_SKILL2_CLOSE;
    public const int SkillFairySeconds = (int)UIFightEvent.REFRESH_PLAYER_SKILL1_CD;
    public const int SkillFairySecondsSkin = (int)UIFightEvent.REFRESH_PLAYER_SKILL2_CD;
    public const int GlobalLastPlayers = 41024;
    public const int GlobalFirstBlood = (int)UIFightEvent.REFRESH_GlobalFirstBlood;
    public const int GlobalHolyShit = (int)UIFightEvent.REFRESH_GlobalHolyShit;
    public const int GlobalEndHolyShit = (int)UIFightEvent.REFRESH_GlobalEndHolyShit;
    public const int GlabalACE = 41028;
    public const int ShowGameOverResult = 41029;

    /// <summary>
    /// Byte-sized FightEventManager keys.
    /// </summary>
    public const int ACTOR_DIE = 160;
    public const int FIGHTER_ACTOR_DIE = 161;
    public const int EVENT_END_GAME = 162;
    /// <summary>
    /// Photon event the lobby server sends (after ESP_GAMEOVER 26) when the fight map is to be loaded; a code the room's
    /// events (PhotonNetR) leave unused, as EESServerMsg's (28 is the bomb's state, SetBoomState_R).
    /// </summary>
    public const byte PLAYER_CHBEFCRABOX = 43;
}
