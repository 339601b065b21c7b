/*
 * Qualifying room window. Init is guarded to run once, whether called externally or from Start. It
 * wires the member list and own-info panels, clears the selection and redraws everything. After a
 * refresh, the local player's member entry is fetched from ProxyQualifying, and UpdateBtn shows
 * leader or member buttons from it. Handlers create ready, not-ready, kick and leave requests, and
 * Start Fight opens the wait HUD.
 */
using UnityEngine;

public class WinQualifyingRoomManager : BaseWin {

    public QualifyingModeListPanel QualifyingModeListPanel;
    public QualifyRoomMyInfoPanel QualifyRoomMyInfoPanel;
    public WinInviteFriend inviteFirendPanel;
   
    public bool HouseMaster;

    private MsgAddMatchQualifyingData _myRoomMemberData;
    int _curSelectMemberItem;
    /// <summary>
    /// Holds the selected member's player id, which UpdateBtn compares with PlayerId and
    /// Invoke_KickBtn sends as the kick target.
    /// </summary>
    public int CurSelectMemberItem
    {
        get{
            return _curSelectMemberItem;
        }
        set{
            _curSelectMemberItem = value;
        }
    }

    bool _init = false;
    public override void Init()
    {
        if (_init)
        {
            return;
        }
        base.Init();
        QualifyingModeListPanel.Init(this);
        QualifyRoomMyInfoPanel.Init(this);
        _curSelectMemberItem = 0;

        OnUpdateAllItem();
        _init = true;
    }

    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
    }

    void OnUpdateOneItem(MsgAddMatchQualifyingData data)
    {
        QualifyingModeListPanel.RefreshOneData(data);

        // Only a change to the local player's own row can alter the buttons, so rows for others
        // refresh just that row.
        if (GameProData.Inst().player.me.playerID == data.QualifyMemberData.PlayerId)
        {
            UpdateMyRoomMemberData();
            UpdateBtn();
        }
    }

    void OnUpdateAllItem()
    {
        QualifyingModeListPanel.RefreshData();

        UpdateMyRoomMemberData();
        UpdateBtn();
    }

    void UpdateMyRoomMemberData()
    {
        _myRoomMemberData = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
    }

    public UILabel PrepareLbl;
    public GameObject KickBtn;
    public GameObject InviteBtn;
    public GameObject StartFightBtn;
    public GameObject PrepareBtn;

    public void UpdateBtn()
    {
        // If there is no local member entry yet, every button is left as it was.
        if (_myRoomMemberData == null)
        {
            return;
        }

        // OrderId 0 marks the leader. The leader gets invite and start, and kick appears only when
        // someone other than the leader is selected. Other members get only the prepare button.
        if (_myRoomMemberData.QualifyMemberData.OrderId == 0)
        {
            if (_curSelectMemberItem != _myRoomMemberData.QualifyMemberData.PlayerId)
            {
                KickBtn.SetActive(true);
            }
            else
            {
                KickBtn.SetActive(false);
            }
            InviteBtn.SetActive(true);
            StartFightBtn.SetActive(true);
            PrepareBtn.SetActive(false);
        }
        else
        {
            KickBtn.SetActive(false);
            InviteBtn.SetActive(false);
            StartFightBtn.SetActive(false);
            PrepareBtn.SetActive(true);
        }

        // State 0 means not ready, so the button offers Ready; any other state offers Cancel
        // Ready.
        if (_myRoomMemberData.QualifyMemberData.State == 0)
        {
            PrepareLbl.text = LanguageManager.GetText("WINQUALIFYING_BTN_READY");
        }
        else
        {
            PrepareLbl.text = LanguageManager.GetText("WINQUALIFYING_BTN_CANCELREADY");
        }
    }

    bool _banPrepareBtn = false;
    public void InvokePrepareBtn()
    {
        if (_banPrepareBtn)
        {
            return;
        }
        // Picks the ready or not-ready request from State, then locks the button until
        // OnPrepareOperateOver runs 3 seconds later. _myRoomMemberData must already be set.
        if (_myRoomMemberData.QualifyMemberData.State == 0)
        {
            new NetSendReadyQualifyingTeam();
            _banPrepareBtn = true;
            Invoke("OnPrepareOperateOver", 3);
        }
        else
        {
            new NetSendNotReadyQualifyingTeam();
            _banPrepareBtn = true;
            Invoke("OnPrepareOperateOver", 3);
        }
    }

    public void Invoke_StartFightBtn()
    {
        HudManager.Instance.OpenHud(HudType.WinqualifyingWait, HudLoadType.Loader, true);
    }

    public void Invoke_KickBtn()
    {
        new NetSendKickQualifyingTeam(_curSelectMemberItem);
    }

    public void Invoke_InviteFriend()
    {
        inviteFirendPanel.gameObject.SetActive(true);
    }

    void OnPrepareOperateOver()
    {
        _banPrepareBtn = false;
    }

    public override void onClose()
    {
        base.onClose();
        // Closing the window also creates a leave-team request.
        new NetSendLeaveQualifyingTeam();
    }
}
