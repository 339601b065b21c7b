using UnityEngine;

/// <summary>
/// Gamepad and headset input for VR combat UI, with one method for each direction or button.
/// </summary>
public interface IUIFightVRComponent
{
    /// <summary>
    /// 左下
    /// </summary>
    void ToLeft();
    /// <summary>
    /// 右下
    /// </summary>
    void ToRight();
    /// <summary>
    /// 上方
    /// </summary>
    void ToTop();
    /// <summary>
    /// 下方
    /// </summary>
    void ToBottom();
    /// <summary>
    /// 按键_A
    /// </summary>
    /// <param name="actType"></param>
    void AButton(EJoyBtnAct actType);
    /// <summary>
    /// 按键_B
    /// </summary>
    /// <param name="actType"></param>
    void BButton(EJoyBtnAct actType);
    /// <summary>
    /// 按键_X
    /// </summary>
    /// <param name="actType"></param>
    void XButton(EJoyBtnAct actType);
    /// <summary>
    /// 按键_Y
    /// </summary>
    /// <param name="actType"></param>
    void YButton(EJoyBtnAct actType);
    /// <summary>
    /// 按键_RB
    /// </summary>
    /// <param name="actType"></param>
    void RBButton(EJoyBtnAct actType);
    /// <summary>
    /// 按键_RT
    /// </summary>
    /// <param name="actType"></param>
    void RTButton(EJoyBtnAct actType);
    /// <summary>
    /// 按键_LB
    /// </summary>
    /// <param name="actType"></param>
    void LBButton(EJoyBtnAct actType);
    /// <summary>
    /// 按键_LT
    /// </summary>
    /// <param name="actType"></param>
    void LTButton(EJoyBtnAct actType);
    /// <summary>
    /// 按键_方向键上
    /// </summary>
    /// <param name="actType"></param>
    void CroTopBtn(EJoyBtnAct actType);
    /// <summary>
    /// 按键_方向键下
    /// </summary>
    /// <param name="actType"></param>
    void CroDownBtn(EJoyBtnAct actType);
    /// <summary>
    /// 按键_方向键左
    /// </summary>
    /// <param name="actType"></param>
    void CroLeftBtn(EJoyBtnAct actType);
    /// <summary>
    /// 按键_方向键右
    /// </summary>
    /// <param name="actType"></param>
    void CroRightBtn(EJoyBtnAct actType);
    /// <summary>
    /// 按键_魔镜确认键Enter
    /// </summary>
    /// <param name="actType"></param>
    void OKMoJingBtn(EJoyBtnAct actType);
    /// <summary>
    /// 按键_魔镜返回键Back
    /// </summary>
    /// <param name="actType"></param>
    void CancelMoJingBtn(EJoyBtnAct actType);
}
