/// <summary>
/// Ids and constants read through ControllerEvent.*.
/// </summary>
public class ControllerEvent
{
    public const int GetGunCore = 24;
    public const int RPCInitWpon = (int)Combat.Enum.InternalNet.Rpc_SelectWpon;
    public const int AddSkill = 7;
    public const int AddSkinSkill = 8;
    public const int GetAtkPlayer = 10;
    public const int GetModelPos = 14;
    public const int GetSkillAtkPlayer = 21206;
    public const int GetTeam = 16;
    public const int GetSkillAction = 17;
    public const int SkillClear = 9;
    public const int GetSkillCustom = 12;
    public const int SkillReset = 13;
    public const int GetSkillSource = 15;
    public const int syncSkill = 21213;
    public const int HideCtrl = 21214;
    public const int HideEffect = 21215;
    public const int SpellTimeShow = 21216;
    public const int CEBroad_LookParameter = 3;
}
