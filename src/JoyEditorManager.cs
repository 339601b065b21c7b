/*
 * Reads PC keyboard and gamepad axes and buttons once per DoUpdate and turns them into VRManager
 * button events: clicks, long presses, press-down and press-up. The stick axes are copied into
 * fields each frame. X, Y and LT time how long they are held to tell a click from a 2-second long
 * press. RT, the cross axes and the UI direction axes use latch flags, so holding one fires once
 * until it returns to rest.
 */
using UnityEngine;

/// <summary>
/// 虚拟手柄盘(PC环境用键盘模拟, 专门处理 Input. )
/// </summary>
public class JoyEditorManager : VRJoyManager
{
    float pressTimeX = 0;   //按下X键的时间
    float pressTimeY = 0;
    float pressTimeLT = 0;
    /// <summary>
    /// Each check flag stops time from building up after a long press fires, so a held key gives
    /// one LongPress; the flag is set again on release.
    /// </summary>
    bool checkTimeX = true;   //保证长按事件只执行一次
    bool checkTimeY = true;
    bool checkTimeLT = true;
    float longPressTime = 2f;    //定义长按2秒
    
    /// <summary>
    /// Latch: true means a UI direction may fire. It is cleared after one move and set again only
    /// when both UI axes fall inside the 0.05 dead zone.
    /// </summary>
    bool enableUIHorAndVer = true;  //调整UI方向键的横向和纵向的临界值

    bool enableRT = true;

    /// <summary>
    /// All four cross directions share this latch, so one push fires one direction event until both
    /// cross axes round back to zero.
    /// </summary>
    bool enableCor = true;

