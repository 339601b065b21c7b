/*
 * Turns one screen touch, keyboard axes or a VR left joystick into a horizontal move direction for
 * a FightFPSController, relative to the look-at rotation. OnTouchBegan adopts a touch whose start
 * passes VerifyTouch and OnTouchEnded releases it. Update measures that finger's offset from its
 * start, or from the shared BeginPosition when Fixed, broadcasts message 96 with start, current
 * point and phase, and writes the result to the motor. Jump and crouch requests also adjust the
 * camera follow height.
 */
using UnityEngine;
using System;
using Mobile.Touch;

public class TouchMobileMove : TouchInput
{
    /// <summary>
    /// Static, so every instance shares whether offsets are measured from BeginPosition or from
    /// each finger's own start.
    /// </summary>
    [NonSerialized] public static bool Fixed = true;
    [NonSerialized] public static Vector2 BeginPosition;

    private Vector3 g_V = Vector3.zero;
    public float tweenSpeed = 6f;
    private Vector3 preposition;

    private Finger finger;

    public bool excludeNGUI;
    public bool fullScreen;

    public AnimationType.DirTypeEnum directionType;

    private GameObject network;
    private FightFPSController motor;
    private Fighting.BaseController ctrl;

    private BattleUiEvtCatcher uiEvtCatcher;

    /// <summary>
    /// Any verified Began replaces the tracked finger, even one already held.
    /// </summary>
    protected override void OnTouchBegan(int id, Finger touch)
    {
        if (VerifyTouch(touch))
        {
            finger = touch;
        }
    }

    // 忽略多指触摸，只关心第一个触摸信息
    protected override void OnTouchEnded(int id, Mobile.Touch.Finger touch)
    {
        if (null == finger)
            return;

        // 当触摸ID不正确时
        if (finger.fingerID != id)
            return;

        finger = null;
    }

    protected override void OnTouchMoved(int id, Finger touch)
    {
    }

    protected override void OnTouchStationary(int id, Finger touch)
    {
    }

    protected override void Awake()
    {
        base.Awake();
        ctrl = GetComponent<Fighting.BaseController>();
        motor = GetComponent<FightFPSController>();
    }

    /// <summary>
    /// TouchInit runs on each enable and Remove on each disable, pairing them with the component's
    /// active time.
    /// </summary>
    void OnEnable()
    {
        TouchInit();
    }


    void OnDisable()
    {
        Remove();
    }

