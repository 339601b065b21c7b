/// <summary>
/// Ids and constants read through ControllerEvent.*.
/// </summary>
public class ControllerEvent
{
    public const int GetGunCore = 21200;
    public const int RPCInitWpon = 21201;
    public const int AddSkill = 21202;
    public const int AddSkinSkill = 21203;
    public const int GetAtkPlayer = 21204;
    public const int GetModelPos = 21205;
    public const int GetSkillAtkPlayer = 21206;
    public const int GetTeam = 21207;
    public const int GetSkillAction = 21208;
    public const int SkillClear = 21209;
    public const int GetSkillCustom = 21210;
    public const int SkillReset = 21211;
    public const int GetSkillSource = 21212;
    public const int syncSkill = 21213;
    public const int HideCtrl = 21214;
    public const int HideEffect = 21215;
    public const int SpellTimeShow = 21216;
    public const int CEBroad_LookParameter = 21217;
}
