/*
 * Checks the crosshair colour; when it is not red, the comma-separated step list in des is
 * inserted into the guide's steps. The current step is then always ended.
 */
using Broadcast;
using static UITools;

/// <summary>
/// 判断准星是否为红色，不是则插入配置的步骤
/// </summary>
public class JudgeCrosshairBehaviour : GuideBehaviourBase
{
    public JudgeCrosshairBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        if (!PhotonTool.pvp.guide.CrosshairIsRedColor())
        {
            string[] strs = _data.des.Split(',');
            GuideManager.Inst.GuideMsgManager.InsterStepList(strs);
        }
        GuideManager.Inst.RunStepEnd();
    }
}
