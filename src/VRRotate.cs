/*
 * Turns this object about the vertical axis from the right joystick's horizontal axis. It acts
 * only while joystick use is on, the fight controller is in first-person mode and the PVP state is
 * CAN_CTRL. Snap mode turns 30 degrees per full push. Otherwise the object turns every frame by
 * the axis value times the sensitivity.
 */
using UnityEngine;
using Combat.Controller;
using Combat.Enum;

public class VRRotate : MonoBehaviour {
    public FightController fightController;
    private bool enableRotate;
    public bool snap;
    private Transform thisTf;
	void Start () 
    {
        thisTf = transform;
	}
	
	void Update () 
    {
        if (!VRManager._UseJoy)
        {
            return;
        }
        //如果不是第一视角游戏
        if (fightController.ctrlMode != CtrlMode.First)
        {
            return;
        }

        UIPVPController.State pvpState = PhotonTool.pvp.GetCurState();
        //倒计时阶段和观察者模式不刷新
        if (pvpState != UIPVPController.State.CAN_CTRL)
        {
            return;
        }

        if (snap)
        {
            DoUpdataSnap();
        }
        else
        {
            DoUpdataTweenRotate();
        }
	}

    private void OnAxisRight()
    {
        transform.Rotate(Vector3.up, 30, Space.World);
    }

    private void OnAxisLeft()
    {
        transform.Rotate(Vector3.up, -30, Space.World);
    }

    private void DoUpdataSnap()
    {
        // Re-arms a snap only once the stick returns inside ±0.05, so holding it at 1 turns just
        // once.
        if (Mathf.Abs(VRManager._Inst.joyManager.axisHJoyRight) < 0.05)
        {
            enableRotate = true;
        }

        if (enableRotate)
        {
            // Needs full deflection: 0.9 does nothing, and 1 or more turns right.
            if (VRManager._Inst.joyManager.axisHJoyRight >= 1)
            {
                OnAxisRight();
                enableRotate = false;
            }
            else if(VRManager._Inst.joyManager.axisHJoyRight <= -1)
            {
                OnAxisLeft();
                enableRotate = false;
            }
        }
    }

    private void DoUpdataTweenRotate()
    {
        float rotSpd = VRManager._Inst.joyManager.axisHJoyRight;
        // Axis values inside ±0.05 give no rotation.
        if (Mathf.Abs(rotSpd) < 0.05f)
        {
            rotSpd = 0f;
        }
        thisTf.Rotate(0f, rotSpd * VRManager._RightJoySens, 0f, Space.Self);
        Vector3 eulerAngles = thisTf.localEulerAngles;
        // Clears local roll that the rotation may leave behind, keeping the object upright.
        eulerAngles.z = 0;
        thisTf.localEulerAngles = eulerAngles;
    }
}
