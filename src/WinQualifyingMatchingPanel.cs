/*
 * Popup shown during team qualifying matchmaking that switches between a countdown panel and a
 * matching panel. Init sets up both sub-panels and applies the current state at once. Afterwards,
 * UpdateQualifyingRoomState broadcasts, heard only while the popup is enabled, trigger the same
 * update. UpdateUI reads QualifyTeamState from the team qualifying data and either hides the
 * window or shows exactly one sub-panel and refreshes it.
 */
using UnityEngine;
using CSUI.Core;

public class WinQualifyingMatchingPanel : CSUI.Core.UIBaseWindow
{
    public QualifyingMatchDownCountPanel DownCountPanel;
    public QualifyingMatchingPanel MatchingPanel;
    public override void InitWindowOnAwake()
    {
        this.windowID = HudType.WinQualifyingMatchingPanel;
        this.windowData.windowType = UIWindowType.PopUp;
        this.windowData.TxbgName = string.Empty;
        base.InitWindowOnAwake();
        Init();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    void Init()
    {
        DownCountPanel.Init(this);
        MatchingPanel.Init(this);

        OnUpdateQualifyingRoomState();
    }

    void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString(), OnUpdateQualifyingRoomState);
    }
    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString(), OnUpdateQualifyingRoomState);
    }

    void OnUpdateQualifyingRoomState()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Without team qualifying data, nothing changes.
        if (ProxyQualifying.Instance.MsgGetTeamQualifyingData == null)
            return;

        //状态 0空闲 1倒计时 2匹配 3等待战斗
        if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == 0)
        {
            // States 0 and 3 both close this window, and states outside 0 to 3 leave the panels as
            // they are.
            UIManager.GetInstance().HideWindow(GetID);
        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == 3)
        {
            UIManager.GetInstance().HideWindow(GetID);
        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == 1)
        {
            // activeSelf is checked first so that SetActive runs only when visibility actually
            // changes.
            if (!DownCountPanel.gameObject.activeSelf)
                DownCountPanel.gameObject.SetActive(true);
            if (MatchingPanel.gameObject.activeSelf)
                MatchingPanel.gameObject.SetActive(false);
            DownCountPanel.UpdateUI();
        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == 2)
        {
            if (DownCountPanel.gameObject.activeSelf)
                DownCountPanel.gameObject.SetActive(false);
            if (!MatchingPanel.gameObject.activeSelf)
                MatchingPanel.gameObject.SetActive(true);
            MatchingPanel.UpdateUI();
        }
    }

}
