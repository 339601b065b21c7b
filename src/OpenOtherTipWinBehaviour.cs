/*
 * After showing the fight UI root when a PVP session exists, opens the window whose HudType name
 * is in des and records it as lastOpenWin. Outside both guide scene kinds, the step is not ended
 * here.
 */
using CSUI.Core;


/// <summary>
/// 打开其他提示界面
/// </summary>
public class OpenOtherTipWinBehaviour : GuideBehaviourBase
{
    public OpenOtherTipWinBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        if (PhotonTool.pvp != null)
        {
            PhotonTool.pvp.guide.ShowUIRoot();
        }

        // Enum.Parse here is case-sensitive and throws when des names no HudType.
        HudType type = (HudType)System.Enum.Parse(typeof(HudType), _data.des);
        GuideManager.Inst.lastOpenWin = type;
        UIManager.GetInstance().ShowWindow(type);
        //引导步骤结束
        if (GuideManager.Inst.IsAdvancedGuideScene())
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        }
        else if (GuideManager.Inst.IsGuideScene())
        {
            GuideManager.Inst.RunStepEnd();
        }
    }
}
