/*
 * Handles the MoJing settings HUD's buttons. Cancel, InvokeClose and the A button close this HUD,
 * and OK leaves the room.
 */
using UnityEngine;

public class UIVRSettingMoJing : BaseWin
{

    #region BaseWin

    /// <summary>
    /// Closing is done through the HudManager by this HUD's type rather than by destroying the
    /// object.
    /// </summary>
    public override void CancelMoJingBtn(EJoyBtnAct actType)
    {
        HudManager.Instance.CloseHud(HudBase.HudType);
    }

    public override void OKMoJingBtn(EJoyBtnAct actType)
    {
        LeaveRoom();
    }

    public void InvokeClose()
    {
        HudManager.Instance.CloseHud(HudBase.HudType);
    }

    public override void AButton(EJoyBtnAct actType)
    {
        HudManager.Instance.CloseHud(HudBase.HudType);
    }
    #endregion
}
