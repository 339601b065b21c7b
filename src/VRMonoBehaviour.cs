/*
 * Base MonoDebug that meets IUIFightVRComponent with empty virtual handlers, so a subclass
 * overrides only the inputs it uses and the rest ignore their input. UIPVPController sends
 * directions and button actions to IUIFightVRComponent targets, either the top HUD's BaseWin or a
 * result window.
 */
using UnityEngine;

public class VRMonoBehaviour : MonoDebug, IUIFightVRComponent
{
    /// <summary>
    /// Gets whatever action type the router passes on; for A, another HUD gets only OnPress.
    /// </summary>
    public virtual void AButton(EJoyBtnAct actType)
    {
    }

    public virtual void BButton(EJoyBtnAct actType)
    {
    }

    public virtual void LBButton(EJoyBtnAct actType)
    {
    }

    public virtual void LTButton(EJoyBtnAct actType)
    {
    }

    public virtual void RBButton(EJoyBtnAct actType)
    {
    }

    public virtual void RTButton(EJoyBtnAct actType)
    {
    }

    public virtual void ToBottom()
    {
    }

    public virtual void ToLeft()
    {
    }

    public virtual void ToRight()
    {
    }

    public virtual void ToTop()
    {
    }

    public virtual void XButton(EJoyBtnAct actType)
    {
    }

    public virtual void YButton(EJoyBtnAct actType)
    {
    }

    public virtual void CroTopBtn(EJoyBtnAct actType)
    {
    }

    public virtual void CroDownBtn(EJoyBtnAct actType)
    {
    }

    public virtual void CroLeftBtn(EJoyBtnAct actType)
    {
    }

    public virtual void CroRightBtn(EJoyBtnAct actType)
    {
    }

    public virtual void OKMoJingBtn(EJoyBtnAct actType)//确定摩境方案按钮
    {
    }

    public virtual void CancelMoJingBtn(EJoyBtnAct actType)//取消摩境方案按钮
    {
    }
}
