/*
 * Popup window shown while a team qualifying match is being prepared. It redraws on ShowWindow and
 * on each TQUpdataRoomData broadcast, choosing from RoomData.State: state 0 or 3 hides the window,
 * state 1 shows the countdown panel, and state 2 shows the matching panel. Every frame, Update
 * writes the proxy's ready countdown and a local elapsed matching time, which restarts each time
 * the panel is enabled. Invoke_CancelMatch sends a cancel only for the room member whose Roomer
 * value is 1.
 */
using UnityEngine;
using CSUI.Core;
using Broadcast;

public class TeamQualifyingMatchingPanel : UIBaseWindow
{
    public UILabel TimingLbl;
    public UILabel MatchTimingLbl;
    public GameObject DownCountPanel;
    public GameObject MatchingPanel;

    //Time
    private float _marchingTiming;

    void Awake()
    {
    }

    void OnEnable()
    {
        // Reset on every enable, so the shown matching time starts from zero each time the panel
        // appears.
        _marchingTiming = 0;

        BroadcastMsg.Instance.AddListener(TQMsg.TQUpdataRoomData.ToString(), OnUpdateQualifyingRoomState);
    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdataRoomData.ToString(), OnUpdateQualifyingRoomState);
    }

    #region UI

    /// <summary>
    /// 界面加载后
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinTeamQMatchPanel;
        base.InitWindowOnAwake();
        // Runs after the base init so that HideOther and PopUp take effect for this window.
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.windowType = UIWindowType.PopUp;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        OnUpdateQualifyingRoomState();
    }

    #endregion

    private void OnUpdateQualifyingRoomState()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Without room data the panels keep their current state.
        if (ProxyQualifyingTeam.Instance.RoomData == null)
        {
            return;
        }

        if (ProxyQualifyingTeam.Instance.RoomData.State == 0)
        {
            CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinTeamQMatchPanel);
        }
        else if (ProxyQualifyingTeam.Instance.RoomData.State == 3)      //匹配成功
        {
            CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinTeamQMatchPanel);
        }
        else if (ProxyQualifyingTeam.Instance.RoomData.State == 1)  //Down时间
        {
            // The activeSelf checks skip SetActive when a panel is already in the wanted state.
            // States other than 0 through 3 leave both panels as they are.
            if (!DownCountPanel.gameObject.activeSelf)
            {
                DownCountPanel.gameObject.SetActive(true);
            }
            if (MatchingPanel.gameObject.activeSelf)
            {
                MatchingPanel.gameObject.SetActive(false);
            }
        }
        else if (ProxyQualifyingTeam.Instance.RoomData.State == 2) //匹配
        {
            if (DownCountPanel.gameObject.activeSelf)
            {
                DownCountPanel.gameObject.SetActive(false);
            }
            if (!MatchingPanel.gameObject.activeSelf)
            {
                MatchingPanel.gameObject.SetActive(true);
            }
        }
    }

    void Update()
    {
        TimingLbl.text = ProxyQualifyingTeam.Instance.QualifyingReadyTiming.ToString();
        _marchingTiming += Time.deltaTime;
        // The elapsed time is cut to whole seconds before formatting. For example, 65.9 seconds is
        // passed as 65.
        MatchTimingLbl.text = Common.GetTimerString((int)_marchingTiming, true);
    }

    public void Invoke_CancelMatch()
    {
        // With no members in the room the button does nothing.
        if (ProxyQualifyingTeam.Instance.RoomData.MemberDatas == null || ProxyQualifyingTeam.Instance.RoomData.MemberDatas.Count == 0)
        {
            return;
        }

        QTeamRoomMemberData selfData = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);
        if (selfData == null)
        {
            return;
        }

        // Only the member with Roomer equal to 1 sends the cancel request. For anyone else the
        // press is ignored.
        if (selfData.Roomer == 1)
        {
            NetSendPlayerQTeamCancelMatch _ = new NetSendPlayerQTeamCancelMatch();
        }
    }
}
