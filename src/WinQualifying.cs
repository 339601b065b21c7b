/*
 * Main qualifying screen for single or team mode. On Start it shows the loading object and hides
 * both mode panels until team member data exists. In team mode, if any qualifying modes are
 * configured, it asks the server to create a team. OnInitDisplay runs from Start and from the
 * UpdateQualifyRoomAllItem broadcast, which is registered while the object is enabled. It builds
 * the display once member data is present: it picks the panel by the static Type, sets the fight
 * match mode, hides loading and initialises the child panels with this window.
 */
using CSUI.Core;
using System;
using UnityEngine;

public class WinQualifying : MonoBehaviour
{
    public GameObject SinglePanel;
    public GameObject TeamPanel;
    public GameQualifyingType WinType;
    public GameObject Loading;
    public QualifyingRankPanel QualifyingRankPanel;
    public QualifyingLeftPanel QualifyingLeftPanel;
    public QualifyingStartFightBtnBase QualifyingStartFightBtn;
    public QualifyingSeasonBasePanel QualifyingSeasonInfoPanel;
    public QualifyingBottomPanelBase QualifyingBottomPanel;
    /// <summary>
    /// Becomes true after the first successful OnInitDisplay, so later broadcasts change nothing.
    /// </summary>
    private bool _init;
    /// <summary>
    /// Static, so it is shared by every instance and decides which panel OnInitDisplay shows;
    /// WinType is per instance and only gates the create-team request.
    /// </summary>
    public static GameQualifyingType Type = GameQualifyingType.Single;
    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;

    public GameObject BtnRecruitJoin;

    private void Start()
    {
        // Runs first so that, when member data already exists, the display is built and the
        // loading branch below is skipped.
        this.OnInitDisplay();
        if (!this._init)
        {
            this.Loading.gameObject.SetActive(true);
            this.SinglePanel.gameObject.SetActive(false);
            this.TeamPanel.gameObject.SetActive(false);
            if (XmlsManager.Inst.modes.QualifyingList.Count != 0 && this.WinType == GameQualifyingType.Team)
            {
                // Uses the id of the entry at index 1 of the qualifying mode list.
                new NetSendCreateQualifyingTeam(XmlsManager.Inst.modes.QualifyingList[1].id);
            }
        }
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_Team, false);
        if (BtnRecruitJoin != null)
        {
            // The recruit-join button shows only when the player's QualifyingRecruit value is
            // nonzero.
            BtnRecruitJoin.SetActive(GameProData.Inst().player.me.QualifyingRecruit != 0);
        }
    }

    private void OnEnable()
    {
        // The listener lives only while the object is enabled; OnDisable releases the same key and
        // method.
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyRoomAllItem.ToString(), this.OnInitDisplay);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyRoomAllItem.ToString(), this.OnInitDisplay);
    }

    public void OnClosePanel()
    {
    }

    private void OnInitDisplay()
    {
        if (!this._init && ProxyQualifying.Instance.MsgTeamMemberList != null && ProxyQualifying.Instance.MsgTeamMemberList.Count != 0)
        {
            if (Type == GameQualifyingType.Team)
            {
                this.SinglePanel.gameObject.SetActive(false);
                GameProData.Inst().FightMatchMode = FightMatchMode.TeamQualifyingMode;
                this.TeamPanel.SetActive(true);
            }
            else
            {
                this.SinglePanel.gameObject.SetActive(true);
                GameProData.Inst().FightMatchMode = FightMatchMode.QualifyingMode;
                this.TeamPanel.SetActive(false);
            }
            this.Loading.gameObject.SetActive(false);
            this.QualifyingRankPanel.Init(this);
            this.QualifyingLeftPanel.Init(this);
            this.QualifyingStartFightBtn.Init(this);
            this.QualifyingSeasonInfoPanel.Init(this);
            this.QualifyingBottomPanel.Init(this);
            if (WinMainMenu.Instance != null)
            {
                WinMainMenu.Instance.HandleDuanTip();
            }
            // Pending invite data is cleared once the screen has been built.
            ProxyQualifying.Instance.ClearMsgGetQualifyingInviteDatas();
            this._init = true;
        }
    }

    public bool MainMenuReturn(bool clearAll = false)
    {
        return false;
    }

    public void fightBefore()
    {
        UIManager.GetInstance().ShowWindow(HudType.FightBefore, HudType.WinQulifyingRoot, null);
    }

    public void Invoke_RecruitBtn()
    {
        int modeId = ProxyQualifying.Instance.MsgGetTeamQualifyingData.ModeId;
        Modes modes = XmlsManager.Inst.modes.getDataById(modeId.ToString());
        // Fixed fallback text, used when no mode matches the id; otherwise the mode's opentime
        // string becomes the dialog text.
        string pram = "排位赛招募请求~~~~";
        if (modes != null)
        {
            pram = modes.opentime;
        }
        // The dialog receives the text twice plus the localized recruit button label; SendRecruit
        // is its callback and treats its argument as the message content.
        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
        {
            pram,
            pram,
            LanguageManager.GetText("RECRUIT_BTN")
        }, new Callback<object>(this.SendRecruit), null);
    }

    private void SendRecruit(object param)
    {
        string content = (string)param;
        new NetSendPvpPropaganda(ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamId, content, 11);
    }
}
