/*
 * Runs the guild window: a row of tab switches, one cloned per TeamOperateType value, each opening
 * a panel from TeamPanels or, for TeamQualifying and TeamGvG, jumping to another window.
 * InitWindowOnAwake reaches Init through InitWindowCoreData; Init sets up and closes every panel,
 * maps them by OperateType, clones the switches from a prefab it then destroys, and calls
 * InitSwitchList. That call picks the visible tabs by whether the player has a guild id and opens
 * the first. Broadcasts subscribed in OnEnable let other code open MyTeam, toggle icon editing,
 * rebuild the tabs, or open the job and detail panels.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;

public class WinTeam : CSUI.Core.UIBaseWindow
{
    TeamOperateType _teamOperateType;
    // 选项卡视图
    public List<TeamOperateBase> TeamPanels;
    /// <summary>
    /// Maps each tab type to its panel; filled once in Init.
    /// </summary>
    public Dictionary<TeamOperateType, TeamOperateBase> _dicTeamView;

    List<WinGuildOperateSwitch> _switchList;
    public WinGuildOperateSwitch SwitchItemPfb;
    public UIGrid SwitchRoot;
    // 聊天
    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;
    // 编辑公会图标的界面
    public GuildIconEditPanel IconEditPanel;
    public WinGuildAppointedJob AppointedJobPanel;
    public WinGuildDetail GuildDetail;
    // 需要显示的页签
    List<TeamOperateType> _ShowSwitchList;
    public UIButton BtnGuildChar;
    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinGuild;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUILD_HUD_NAME);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        preWindowID = HudType.WinMainMenu;
        windowData.showMode = CSUI.Core.UIWindowShowMode.HideOther;

        UIModelManager.Instance.SetModelActive(false);
        Init();
    }

    void OnEnable()
    {
        BroadcastMsg.Instance.AddListener(WinTeamMsg.OpenMyTeamPanel.ToString(), OpenMyTeamPanel);
        BroadcastMsg.Instance.AddListener<bool>(WinTeamMsg.ShowGuildIconEdit.ToString(), ShowIconEditPanel);
        BroadcastMsg.Instance.AddListener<bool>(WinTeamMsg.UpdateTeamBtnState.ToString(), InitSwitchList);
        BroadcastMsg.Instance.AddListener<int, TeamJobType>(WinTeamMsg.OpenTeamJobAppointPanel.ToString(), ShowJobAppointPanel);
        BroadcastMsg.Instance.AddListener<GuildData>(WinTeamMsg.OpenGuildDetail.ToString(), ShowGuildDetail);
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener(WinTeamMsg.OpenMyTeamPanel.ToString(), OpenMyTeamPanel);
        BroadcastMsg.Instance.ReleaseListener<bool>(WinTeamMsg.ShowGuildIconEdit.ToString(), ShowIconEditPanel);
        BroadcastMsg.Instance.ReleaseListener<bool>(WinTeamMsg.UpdateTeamBtnState.ToString(), InitSwitchList);
        BroadcastMsg.Instance.ReleaseListener<int, TeamJobType>(WinTeamMsg.OpenTeamJobAppointPanel.ToString(), ShowJobAppointPanel);
        BroadcastMsg.Instance.ReleaseListener<GuildData>(WinTeamMsg.OpenGuildDetail.ToString(), ShowGuildDetail);
    }

    void Init()
    {
        UIEventListener.Get(BtnGuildChar.gameObject).onClick = OnClickGuildChar;
        _dicTeamView = new Dictionary<TeamOperateType, TeamOperateBase>();
        for (int i = 0; i < TeamPanels.Count; ++i)
        {
            TeamPanels[i].Init();
            TeamPanels[i].ClosePanel();

            // Every panel starts closed; Dictionary.Add throws if two panels share an OperateType.
            _dicTeamView.Add(TeamPanels[i].OperateType, TeamPanels[i]);
        }
        // 聊天
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_Guild, false);
        _switchList = new List<WinGuildOperateSwitch>();
        SwitchItemPfb.gameObject.SetActive(true);
        foreach (TeamOperateType teamOperateType in System.Enum.GetValues(typeof(TeamOperateType)))
        {
            // One switch is cloned under SwitchRoot for every TeamOperateType value, whether or
            // not it is shown later.
            Transform go = GTool.CreateCloneItem(SwitchRoot.transform, SwitchItemPfb.transform);
            WinGuildOperateSwitch switchOp = go.GetComponent<WinGuildOperateSwitch>();
            if (teamOperateType == TeamOperateType.TeamQualifying)
            {
                // Qualifying is set to the team type before the back sequence is cleared and its
                // window opened.
                switchOp.Init(teamOperateType, (type) => { 
                    WinQualifying.Type = GameQualifyingType.Team; 
                    CSUI.Core.UIManager.GetInstance().ClearBackSequence(); 
                    CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinQulifyingRoot); 
                });
            }
            else if (teamOperateType == TeamOperateType.TeamGvG)
            {
                int openLevel = GameProData.Inst().GvGOpenLevel;
                int level = GameProData.Inst().player.me.level;
                // Below GvGOpenLevel the GvG switch is still cloned and listed but gets no Init
                // call or callback.
                if (level >= openLevel)
                {
                    switchOp.Init(teamOperateType, (type) => { CSUI.Core.UIManager.GetInstance().ClearBackSequence(); CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinGVG); });
                }
                
            }
            else
            {
                switchOp.Init(teamOperateType, OnSwitchTypeCallback);
            }
            _switchList.Add(switchOp);
        }

        // The prefab is destroyed only after every clone is made.
        GameObject.Destroy(SwitchItemPfb.gameObject);
        InitSwitchList(ProxyGuild.Instance.MyGuildData.GuildId != 0);
          
       
        GuildDetail.Init();
    }

    public void OpenMyTeamPanel()
    {
        OpenPanel(TeamOperateType.MyTeam);
    }

    public void OpenTeamManagePanel()
    {
        OpenPanel(TeamOperateType.TeamManage);
    }

    public void OpenTeamListPanel()
    {
        OpenPanel(TeamOperateType.TeamList);
    }

    public void OpenPanel(TeamOperateType teamOperateType)
    {
        // Asking for the current type does nothing. _teamOperateType starts at the enum's default,
        // so that value is skipped until another tab has opened.
        if (_teamOperateType != teamOperateType)
        {
            var lastType = _teamOperateType;

            // The new panel opens before the old one closes; SwitchTypeSelete records the new type
            // only when a panel exists for it, so other types leave the selection unchanged.
            if (_dicTeamView.ContainsKey(teamOperateType))
            {
                _dicTeamView[teamOperateType].OpenPanel();
                SwitchTypeSelete(teamOperateType);
            }

            if (_dicTeamView.ContainsKey(lastType))
            {
                _dicTeamView[lastType].ClosePanel();
            }
        }
    }

   

    void ShowIconEditPanel(bool show)
    {
        // The current panel is hidden while the icon editor shows and reopened when it closes.
        if (show)
        {
            _dicTeamView[_teamOperateType].ClosePanel();
            this.IconEditPanel.gameObject.SetActive(true);
        }
        else
        {
            this.IconEditPanel.gameObject.SetActive(false);
            _dicTeamView[_teamOperateType].OpenPanel();
        }
    }

    void SaveIconId(int id)
    {

    }

    /// <summary>
    /// The job panel gets the player's own guild data together with the member id and job from the
    /// broadcast.
    /// </summary>
    void ShowJobAppointPanel(int memberId,TeamJobType memberJob)
    {
        AppointedJobPanel.OpenPanel(ProxyGuild.Instance.MyGuildData, memberId, memberJob);
    }

    void ShowGuildDetail(GuildData guildData)
    {
        GuildDetail.OpendPanel(guildData);
    }

    void OnSwitchTypeCallback(TeamOperateType type)
    {
        OpenPanel(type);
    }

    void SwitchTypeSelete(TeamOperateType type)
    {
        // The old tab is deselected and the new one selected before _teamOperateType is
        // overwritten, since the loop finds the old tab through it.
        for (int i = 0; i < _switchList.Count; ++i)
        {
            if (_switchList[i].Type == _teamOperateType)
            {
                _switchList[i].OnSelete(false);
            }

            if (_switchList[i].Type == type)
            {
                _switchList[i].OnSelete(true);
            }
        }

        _teamOperateType = type;
    }

    void InitSwitchList(bool hasGuild)
    {
        // With a guild five tabs show, without one three; each visible switch is renamed to its
        // index in this list, e.g. TeamList becomes "2" in both cases.
        _ShowSwitchList = new List<TeamOperateType>();
        if (hasGuild)
        {
            _ShowSwitchList.Add(TeamOperateType.MyTeam);
            _ShowSwitchList.Add(TeamOperateType.TeamManage);
            _ShowSwitchList.Add(TeamOperateType.TeamList);
            _ShowSwitchList.Add(TeamOperateType.TeamGvG);
            _ShowSwitchList.Add(TeamOperateType.TeamQualifying);
        }
        else
        {
            _ShowSwitchList.Add(TeamOperateType.GuildRecommend);
            _ShowSwitchList.Add(TeamOperateType.GuildCreate);
            _ShowSwitchList.Add(TeamOperateType.TeamList);
        }

        //更新名字
        for (int i = 0; i < _switchList.Count; ++i)
        {
            if (_ShowSwitchList.Contains(_switchList[i].Type))
            {
                _switchList[i].gameObject.SetActive(true);
                _switchList[i].gameObject.name = _ShowSwitchList.IndexOf(_switchList[i].Type).ToString();
            }
            else
            {
                _switchList[i].gameObject.SetActive(false);
            }
        }
        // The grid is told to re-lay out, then the first listed tab, MyTeam or GuildRecommend, is
        // opened.
        SwitchRoot.repositionNow = true;

        OnSwitchTypeCallback(_ShowSwitchList[0]);
    }


    void OnClickGuildChar(GameObject obj)
    {
        // A guild member's chat opens on the Team channel, anyone else's on All.
        if (ProxyGuild.Instance.MyGuildData.GuildId != 0)
        {
            GameRunningData.Instance.OpenChatWin(DatachatType.ChatMessageType.Team);
        }
        else
        {
            GameRunningData.Instance.OpenChatWin(DatachatType.ChatMessageType.All);
        }
    }
}
