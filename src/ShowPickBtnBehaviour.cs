/// <summary>
/// 显示操作按钮
/// </summary>
public class ShowPickBtnBehaviour : GuideBehaviourBase
{
    public ShowPickBtnBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        // Shows the pick button through the PVP guide UI and ends the step immediately;
        // PhotonTool.pvp must already exist.
        PhotonTool.pvp.guide.ShowPickBtn(true);
        GuideManager.Inst.RunStepEnd();
    }
}
