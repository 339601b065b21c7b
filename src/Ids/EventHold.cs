/// <summary>
/// Ids and constants read through EventHold.*.
/// </summary>
public class EventHold
{
    public const int Anima_Cheer = 23300;
    public const int Anima_Captive = 23301;
    public const int Anima_NormalFire = 23302;
    public const int Anima_Run = 23303;
    public const int Anima_Walk = 23304;
    public const int Anima_Idle = 23305;
    public const int Anima_Skill = 23306;
    public const int GetBC = 10;
    public const int GetContainerBC = 11;
    public const int GetModelPos = 14;
    public const int GetTeam = 16;
    public const int GetFirePoint = 214;
    public const int GetSkillSource = 15;
    public const int MoveForUpdate = 23313;
    public const int UAVButtonState = 23314;
    public const int ReceiveVUSkillList = (int)UIFightEvent.REFRESH_UAV_BUILD_SKILL;
    public const int DamageByRaycast = 23316;
}
