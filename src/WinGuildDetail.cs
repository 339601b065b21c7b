/*
 * Shows details of one guild and lets the player ask to join it. OpendPanel activates the window,
 * runs Init on first use to clone the icon and wire the buttons, stores the guild, and fills every
 * label through Refresh. While enabled, it listens for guild data updates and refreshes when the
 * id matches the shown guild. Before a join request is built, joining is checked locally against
 * the guild's join settings and the player's level.
 */
using UnityEngine;
using Broadcast;

public class WinGuildDetail : MonoBehaviour
{
    public GuildIconItem GuildIconPfb;
    public GameObject IconArchor;
    /// <summary>
    /// Cloned once from GuildIconPfb under IconArchor and reused for every guild shown.
    /// </summary>
    private GuildIconItem GuildIcon;

    public UILabel GuildName;
    public UILabel GuildId;
    public UISprite SprGuildLevel;
    public UILabel GuildMemberCount;
    public UILabel GuildExp;
    public UILabel PresidentName;
    public UILabel JoinAble;
    public UILabel JoinValue;
    public UILabel GuildStateMent;

    public UIButton BtnClose;
    public UIButton BtnJoin;

    /// <summary>
    /// Guards Init so the icon is cloned and the buttons wired only once across openings.
    /// </summary>
    private bool _InitDone = false;

    private GuildData _GuildData;

    private void OnEnable()
    {
        BroadcastMsg.Instance.AddListener<GuildData>(WinTeamMsg.UpdateGuildData.ToString(), OnGuildDataUpDate);
    }

    private void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<GuildData>(WinTeamMsg.UpdateGuildData.ToString(), OnGuildDataUpDate);
    }

    public void Init()
    {
        //头像
        Transform _iconItem = GTool.CreateCloneItem(IconArchor.transform, GuildIconPfb.transform);
        GuildIcon = _iconItem.GetComponent<GuildIconItem>();
        GuildIcon.gameObject.SetActive(true);
        _InitDone = true;
        UIEventListener.Get(BtnClose.gameObject).onClick = OnClickClose;
        UIEventListener.Get(BtnJoin.gameObject).onClick = OnClickJoin;
    }

    public void OpendPanel(GuildData guildData)
    {
        // The window is activated before Init and Refresh, so OnEnable subscribes before the data
        // is drawn.
        gameObject.SetActive(true);
        if (!_InitDone)
        {
            Init();
        }
        _GuildData = guildData;
        Refresh();
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    private void Refresh()
    {
        GuildIcon.Init(_GuildData.IconId);
        GuildName.text = _GuildData.Name.ToString();
        SprGuildLevel.spriteName = ProxyGuild.GetSprLevel(_GuildData.Level);
        SprGuildLevel.MakePixelPerfect();
        GuildId.text = _GuildData.GuildId.ToString();
        GuildMemberCount.text = _GuildData.CurrentCount.ToString() + "/" + _GuildData.MaxCount.ToString();
        GuildExp.text = _GuildData.TeamExp.ToString();
        PresidentName.text = _GuildData.TeamCaptainName;
        GuildStateMent.text = _GuildData.StateMent;
        // The text key is built from the enum's integer value, e.g. a value of 1 gives
        // WINGUILD_GUILD_JOINABLE_1.
        JoinAble.text = LanguageManager.GetText("WINGUILD_GUILD_JOINABLE_" + (int)_GuildData.JoinAble);
        // A guild that accepts joins shows either no requirement or its level requirement, and
        // shows the join button.
        if (_GuildData.JoinAble != ProxyGuild.GuildJoinAble.UnAble)
        {
            if (_GuildData.JoinTerm == ProxyGuild.GuildJoinTerm.None)
            {
                JoinValue.text = LanguageManager.GetText("WINGUILDSETTING_NONE");
            }
            else
            {
                JoinValue.text = string.Format(LanguageManager.GetText("WINGUILDSETTING_LEVEL"), _GuildData.JoinValue);
            }
            BtnJoin.gameObject.SetActive(true);
        }
        else
        {
            JoinValue.text = LanguageManager.GetText("WINGUILDSETTING_NONE");
            BtnJoin.gameObject.SetActive(false);
        }

        // When the player's own guild id is nonzero, the join button is hidden whatever the target
        // guild allows.
        if (ProxyGuild.Instance.MyGuildData.GuildId != 0)
        {
            BtnJoin.gameObject.SetActive(false);
        }
    }

    private void OnGuildDataUpDate(GuildData gData)
    {
        // Redraws from the stored _GuildData object; gData itself is used only to match the id.
        if (_GuildData != null && _GuildData.GuildId == gData.GuildId)
        {
            Refresh();
        }
    }

    private void OnClickClose(GameObject obj)
    {
        ClosePanel();
    }

    private void OnClickJoin(GameObject obj)
    {
        // Joining is refused when the guild does not accept joins, or when it requires a level
        // above the player's; an equal level passes. Example: requirement 30 with player level 30
        // builds the request, while level 29 shows the tip.
        bool join = true;
        if (_GuildData.JoinAble == ProxyGuild.GuildJoinAble.UnAble)
        {
            join = false;
        }
        else if (_GuildData.JoinTerm == ProxyGuild.GuildJoinTerm.Level && _GuildData.JoinValue > GameProData.Inst().player.me.level)
        {
            join = false;
        }

        if (join)
        {
            var sendAction = new NetSendTeamJoinTeam(new ReqTeamJoinTeam
            {
                UserId = GameProData.Inst().player.me.playerID,
                TeamId = _GuildData.GuildId
            }
            );
        }
        else
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_JOIN_GUILD_RESULT_UNABLE2) }, null, null);
        }
    }
}
