/// <summary>
/// Ids and constants read through ControllerEvent.*.
/// </summary>
public class ControllerEvent
{
    public const int GetGunCore = 24;
    /// <summary>
    /// Takes the Rpc_SelectWpon value; under SyncType's +500 rule its sync counterpart is
    /// SyncType.SelectWpon.
    /// </summary>
    public const int RPCInitWpon = (int)Combat.Enum.InternalNet.Rpc_SelectWpon;
    public const int AddSkill = 7;
    public const int AddSkinSkill = 8;
    public const int GetAtkPlayer = (int)Combat.Enum.InternalEvent.GetAtkPlayer;
    /// <summary>
    /// GetModelPos, GetTeam and GetSkillSource hold the same InternalEvent values as the EventHold
    /// constants of the same names, and GetModelPos also equals EventID.GET_MODEL_POS.
    /// </summary>
    public const int GetModelPos = (int)Combat.Enum.InternalEvent.GetModelPos;
    /// <summary>
    /// Literal 212xx ids are 21200 plus position: GetSkillAtkPlayer, the seventh member, is 21206.
    /// </summary>
    public const int GetSkillAtkPlayer = 21206;
    public const int GetTeam = (int)Combat.Enum.InternalEvent.GetPlayerTeam;
    public const int GetSkillAction = (int)Combat.Enum.InternalEvent.GetSkillAction;
    public const int SkillClear = 9;
    public const int GetSkillCustom = (int)Combat.Enum.InternalEvent.GetSkillCustom;
    public const int SkillReset = (int)Combat.Enum.InternalEvent.ResetSkillData;
    public const int GetSkillSource = (int)Combat.Enum.InternalEvent.GetSkillSource;
    public const int syncSkill = 21213;
    public const int HideCtrl = 21214;
    public const int HideEffect = 21215;
    public const int SpellTimeShow = 21216;
    public const int CEBroad_LookParameter = 3;
}
