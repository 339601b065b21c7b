/*
 * Polls Unity input on each DoUpdate call, copying four stick axes into inherited fields and
 * turning button and axis changes into calls on VRManager._Inst. X, Y and LT are timed while held:
 * reaching longPressTime fires LongPress once and stops the timer until release, while a shorter
 * press fires Click on release. A and RT report PressDown and Click together on press and PressUp
 * on release. The UI stick and the cross pad fire one direction per push and re-arm only when
 * their axes come back to rest.
 */
using UnityEngine;

public class JoyPhoneMananger : VRJoyManager
{
    /// <summary>
    /// Seconds each button has been held since its last release or long press; either one resets it
    /// to 0.
    /// </summary>
    private float pressTimeX = 0f;
    private float pressTimeY = 0f;
    private float pressTimeLT = 0f;

    /// <summary>
    /// While false, the matching timer stops counting, so one long hold fires LongPress only once;
    /// release sets it back to true.
    /// </summary>
    private bool checkTimeX = true;
    private bool checkTimeY = true;
    private bool checkTimeLT = true;

    /// <summary>
    /// Hold length in seconds; at 60 frames per second, X reaches it after about 120 frames.
    /// </summary>
    private float longPressTime = 2f;

    /// <summary>
    /// Latch for the UI stick: cleared when a direction fires, and set again only when both UI axes
    /// are within 0.05 of zero.
    /// </summary>
    private bool enableUIHorAndVer = true;
    private bool enableRT = true;

    /// <summary>
    /// Latch for the cross pad, cleared by any direction and set again when both rounded cross axes
    /// are 0.
    /// </summary>
    private bool enableCor = true;

    public override void DoUpdate()
    {
        axisHJoyLeft = Input.GetAxis("HorizontalJoy");
        axisVJoyLeft = Input.GetAxis("VerticalJoy");
        axisHJoyRight = Input.GetAxis("HorizontalR");
        axisVJoyRight = Input.GetAxis("VerticalR");

        if (Input.GetButton(GamePadConfig.BtnX) && checkTimeX)
        {
            pressTimeX += Time.deltaTime;
        }
        if (Input.GetButton(GamePadConfig.BtnY) && checkTimeY)
        {
            pressTimeY += Time.deltaTime;
        }
        if (Input.GetButton(GamePadConfig.BtnLT) && checkTimeLT)
        {
            pressTimeLT += Time.deltaTime;
        }

        if (pressTimeX >= longPressTime)
        {
            VRManager._Inst.BtnX(EJoyBtnAct.LongPress);
            pressTimeX = 0f;
            checkTimeX = false;
        }
        // After a long press the timer is already 0, so the release gives no Click; a 0.5 second
        // tap gives 0 < 0.5 < 2 and fires Click.
        if (Input.GetButtonUp(GamePadConfig.BtnX))
        {
            if (pressTimeX > 0 && pressTimeX < longPressTime)
            {
                VRManager._Inst.BtnX(EJoyBtnAct.Click);
            }
            pressTimeX = 0f;
            checkTimeX = true;
        }

        if (pressTimeY >= longPressTime)
        {
            VRManager._Inst.BtnY(EJoyBtnAct.LongPress);
            pressTimeY = 0f;
            checkTimeY = false;
        }
        if (Input.GetButtonUp(GamePadConfig.BtnY))
        {
            if (pressTimeY > 0 && pressTimeY < longPressTime)
            {
                VRManager._Inst.BtnY(EJoyBtnAct.Click);
            }
            pressTimeY = 0f;
            checkTimeY = true;
        }

        if (pressTimeLT >= longPressTime)
        {
            VRManager._Inst.BtnLT(EJoyBtnAct.LongPress);
            pressTimeLT = 0f;
            checkTimeLT = false;
        }
        if (Input.GetButtonDown(GamePadConfig.BtnLT))
        {
            VRManager._Inst.BtnLT(EJoyBtnAct.PressDown);
        }
        if (Input.GetButtonUp(GamePadConfig.BtnLT))
        {
            if (pressTimeLT > 0 && pressTimeLT < longPressTime)
            {
                VRManager._Inst.BtnLT(EJoyBtnAct.Click);
            }
            pressTimeLT = 0f;
            checkTimeLT = true;
            // Click, if any, is sent before PressUp.
            VRManager._Inst.BtnLT(EJoyBtnAct.PressUp);
        }

        if ((Mathf.Abs(Input.GetAxisRaw("UIHor")) <= 0.05f) && (Mathf.Abs(Input.GetAxisRaw("UIVer")) <= 0.05f))
        {
            enableUIHorAndVer = true;
        }
        if (enableUIHorAndVer)
        {
            // Only raw values of exactly 1 or -1 fire, and a horizontal push wins over a vertical
            // one in the same frame.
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

        // This chain reports at most one of A down, A up, B, LB and RB per frame, in that order;
        // RT below is checked on its own.
        if (Input.GetButtonDown(GamePadConfig.BtnA))
        {
            VRManager._Inst.BtnA(EJoyBtnAct.PressDown);
            VRManager._Inst.BtnA(EJoyBtnAct.Click);
        }
        else if(Input.GetButtonUp(GamePadConfig.BtnA))
        {
            VRManager._Inst.BtnA(EJoyBtnAct.PressUp);
        }
        else if (Input.GetButtonDown(GamePadConfig.BtnB))
        {
            VRManager._Inst.BtnB(EJoyBtnAct.Click);
        }
        else if (Input.GetButtonDown(GamePadConfig.BtnLB))
        {
            VRManager._Inst.BtnLB(EJoyBtnAct.Click);
        }
        else if (Input.GetButtonDown(GamePadConfig.BtnRB))
        {
            VRManager._Inst.BtnRB(EJoyBtnAct.Click);
        }
        if (Input.GetButtonDown(GamePadConfig.BtnRT))
        {
            VRManager._Inst.BtnRT(EJoyBtnAct.PressDown);
            VRManager._Inst.BtnRT(EJoyBtnAct.Click);
        }
        if (Input.GetButtonUp(GamePadConfig.BtnRT))
        {
            VRManager._Inst.BtnRT(EJoyBtnAct.PressUp);
        }

        // Rounding means a raw value of 0.7 counts as 1; once one direction fires, the latch
        // blocks the others, so the priority is right, left, up, down.
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisHorCro)) >= 1 && enableCor)
        {
            VRManager._Inst.CrossRight(EJoyBtnAct.Click);
            enableCor = false;
        }
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisHorCro)) <= -1 && enableCor)
        {
            VRManager._Inst.CrossLeft(EJoyBtnAct.Click);
            enableCor = false;
        }
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisVerCro)) >= 1 && enableCor)
        {
            VRManager._Inst.CrossUp(EJoyBtnAct.Click);
            enableCor = false;
        }
        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisVerCro)) <= -1 && enableCor)
        {
            VRManager._Inst.CrossDown(EJoyBtnAct.Click);
            enableCor = false;
        }

        if (Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisVerCro)) == 0 && Mathf.RoundToInt(Input.GetAxisRaw(GamePadConfig.AxisHorCro)) == 0)
        {
            enableCor = true;
        }
    }
}