    // Update is called once per frame
    protected override void Update()
    {
        position = Vector2.zero;
        // While paused, message 96 reports Ended with equal start and end points and the motor
        // gets zero input; touchDirection keeps its last value.
        if (pause)
        {
            position = new Vector3(0,0,0);
            EventNotify.Broadcastmsg<Vector3, Vector3, TouchPhase>(96,
                Fixed ? BeginPosition : Vector2.zero, Fixed ? BeginPosition : Vector2.zero,
            TouchPhase.Ended);
            motor.inputMoveDirection = position;
        }
        else
        {

            if (VRManager._Mode != EVRMode.Normal)
            {
                JoyInput();
            }
            else
            {
                // Without a touch the keyboard axes drive movement; a diagonal (1, 1) of length
                // about 1.41 is normalized to about (0.71, 0.71), so it is no faster than a
                // straight move.
                if (finger == null)
                {
                    position = new Vector3(0, 0, 0);
                    position = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);

                    if (position.magnitude>1)
                        position.Normalize();
                }
                else if (Fixed)
                    position = finger.position - BeginPosition;
                else
                    position = finger.position - finger.began;
            }

            if (finger != null)
                EventNotify.Broadcastmsg<Vector3, Vector3, TouchPhase>(96,
                    Fixed ? BeginPosition : finger.began, finger.position, finger.phase);
            else
                EventNotify.Broadcastmsg<Vector3, Vector3, TouchPhase>(96,
                    BeginPosition, BeginPosition,
                TouchPhase.Ended);
            // Screen y becomes forward z: a drag of (3, 4) becomes (3, 0, 4) with g_Speed 5.
            position = new Vector3(position.x, 0, position.y);
            float g_Speed = 0f;
            g_Speed = position.magnitude;
            motor.touchDirection = position;
            bool mFixed = true;
            // Smoothing applies only in VR modes; normal mode uses the raw input at once.
            if (VRManager._Mode == EVRMode.Normal) mFixed = false;
            if (mFixed)
            {
                HandlTweenMove(position);
                // The smoothed vector is rotated by the camera, flattened onto the ground plane
                // and rescaled to the rotated vector's length, so camera pitch changes direction
                // but not speed.
                Vector3 tmp = ctrl.lookat.transform.rotation * g_V;
                Vector3 tmpp = new Vector3(tmp.x, 0, tmp.z);
                float tmpm = tmp.magnitude;
                motor.inputMoveDirection = tmpp.normalized * tmpm;
            }
            else
            {
                // Here the rotated vector is flattened, normalized and scaled by g_Speed.
                position = ctrl.lookat.transform.rotation * position;
                motor.inputMoveDirection = new Vector3(position.x, 0, position.z).normalized * g_Speed;
            }
        }
    }

    /// <summary>
    /// Each component moves Time.deltaTime * tweenSpeed of the way, e.g. 6 at 60 fps closes about
    /// 10% of the gap per frame; y stays unchanged.
    /// </summary>
    private void HandlTweenMove(Vector3 positon)
    {
        g_V.x = Mathf.Lerp(g_V.x, positon.x, Time.deltaTime * tweenSpeed);
        g_V.z = Mathf.Lerp(g_V.z, positon.z, Time.deltaTime * tweenSpeed);
    }

    private void JoyInput()
    {

        // Until the PvP state allows control the joystick is ignored and position stays zero.
        var state = PhotonTool.pvp.GetCurState();
        if (state != UIPVPController.State.CAN_CTRL)
        {
            return;
        }

        if (finger == null)
        {
            finger = new Finger();
        }

        // x and y keep the previous frame's axis values for CheckStopJoyMove.
        float x = axisH, y = axisV;
        axisH = VRManager._Inst.joyManager.axisHJoyLeft;
        axisV = VRManager._Inst.joyManager.axisVJoyLeft;

        // Readings within 0.05 of zero count as zero, so a resting stick does not creep.
        if (Mathf.Abs(axisH) <= 0.05f)
            axisH = 0;

        if (Mathf.Abs(axisV) <= 0.05f)
            axisV = 0;

        position = new Vector3(axisH, axisV, 0);

        if (position.magnitude > 1)
            position.Normalize();

        if (CheckIsJoying())
        {
            finger.began = joyPos;
            if (Fixed)
                finger.position = BeginPosition;
            else
                finger.position = finger.began;
        }
        else if (CheckIsJoying())
        {
            if (VerifyTouch(finger))
            {
                finger.position = joyPos;
                if (Fixed)
                    position = finger.position - BeginPosition;
                else
                    position = finger.position - finger.began;
            }
        }
        else if (CheckStopJoyMove(x, y))
        {
            Reposition();
        }

        finger.prePosition = joyPos;
    }

    protected void Reposition()
    {
        finger.began = NULL;
        finger.position = NULL;
        if (Fixed)
            position = NULL;
        else
            position = NULL;
    }

    /// <summary>
    /// A touch counts only if it has a start point, did not start on an NGUI element other than the
    /// shoot button or minimap toggle, and started inside sreenZone unless fullScreen is set.
    /// </summary>
    protected virtual bool VerifyTouch(Finger fg)
    {
        if (fg.began == NULL)
            return false;
        if (NotBeginToNGUI(fg.began))
            return false;
        if (!fullScreen && !sreenZone.Contains(fg.began))
            return false;
        return true;
    }

    /// <summary>
    /// Returns true, rejecting the touch, when the UI ray hits a collider neither named BtnShoot
    /// nor tagged BtnToMinMap; touches on those two can still steer.
    /// </summary>
    private bool NotBeginToNGUI(Vector2 rawPosition)
    {
        if (!UICamera.Raycast(rawPosition))
            return false;
        if (UICamera.lastHit.collider.name == "BtnShoot" || UICamera.lastHit.collider.CompareTag("BtnToMinMap"))
            return false;
        return true;
    }


    private bool HoverInNGUI()
    {
        return excludeNGUI && UICamera.lastHit.collider != null;
    }

    public void RunningJump()
    {

        if (pause)
            return;

        // Jumps are accepted only when grounded and not mid-jump; jumping from a crouch first
        // stands up and restores the follow height to preheight.
        if (motor.grounded && !motor.jumping.jumping)
        {
            motor.inputJump = true;
            if (motor.inputCrouch)
            {
                motor.inputCrouch = false;
                ctrl.lookat.follow.height = ctrl.lookat.follow.preheight;
            }
        }
    }

    public void RunningCrouch(bool iscrouch)
    {

        if (pause)
            return;

        if (motor.grounded && !motor.jumping.jumping)
        {
            motor.inputCrouch = iscrouch;
            if (iscrouch)
            {
                // Crouching lowers the camera follow height to half a unit below the crouch
                // height; standing restores preheight.
                ctrl.lookat.follow.height = motor.movement.crouchHeight - 0.5f;
            }
            else
            {
                ctrl.lookat.follow.height = ctrl.lookat.follow.preheight;
            }
        }
    }

    public void RunningRun()
    {

    }

    private void OnLand()
    {
        // Clears both jump flags so the grounded, not-jumping check in RunningJump can pass again.
        motor.inputJump = false;
        motor.jumping.jumping = false;
    }
}
