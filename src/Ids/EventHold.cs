/// <summary>
/// Ids and constants read through EventHold.*.
/// </summary>
public class EventHold
{
    /// <summary>
    /// Anima_ ids are AnimaName values, so Anima_Idle equals ENotifyIndex.OnIdle and
    /// EventID.AI_STAND.
    /// </summary>
    public const int Anima_Cheer = (int)AnimaName.Cheer;
    public const int Anima_Captive = (int)AnimaName.Captive;
    public const int Anima_NormalFire = (int)AnimaName.Fire;
    public const int Anima_Run = (int)AnimaName.Run;
    public const int Anima_Walk = (int)AnimaName.Walk;
    public const int Anima_Idle = (int)AnimaName.Idle;
    public const int Anima_Skill = (int)AnimaName.Skill1;
    public const int GetBC = 10;
    public const int GetContainerBC = 11;
    /// <summary>
    /// GetModelPos, GetTeam and GetSkillSource match ControllerEvent's constants; GetFirePoint
    /// matches EventEnum.COMBAT_GET_FIRE_POINT.
    /// </summary>
    public const int GetModelPos = (int)Combat.Enum.InternalEvent.GetModelPos;
    public const int GetTeam = (int)Combat.Enum.InternalEvent.GetPlayerTeam;
    public const int GetFirePoint = (int)Combat.Enum.InternalEvent.Effect_FirePoint;
    public const int GetSkillSource = (int)Combat.Enum.InternalEvent.GetSkillSource;
    /// <summary>
    /// The only literal in the 233xx run, 23300 plus its position: the fourteenth member gives
    /// 23313.
    /// </summary>
    public const int MoveForUpdate = 23313;
    public const int UAVButtonState = (int)UIFightEvent.REFRESH_UAV_BTN_STATE;
    public const int ReceiveVUSkillList = (int)UIFightEvent.REFRESH_UAV_BUILD_SKILL;
    public const int DamageByRaycast = (int)Combat.Enum.InternalEvent.Trig_UAVDamage;
}
