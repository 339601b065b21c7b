/*
 * Popup for creating a qualifying team. The chosen icon arrives as an int through a broadcast and
 * is stored in _iconId. Invoke_ConfirmButton checks the typed name, shortens it, and sends the
 * create request with that icon and the local player's id.
 */
using UnityEngine;
using CSUI.Core;
using Broadcast;

public class WinCreateQualifyingTeam : UIBaseWindow
{
    public UIInput InputName;
    public GameObject CloseButton;
    public GameObject ReturnButton;
    public GameObject ConfirmButton;

    private int _iconId;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinCreateQualifyingTeam;
        windowData.windowType = UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
        base.InitWindowOnAwake();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    void Start()
    {
        // Subscribed in Start and released in OnDestroy, not on enable, so icon choices are
        // received even while the window is hidden.
        BroadcastMsg.Instance.AddListener<int>(SeasonTeamPanelMsg.TQGetCreateTeamPanelSelectIcon.ToString(), OnChangeCurId);
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<int>(SeasonTeamPanelMsg.TQGetCreateTeamPanelSelectIcon.ToString(), OnChangeCurId);
    }

    private void OnChangeCurId(int id)
    {
        _iconId = id;
    }

    public void Invoke_ClosePanel()
    {
        CSUI.Core.UIManager.GetInstance().HideWindow(GetID);
    }

    public void Invoke_ConfirmButton()
    {
        string teamName = InputName.value;

        // Names of two characters or fewer are rejected; for example "ab" fails and "abc" passes.
        if (teamName.Length <= 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_CREATETEAM_1"));
            return;
        }

        // Names flagged by NameManager's IsDirty check are rejected with their own message.
        if (NameManager.Instance.IsDirty(teamName))
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_CREATETEAM_2"));
            return;
        }

        int tmp = 0;
        // The name is limited to 16 by checkStrLengthLimit after the checks above. The out value
        // is not used.
        teamName = GameStaticData.checkStrLengthLimit(teamName, 16, out tmp);

        // _iconId stays 0 if no icon broadcast has arrived yet. The name is also passed through
        // GetArabicCompile.
        NetSendQualifyingTeamCreate _ = new NetSendQualifyingTeamCreate(new ReqQualifyingTeamCreate() { IconId = _iconId, UserId = GameProData.Inst().player.me.playerID, TeamName = UITools.GetArabicCompile(teamName) });
    }
}