    public override void DoUpdate()
    {
        axisHJoyLeft = Input.GetAxis("HorizontalJoy");    //获取摇杆的横纵坐标轴, 这个数据 TangQi 模块有用到
        axisVJoyLeft = Input.GetAxis("VerticalJoy");
        axisHJoyRight = Input.GetAxis("HorizontalR_PC");
        axisVJoyRight = Input.GetAxis("VerticalR_PC");

        if (Input.GetButton(GamePadConfig.BtnX) && checkTimeX)
        {
            pressTimeX += Time.deltaTime;   //X键按下的时间
        }
        if (Input.GetButton(GamePadConfig.BtnY) && checkTimeY)
        {
            pressTimeY += Time.deltaTime;
        }
        // LT and RT share AxisT. A raw value that rounds to -1 (magnitude past 0.5) is LT, and one
        // that rounds to 1 is RT. PressDown fires only on the first frame, while pressTimeLT is
        // still zero.
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisT)) <= -1 && checkTimeLT)
        {
            if (pressTimeLT == 0)
            {
                VRManager._Inst.BtnLT(EJoyBtnAct.PressDown);
            }
            pressTimeLT += Time.deltaTime;
        }
        if (pressTimeX >= longPressTime)
        {
            VRManager._Inst.BtnX(EJoyBtnAct.LongPress);     //X键的长按事件
            pressTimeX = 0;
            checkTimeX = false;
        }
        // A release after a long press finds pressTimeX already zeroed, so no Click follows it; a
        // release at, say, 0.8 s gives a Click.
        if (Input.GetButtonUp(GamePadConfig.BtnX))
        {
            if (pressTimeX > 0 && pressTimeX < longPressTime)
            {
                VRManager._Inst.BtnX(EJoyBtnAct.Click);     //单击事件
            }
            pressTimeX = 0;
            checkTimeX = true;
        }

        if (pressTimeY >= longPressTime)
        {
            VRManager._Inst.BtnY(EJoyBtnAct.LongPress);
            pressTimeY = 0;
            checkTimeY = false;
        }
        if (Input.GetButtonUp(GamePadConfig.BtnY))
        {
            if (pressTimeY > 0 && pressTimeY < longPressTime)
            {
                VRManager._Inst.BtnY(EJoyBtnAct.Click);
            }
            pressTimeY = 0;
            checkTimeY = true;
        }

        if (pressTimeLT >= longPressTime)
        {
            VRManager._Inst.BtnLT(EJoyBtnAct.LongPress);
            pressTimeLT = 0;
            checkTimeLT = false;
        }
        // An axis at rest ends an LT press. After a long press (flag cleared, time zeroed) only
        // PressUp fires, and a short press fires Click then PressUp. Idle frames with no press
        // fire nothing and just set the flag again.
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisT)) == 0)
        {
            if (!checkTimeLT && pressTimeLT == 0)
            {
                VRManager._Inst.BtnLT(EJoyBtnAct.PressUp);
            }
            if (pressTimeLT > 0 && pressTimeLT < longPressTime)
            {
                VRManager._Inst.BtnLT(EJoyBtnAct.Click);
                VRManager._Inst.BtnLT(EJoyBtnAct.PressUp);
            }
            pressTimeLT = 0;
            checkTimeLT = true;
        }

        if (Mathf.Abs(Input.GetAxisRaw("UIHor")) <= 0.05f && Mathf.Abs(Input.GetAxisRaw("UIVer")) <= 0.05f)
        {
            enableUIHorAndVer = true;
        }
        if (enableUIHorAndVer)
        {
            // Only an exact raw value of ±1 triggers, checked in the order right, left, up, down,
            // so at most one direction fires per frame.
            if (Input.GetAxisRaw("UIHor") == 1)
            {
                VRManager._Inst.UIToRight();
                enableUIHorAndVer = false;
            }
            else if (Input.GetAxisRaw("UIHor") == -1)
            {
                VRManager._Inst.UIToLeft();
                enableUIHorAndVer = false;
            }
            else if (Input.GetAxisRaw("UIVer") == 1)
            {
                VRManager._Inst.UIToTop();
                enableUIHorAndVer = false;
            }
            else if (Input.GetAxisRaw("UIVer") == -1)
            {
                VRManager._Inst.UIToBottom();
                enableUIHorAndVer = false;
            }
        }

        // These branches are chained, so at most one of A down, A up, B, LB or RB is handled per
        // frame, with A taking priority.
        if (Input.GetButtonDown(GamePadConfig.BtnA))
        {
            VRManager._Inst.BtnA(EJoyBtnAct.PressDown);     //按下按键加长按操作
            VRManager._Inst.BtnA(EJoyBtnAct.Click);
        }
        else if (Input.GetButtonUp(GamePadConfig.BtnA))
        {
            VRManager._Inst.BtnA(EJoyBtnAct.PressUp);
        }
        else if (Input.GetButtonDown(GamePadConfig.BtnB))
        {
            VRManager._Inst.BtnB(EJoyBtnAct.Click);
        }
        else if (Input.GetButtonDown(GamePadConfig.BtnLB_PC))       //LB按键
        {
            VRManager._Inst.BtnLB(EJoyBtnAct.Click);
        }
        else if (Input.GetButtonDown(GamePadConfig.BtnRB_PC))       //RB按键
        {
            VRManager._Inst.BtnRB(EJoyBtnAct.Click);
        }
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisT)) >= 1 && enableRT)       //RT按键的支持
        {
            VRManager._Inst.BtnRT(EJoyBtnAct.PressDown);
            VRManager._Inst.BtnRT(EJoyBtnAct.Click);
            enableRT = false;
        }

        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisHorCro)) >= 1 && enableCor)     //左摇的X方向的右
        {
            VRManager._Inst.CrossRight(EJoyBtnAct.Click);
            enableCor = false;
        }
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisHorCro)) <= -1 && enableCor)     //左摇的X方向的左
        {
            VRManager._Inst.CrossLeft(EJoyBtnAct.Click);
            enableCor = false;
        }
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisVerCro)) >= 1 && enableCor)     //左摇的Y方向的上
        {
            VRManager._Inst.CrossUp(EJoyBtnAct.Click);
            enableCor = false;
        }
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisVerCro)) <= -1 && enableCor)     //左摇的Y方向的下
        {
            VRManager._Inst.CrossDown(EJoyBtnAct.Click);
            enableCor = false;
        }
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisVerCro)) == 0 && Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisHorCro)) == 0)
        {
            enableCor = true;
        }

        // On RT release, PressUp fires only if a press was latched, and then the latch is set
        // again.
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisT)) == 0)
        {
            if (!enableRT) { VRManager._Inst.BtnRT(EJoyBtnAct.PressUp); }
            enableRT = true;
        }
    }
}
