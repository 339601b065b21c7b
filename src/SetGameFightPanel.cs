/*
 * Fight settings panel driven by joystick callbacks. Start shows the picture matching the stored
 * joystick type, and two select methods switch between two views with their underline sprites. The
 * button overrides close the panel, leave the room or end a running guide step.
 */
using UnityEngine;

public class SetGameFightPanel : BaseWin {
    public GameObject view1;
    public GameObject view2;
    public UISprite view_line1;
    public UISprite view_line2;

    public UITexture txuNormal;
    public UITexture txuMoJing;

    void Start()
    {
        // Only the matching texture is activated; none is deactivated here.
        if (GameProData.Inst().FightSettingJoyType == EJoyType.Normal)
        {
            txuNormal.gameObject.SetActive(true);
        }
        else if (GameProData.Inst().FightSettingJoyType == EJoyType.MoJing)
        {
            txuMoJing.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each select method turns its own view and underline on and the other pair off, so exactly
    /// one tab shows.
    /// </summary>
    public void Invoke_Select1()
    {
        view1.gameObject.SetActive(true);
        view_line1.gameObject.SetActive(true);

        view2.gameObject.SetActive(false);
        view_line2.gameObject.SetActive(false);
    }
    public void Invoke_Select2()
    {
        view1.gameObject.SetActive(false);
        view2.gameObject.SetActive(true);
        view_line2.gameObject.SetActive(true);

        view_line1.gameObject.SetActive(false);
    }
    public override void ToTop()
    {

    }
    public override void ToBottom()
    {

    }
    public override void AButton(EJoyBtnAct joyAct)
    {

    }
    public override void XButton(EJoyBtnAct joyAct)
    {
        //回声室不能退出
        if (VRManager._JoyType == EJoyType.Normal)
        {
            LeaveRoom();
        }
    }
    public override void BButton(EJoyBtnAct joyAct)
    {
        // Closes the open HUD by its type with the same flags CancelMoJingBtn passes, so both
        // close paths behave alike.
        HudManager.Instance.CloseHud(HudBase.HudType, true, false, false);
        if (GuideManager.Inst.IsGuideRuning())
        {
            GuideManager.Inst.RunStepEnd();
        }
    }
    public override void YButton(EJoyBtnAct joyAct)
    {
    }

    public override void LBButton(EJoyBtnAct joyAct)
    {
    }
    public override void RBButton(EJoyBtnAct joyAct)
    {
    }

    /// <summary>
    /// B按钮在魔镜情况下的表现
    /// </summary>
    public override void CancelMoJingBtn(EJoyBtnAct actType)
    {
        // Same close call as BButton, without the guide step check.
        HudManager.Instance.CloseHud(HudBase.HudType, true, false, false);
    }

    /// <summary>
    /// Y按钮在魔镜情况下的表现
    /// </summary>
    public override void OKMoJingBtn(EJoyBtnAct actType)
    {
        // Unlike XButton, this path leaves the room without checking the joystick type.
        LeaveRoom();
    }
}
