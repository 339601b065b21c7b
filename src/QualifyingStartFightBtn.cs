/*
 * Start or ready button for the local player in a qualifying team. It looks up the player's own
 * member record in ProxyQualifying, and the record's Master and State fields pick the label and
 * what a click builds: a match request for the master, and a ready or not-ready toggle for other
 * members. Member-change broadcasts refresh the record. For a non-master at State 0, they also arm
 * the base class's five-second auto-ready countdown.
 */
using UnityEngine;

public class QualifyingStartFightBtn : QualifyingStartFightBtnBase
{
    MsgAddMatchQualifyingData _data;
    bool _pulish = false;

    public override void Init(WinQualifying manager)
    {
        _manager = manager;
        UpdateData();
        // Replays a member change for the player's own id, so the label and any auto-ready
        // countdown are set up from the start.
        if (_data != null)
            OnChangeMemberDataChanged(_data.QualifyMemberData.PlayerId);
        UpdateBtn();
    }

    protected override void OnEnable()
    {
        // A non-master still at State 0 has the auto-ready countdown restarted on every enable;
        // for anyone else it is cleared.
        if (_data != null && _data.QualifyMemberData.Master == 0 && _data.QualifyMemberData.State == 0)
            TriggerAutoReady();
        else
            _bTriggerAutoReady = false;

        // Both messages carry a player id and go to the same handler, which ignores any id other
        // than the local player's.
        Broadcast.BroadcastMsg.Instance.AddListener<int>(WinQualifyingRoomMsg.QualifyingMemberAutoOperate.ToString(),
            OnChangeMemberDataChanged);

        Broadcast.BroadcastMsg.Instance.AddListener<int>(WinQualifyingRoomMsg.UpdateQualifyingOperateDisplay.ToString(),
            OnChangeMemberDataChanged);
    }

    protected override void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(WinQualifyingRoomMsg.QualifyingMemberAutoOperate.ToString(),
            OnChangeMemberDataChanged);

        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(WinQualifyingRoomMsg.UpdateQualifyingOperateDisplay.ToString(),
            OnChangeMemberDataChanged);
    }

    protected override void Update()
    {
        base.Update();
    }

    public override void UpdateData()
    {
        // With no member list, the method returns early and _data keeps its previous value.
        if (ProxyQualifying.Instance.MsgTeamMemberList == null || ProxyQualifying.Instance.MsgTeamMemberList.Count == 0)
            return;

        _data = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
    }


    public override void UpdateUI()
    {
        // UpdateBtn runs first, so its no-team text is replaced below whenever member data exists.
        UpdateBtn();
        if (_data != null)
        {
            // While a punishment runs, the label shows the remaining time instead of any state
            // text.
            if (ProxyQualifying.Instance.PunishTiming <= 0)
            {
                if (_data.QualifyMemberData.Master != 0)
                {
                    //可以开始战斗
                    if (_data.QualifyMemberData.State == 0 || _data.QualifyMemberData.State == 1)
                    {
                        BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_1");
                    }
                    else
                    {
                        BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_7");
                    }
                }
                else
                {
                    if (_data.QualifyMemberData.State == 0)
                    {
                        BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_5");
                    }
                    else if (_data.QualifyMemberData.State == 1)
                    {
                        BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_6");
                    }
                    else
                    {
                        BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_7");
                    }
                }
            }
            else
            {
                BtnLbl.text = Common.GetTimerString((int)ProxyQualifying.Instance.PunishTiming, false);
            }
        }
    }

    protected override void OnChangeMemberDataChanged(int playerId)
    {
        UpdateData();
        if (_data == null)
            return;


        // Only the local player's own change matters: a master arms nothing, a non-master at State
        // 0 arms auto-ready, and any other state disarms it.
        if (playerId == _data.QualifyMemberData.PlayerId)
        {
            if (_data != null)
            {
                if (_data.QualifyMemberData.Master != 0)
                {

                }
                else if (_data.QualifyMemberData.State == 0)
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
    }


    public override void Invoke_Click()
    {
        // A true result from CheckStartTip ends the click here.
        if (ESportManager.CheckStartTip())
            return;

        if (_data == null)
            return;

        //检查武器是否可以进行游戏
        GameProData.Inst().equipList.BattleSelectWeaponByMode(0);

        // The weapon for mode 0 is selected first, and a null check result shows the STARTFIGHT_9
        // notice and ends the click.
        var dic = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
        if (dic == null)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_9"));
            return;
        }

        if (_data.QualifyMemberData.Master != 0)
        {
            //可以开始战斗
            if (_data.QualifyMemberData.State == 0 || _data.QualifyMemberData.State == 1)
            {
                NetSendQualifyingMatchTeam send = new NetSendQualifyingMatchTeam();

            }

        }
        else
        {
            // For a non-master the click toggles: State 0 leads to the ready message and any other
            // state to the not-ready one.
            if (_data.QualifyMemberData.State == 0)
            {
                NetSendReadyQualifyingTeam sendReadyTeam = new NetSendReadyQualifyingTeam();
            }
            else
            {
                NetSendNotReadyQualifyingTeam sendCancelReadyTeam = new NetSendNotReadyQualifyingTeam();

            }
        }
    }
}
