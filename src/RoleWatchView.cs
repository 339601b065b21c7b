/*
 * Runs a spectator camera that follows one player from a list, refreshed each frame before the
 * base update runs. By default the list holds the viewer's teammates, and the "87" event steps
 * through it with wraparound. ForceLook swaps the list for one player for a set time and applies
 * per-style follow settings. A coroutine then restores the Teammate style. Toggling pause switches
 * touch handling, hides or shows the room's look-at view, and tells the UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Fighting;

[ExecuteInEditMode]
public class RoleWatchView : WatchView
{
    FightPlayerDataManager fightManager
    {
        get
        {
            return FightPlayerDataManager.Inst;
        }
    }

    List<FightPlayerData> _lst = new List<FightPlayerData>();
    string playerName;
    int _index;
    private bool _isNext = true;

    private bool _isSetValue;
    private bool forceLook;
    public override bool pause
    {
        get
        {
            return base.pause;
        }

        set
        {
            base.pause = value;

            // Pausing clears any forced look so list refresh resumes later. Unpausing
            // reinitialises touch input.
            if (base.pause)
            {
                forceLook = false;
                Remove();
            }
            else
            {
                TouchInit();
            }

			// Clearing the name makes the next CheckCurTarget treat the target as new. It then
			// sets Immediate and rebroadcasts the follow-effect message.
			playerName = null;
			
			if(NewRoom.RoomManager.Inst.ctrl != null)
			{
				NewRoom.RoomManager.Inst.ctrl.lookat.OnThirePersonHide(value);
			}

            if (base.pause)
            {
                //通知UI隐藏
                EventNotify.Broadcastmsg(FightMsg.EM3_THIRD_PERSON_VIEW_SWITCH, false);

            }
            else
            {
                //通知UI显示
                EventNotify.Broadcastmsg(FightMsg.EM3_THIRD_PERSON_VIEW_SWITCH, true);
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Paired with ReleaseListener in OnDestroy. Both must use the same key and handler.
        FightEventManager.Instance.AddListener("87", ChangeToLeftOrRight);

        follow.height = 2.1f;
    }

    void OnDestroy()
    {
        FightEventManager.Instance.ReleaseListener("87", ChangeToLeftOrRight);
    }

    protected override void OnTouchMoved(int id, Mobile.Touch.Finger touch)
    {
        TouchMoved(id, touch);
    }

    protected override void OnTouchStationary(int id, Mobile.Touch.Finger touch)
    {
        TouchMoved(id, touch);
    }

    void TouchMoved(int id, Mobile.Touch.Finger finger)
    {
        // Drags are ignored while the PVP controller is in the CAN_CTRL or OPEN_WIN state.
        if (PhotonTool.pvp.GetCurState() == UIPVPController.State.CAN_CTRL || PhotonTool.pvp.GetCurState() == UIPVPController.State.OPEN_WIN) return;
        if (finger.delta.Equals(Vector2.zero))
        {
            return;
        }
        // The finger delta is scaled by frame time and 20. For example, a delta of (5,0) at 0.02 s
        // gives a rotation change of (2,0).
        SetChangeRotation(finger.delta * Time.deltaTime * 20);
    }

    protected override void Update()
    {
        // The target is chosen first so base.Update uses this frame's targetPos.
        CheckCurTarget();
        base.Update();
    }
    
    private void CheckCurTarget()
    {
		if (defaultWatch != null) {
			targetPos = defaultWatch.transform.position;
		}
		
        // While a forced look is active, the list keeps only the forced player and is not
        // refreshed.
        if (!forceLook)
        {
            GetPlayerList(ref _lst);
        }
        // With no candidates and not paused, the camera copies the default watch object's position
        // and rotation.
        if (_lst == null || _lst.Count <= 0)
        {
            if (!pause && defaultWatch != null)
            {
                targetPos = defaultWatch.transform.position;
                changeRotation = defaultWatch.transform.eulerAngles;
            }
            return;
        }

        //限制范围
        _index = _index >= _lst.Count ? (_lst.Count - 1) : _index;
        // Clamps the index after the list shrinks. For example, index 5 with 3 entries becomes 2.
        _index = _index < 0 ? 0 : _index;

        FightPlayerData _tempData = _lst[_index];

        // A changed target resets _isSetValue, snaps the camera through Immediate, and broadcasts
        // the follow effect once.
        if (playerName != _tempData.playerName)
        {
            _isSetValue = false;
            playerName = _tempData.playerName;
            Immediate = true;
            EventNotify.Broadcastmsg(FightMsg.EM3_UPDATE_TP_FOLLOW_EFFECT, _tempData);
        }

        _CurWatchTarget = _tempData;
        // Aims above the player's position by follow.height.
        targetPos = _tempData.position + Vector3.up * follow.height;

    }

    void ChangeToLeftOrRight(object[] data)
    {
        // The payload's first element must be an int step. This local hides the field, and the
        // step is passed on to LefAndRight.
        int _index = (int)data[0];
        LefAndRight(_index);
    }

    /// <summary>
    /// 左右切换
    /// </summary>
    public void LefAndRight(int delta)
    {
        // Wraps at both ends rather than taking a modulo. With 3 entries, 2+1 gives 0 and 0-1
        // gives 2, but 1+3 also gives 0.
        _index += delta;

        if (_index > _lst.Count - 1)
        {
            _index = 0;
        }
        if (_index < 0)
        {
            _index = _lst.Count - 1;
        }
    }

    public override void ForceLook(int ownerid, float time, EWatchStyle style)
    {
        forceLook = true;
        FightPlayerData _data = fightManager.GetPlayer(ownerid);
        if (null == _data)
        {
            forceLook = false;
            return;
        }
        // Replaces the candidate list with just the forced player. The forceLook flag keeps
        // GetPlayerList from overwriting it.
        _lst.Clear();
        Immediate = true;

        if (_data != null)
            _lst.Add(_data);

        _Style = style;
        // SelfDie looks 15° down from the player's facing. Killer turns 180° and looks 30° down,
        // from closer in. Any other style resets rotation and raises the height.
        if (_Style == EWatchStyle.SelfDie)
        {
            //如果是自己死亡要调整俯拍视角参数
            changeRotation = _data.rotation.eulerAngles + new Vector3(15, 0, 0);
            follow.height = 1.2f;
            follow.distance = 3.5f;
        }
        else if (_Style == EWatchStyle.Killer)
        {
            changeRotation = _data.rotation.eulerAngles + new Vector3(30, 180, 0);
            follow.height = 1.7f;
            follow.distance = 1.5f;
        }
        else
        {
            changeRotation = Vector3.zero;
            follow.height = 2.5f;
        }

        // The forced look ends after time seconds.
        StartCoroutine(WaitForPause(time));
    }

    public override void ForceLook(int ownerid, float time, float delay, EWatchStyle style)
    {
        // A positive delay defers the whole ForceLook, including the player lookup.
        if (delay > 0)
            StartCoroutine(CoForeceLookDelay(ownerid, time, delay, style));
        else
            ForceLook(ownerid, time, style);
    }

    IEnumerator CoForeceLookDelay(int ownerid, float time, float delay, EWatchStyle style)
    {
        yield return new WaitForSeconds(delay);
        ForceLook(ownerid, time, style);
    }

    private System.Collections.IEnumerator WaitForPause(float time)
    {
        yield return new WaitForSeconds(time);

        //取消强制跟踪
        forceLook = false;
        // Restores Teammate style so GetPlayerList fills the list again. Immediate snaps the
        // camera back.
        _Style = EWatchStyle.Teammate;

        //重置状态
        Immediate = true;
    }

    //可以选择的目标
    public void GetPlayerList(ref List<FightPlayerData> _lst)
    {
        //查找全部队友
        if (PhotonNetwork.player == null)
        {
            return;
        }
        if (fightManager.GetSelf() == null)
        {
            return;
        }

        FightTeam _team = fightManager.GetSelf().team;

        // Only the Teammate style refreshes the list. Other styles leave the passed list
        // unchanged.
        if (_Style == EWatchStyle.Teammate)
        {
            fightManager.GetPlayerList(ref _lst, _team, true, false, true, false);
        }
    }
}
