/*
 * Drives the start, ready and cancel button for a team qualifying room. UpdateData finds the local
 * player in the room's member list and in the team's member list. UpdateUI then picks the label
 * from the room state and from whether the player owns the room. The button listens for member
 * auto-operate events; when the local player is a member who is not ready, it starts an auto-ready
 * countdown that Update ticks down until a ready request is sent. Clicking sends a start, ready or
 * cancel-ready request after checks for team, room membership and weapons.
 */
using System.Collections.Generic;
using CSUI;
using UnityEngine;

public class QualifyingTeamStartFightBtn : QualifyingStartFightBtnBase
{
    private QTeamRoomMemberData _data;
    private QualifyTeamMemberData _memberData;

    public override void Init(WinQualifying manager)
    {
        base.Init(manager);

        UpdateData();

        if (_data != null)
        {
            OnChangeMemberDataChanged(_data.PlayerId);
        }
        UpdateBtn();
    }

    protected override void UpdateBtn()
    {
        // The bg child sprite is looked up on every call. When the player has no team, or has a
        // room entry that the proxy no longer finds, the label is reset to the first start text.
        UISprite BtnBac = transform.FindChild("bg").GetComponent<UISprite>();
        if (BtnBac != null)
        {
            if (ProxyQualifyingTeam.Instance.PlayerTeamId <= 0 ||
                (_data != null && ProxyQualifyingTeam.Instance.FindRoomMemData(_data.PlayerId) == null))
            {
                BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_1");
                BtnBac.color = Color.white;
            }
            else
            {
                BtnBac.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Subscriptions are paired one-for-one with the releases in OnDisable.
    /// </summary>
    protected override void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<int>(SeasonTeamPanelMsg.TQualifyingMemberAutoOperate.ToString(), OnChangeMemberDataChanged);
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), UpdateBtn);
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString(), UpdateBtn);
    }

    protected override void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(SeasonTeamPanelMsg.TQualifyingMemberAutoOperate.ToString(), OnChangeMemberDataChanged);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), UpdateBtn);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString(), UpdateBtn);
    }

    protected override void Update()
    {
        AutoReadyLogic();
    }

    /// <summary>
    /// While auto-ready is on, _timing counts down by the frame time and the label shows
    /// (int)_timing + 1 seconds. For example, 2.4 shows 3 and 0.2 shows 1. When it reaches 0 or
    /// less, the flag is cleared first, so the ready request is sent only once per countdown.
    /// </summary>
    protected override void AutoReadyLogic()
    {
        if (_bTriggerAutoReady)
        {
            _timing -= Time.deltaTime;

            if (_timing <= 0)
            {
                _bTriggerAutoReady = false;
                _timing = 0f;

                new NetSend.NetSendPlayerQTeamReady();
            }

            BtnLbl.text = string.Format(LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_2"), (int)_timing + 1);
        }
    }

    public override void UpdateData()
    {
        // If the room has no members, _data is cleared and _memberData keeps its previous value.
        if (ProxyQualifyingTeam.Instance.RoomData == null ||
            ProxyQualifyingTeam.Instance.RoomData.MemberDatas == null ||
            ProxyQualifyingTeam.Instance.RoomData.MemberDatas.Count == 0)
        {
            _data = null;
            return;
        }

        _data = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);

        _memberData = ProxyQualifyingTeam.Instance.FindTeamMemberData(GameProData.Inst().player.me.playerID);
      
    }

    /// <summary>
    /// With a room entry, the label follows the room state and the player's role. With only a team
    /// member entry and no room entry, the player gets a separate text. With neither, the label
    /// keeps the text set by UpdateBtn.
    /// </summary>
    public override void UpdateUI()
    {
        UpdateBtn();

        // 房主或队员
        if (_data != null)
        {
            // 判断房间战斗状态
            if (ProxyQualifyingTeam.Instance.RoomData.State != (int)QualifyingTeamRoomState.FIGHT)
            {
                // 房主
                if (_data.Roomer != (int)TeamRoomDataType.PLAYER)
                {
                    // The owner sees the start text in both state 0 and state 1.
                    if (_data.state == 0 || _data.state == 1)
                    {
                        BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_1");
                    }
                    
                }
                // 队员
                else
                {
                    // 未准备
                    if (_data.state == 0)
                    {
                        BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_5");
                    }
                    // 已准备
                    else if (_data.state == 1)
                    {
                        BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_6");
                    }
                }
            }
            // 战斗中
            else 
            {
                BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_7");
            }

        }
        else if (_memberData != null)
        {
            BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_8");
        }
    }

    /// <summary>
    /// Refreshes the data first and then ignores events for any other player. A member in state 0
    /// starts the auto-ready countdown, while any other member state stops it. The owner's
    /// countdown is left untouched, and UpdateUI runs in all of these cases.
    /// </summary>
    protected override void OnChangeMemberDataChanged(int playerId)
    {
        UpdateData();

        if (_data == null || playerId != _data.PlayerId)
        {
            return;
        }

        if (_data != null)
        {
            if (_data.Roomer != (int)TeamRoomDataType.PLAYER)
            {
                // do nothing
            }
            // 未准备
            else if (_data.state == 0)
            {
                TriggerAutoReady();
            }
            else
            {
                _bTriggerAutoReady = false;
            }

            UpdateUI();
        }
    }

    /// <summary>
    /// Each check returns before any request is sent: the player must have a team, an entry in the
    /// room, and weapons that pass the fight check. The owner sends a start request only in state 0
    /// or 1. A member sends ready from state 0 and cancel-ready from any other state.
    /// </summary>
    public override void Invoke_Click()
    {
        // 没有队伍
        if (ProxyQualifyingTeam.Instance.PlayerTeamId <= 0)
        {
            return;
        }

        // 未加入队伍
        if (_data == null)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_CANT_JOINT_FIGHT));
            return;
        }

        // The weapon is selected for mode 0 before the check. A null result from
        // CheckWeaponCanEnterFight blocks the action.
        GameProData.Inst().equipList.BattleSelectWeaponByMode(0);
        Dictionary<int, int[]> dictionary = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
        // 玩家武器不满足参战要求
        if (dictionary == null)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_9"));
            return;
        }

        // 房主
        if (_data.Roomer != (int)TeamRoomDataType.PLAYER)
        {
            if (_data.state == 0 || _data.state == 1)
            {
                // 发送 开始请求
                new NetSend.NetSendPlayerStartQTeam();
            }
        }
        // 队员
        else
        {
            // 未准备
            if (_data.state == 0)
            {
                // 发送 准备请求
                new NetSend.NetSendPlayerQTeamReady();
            }
            // 已准备
            else
            {
                new NetSend.NetSendPlayerQTeamCancelReady();
            }
        }
    }
}
