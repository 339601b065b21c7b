/*
 * Queues notification 8124 and opens the mode selection window, recording it as lastOpenWin. It
 * ends the step immediately, without waiting for a choice.
 */
using CSUI.Core;

/// <summary>
/// 选中战斗模式
/// </summary>
public class SelectFightModeBehaviour : GuideBehaviourBase
{
    public SelectFightModeBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        //显示新手玩法推送界面
        ReceiveNotify.AddMessage(8124);

        //打开战斗模式选择界面
        HudType type = HudType.winGBSelectModel;
        GuideManager.Inst.lastOpenWin = type;
        UIManager.GetInstance().ShowWindow(type);

        GuideManager.Inst.RunStepEnd();
    }
}
