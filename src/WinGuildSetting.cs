/*
 * A guild settings window: it shows the guild's name, rename cost, icon, statement and join rules,
 * lets the player edit them, and sends one request per changed setting when Save is pressed. Edits
 * go into private fields (_iconId, _JoinAble, _JoinTerm, _JoinValue and the statement input), and
 * Save compares them against the GuildData passed to OpenPanel. Init must run before OpenPanel or
 * any icon broadcast, because both reach OnChangeCurId, which uses the cloned icon. Broadcast
 * listeners feed in icon choices, renames, guild data updates and save results.
 */
using UnityEngine;
using Broadcast;

public class WinGuildSetting : MonoBehaviour {
    public UIButton BtnSave; 

    public GuildIconItem IconPfb;
    public GameObject IconArchor;
    /// <summary>
    /// Clone of IconPfb made in Init under IconArchor; it stays null until Init runs.
    /// </summary>
    private GuildIconItem _GuildIcon;
    public UIButton BtnEditIcon;

    public UIInput StateMentValue;
    public UILabel StateMentTip;

    public UIButton BtnJoinAbleLeft;
    public UIButton BtnJoinAbleRight;
    public UILabel JoinAbleValue;
    /// <summary>
    /// Unsaved join mode chosen with the arrow buttons; Refresh resets it to the guild's stored
    /// value.
    /// </summary>
    private ProxyGuild.GuildJoinAble _JoinAble;

    public UIButton BtnJoinTermLeft;
    public UIButton BtnJoinTermRight;
    public UILabel JoinTermValue;
    /// <summary>
    /// Unsaved join condition; RefreshJoin forces it to None whenever the join mode is NotJoin.
    /// </summary>
    private ProxyGuild.GuildJoinTerm _JoinTerm;

    public UIButton BtnJoinValueLeft;
    public UIButton BtnJoinValueRight;
    public UILabel JoinValueValue;
    /// <summary>
    /// Unsaved level threshold; it is 0 when the term is None, otherwise an entry of
    /// ProxyGuild.JoinLevelValue or 15.
    /// </summary>
    private int _JoinValue;
    //修改工会名字
    public UILabel ReNameDiamondValue;
    public UILabel GuildNameValue;
    public GameObject BtnReNameEdit;
    public TiTleManager ReNamePrefab;



    /// <summary>
    /// Reference given to OpenPanel; Save diffs against it and OnGuildDataUpDate matches on its
    /// GuildId.
    /// </summary>
    private GuildData _MyGuildData;
    /// <summary>
    /// Icon currently shown; 0 means none has been chosen yet, which makes Refresh load the guild's
    /// stored icon.
    /// </summary>
    private int _iconId;
    /// <summary>
    /// Set when Save sends at least one request, so that only a result following a save produces a
    /// tip.
    /// </summary>
    private bool _waitResult;

    
    // Use this for initialization
    void Start () {
        // Name and rename cost come from ProxyGuild's own guild data, not from the GuildData given
        // to OpenPanel.
        var guildName = ProxyGuild.Instance.MyGuildData.Name;
        GuildNameValue.text = guildName;
       ReNameDiamondValue.text = string.Empty + ProxyGuild.Instance.MyGuildData.RenameDiamond; 
        ReNamePrefab.ClosePanel();
        UIEventListener.Get(BtnReNameEdit).onClick = BtnReNameOnClick;
        // Registered in Start and released in OnDestroy, so icon picks and renames are still
        // received while the window is hidden.
        BroadcastMsg.Instance.AddListener<int>(WinTeamMsg.GetCreateTeamPanelSelectIcon.ToString(), OnChangeCurId);
        BroadcastMsg.Instance.AddListener<MsgBase>(3030.ToString(), OnReceiveNetGuildNewName);//修改公会名字广播
    }

    /// <summary>
    /// The message content is not used; the label is re-read from ProxyGuild's guild data.
    /// </summary>
    protected void OnReceiveNetGuildNewName(MsgBase arg1)
    {
        var guildName = ProxyGuild.Instance.MyGuildData.Name;
        GuildNameValue.text = guildName;

    }



    void OnDestroy()
    {

        BroadcastMsg.Instance.ReleaseListener<int>(WinTeamMsg.GetCreateTeamPanelSelectIcon.ToString(), OnChangeCurId);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(3030.ToString(), OnReceiveNetGuildNewName);//修改公会名字广播
       
    }

    void OnEnable()
    {
        // Registered only while the window is enabled, so updates and save results arriving while
        // it is hidden are missed.
        BroadcastMsg.Instance.AddListener<GuildData>(WinTeamMsg.UpdateGuildData.ToString(), OnGuildDataUpDate);
        BroadcastMsg.Instance.AddListener<int>(WinTeamMsg.SettingResult.ToString(), ShowSaveResult);
    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<GuildData>(WinTeamMsg.UpdateGuildData.ToString(), OnGuildDataUpDate);
        BroadcastMsg.Instance.ReleaseListener<int>(WinTeamMsg.SettingResult.ToString(), ShowSaveResult);
    }

    /// <summary>
    /// Wires every button and creates the icon; calling it twice would make a second icon clone and
    /// overwrite the click handlers.
    /// </summary>
    public void Init()
    {
        var item = GTool.CreateCloneItem(IconArchor.transform, IconPfb.transform);
        item.gameObject.SetActive(true);
        _GuildIcon = item.gameObject.GetComponent<GuildIconItem>();
        UIEventListener.Get(BtnEditIcon.gameObject).onClick = OnClickBtnEditIcon;
        UIEventListener.Get(BtnSave.gameObject).onClick = OnClickBtnSave;
        UIEventListener.Get(BtnJoinAbleLeft.gameObject).onClick = OnClickBtnJoinAbleLeft;
        UIEventListener.Get(BtnJoinAbleRight.gameObject).onClick = OnClickBtnJoinAbleRIght;
        UIEventListener.Get(BtnJoinTermLeft.gameObject).onClick = OnClickBtnJoinTermLeft;
        UIEventListener.Get(BtnJoinTermRight.gameObject).onClick = OnClickBtnJoinTermRIght;
        UIEventListener.Get(BtnJoinValueLeft.gameObject).onClick = OnClickBtnJoinValueLeft;
        UIEventListener.Get(BtnJoinValueRight.gameObject).onClick = OnClickBtnJoinValueRight;
    }

    void BtnReNameOnClick(GameObject go)
    {
        ReNamePrefab.OpenPanel<string>(LanguageManager.GetText(string.Empty), ReNameCallback, true);
    }
    /// <summary>
    /// Checks a candidate guild name in order: the character check, at least two characters, the
    /// dirty word list, then a purely numeric value. Each failure shows its own tip and stops. Only
    /// a name that passes all four is sent, and the label changes only when the rename broadcast
    /// arrives.
    /// </summary>
    public void ReNameCallback(string nameStr)
    {
        var result = nameStr;
        // Default reason passed by ref; any reason other than NAME_FAIL_STRING shows the number
        // tip.
        var result2 = MiNiTipsType.NAME_FAIL_NUMBER;
        var check = GameStaticData.CheckStringIsOk(result, ref result2);
        if (!check)
        {
            if (result2 == MiNiTipsType.NAME_FAIL_STRING)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[]
    {
        LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_FAIL)
    }, null, null);
            }
            else
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[]
    {
        LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_NUMBER)
    }, null, null);
            }

            return;
        }
        // A one-character name such as "A" is rejected here.
        if (result.Length < 2)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS11) }, null, null);
            return;
        }
        if (NameManager.Instance.IsDirty(result))
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS12) }, null, null);
            return;
        }

        var number = 0;
        // int.TryParse rejects names such as "123" or "-5", but "12a" gets through.
        if (int.TryParse(result, out number))
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS13) }, null, null);
            return;
        }
        new NetSendGuildReName(result);
    }

    /// <summary>
    /// Activates the window before refreshing, so the enable-time listeners are already in place.
    /// </summary>
    public void OpenPanel(GuildData myGuildData)
    {
        this.gameObject.SetActive(true);
        _MyGuildData = myGuildData;
        Refresh();
    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    private void Refresh()
    {
        // Once an icon is set, later refreshes keep it, so a pick that has not been saved is not
        // overwritten by the stored icon.
        if (_iconId == 0)
        {
            OnChangeCurId(_MyGuildData.IconId);
        }
        RefreshStateMent();
        RefreshJoinAble();
        RefreshJoinTerm();
    }

    private void RefreshStateMent()
    {
        // Sets both the input's value and its label, so the text shows at once; the Save diff
        // reads value.
        StateMentValue.value = _MyGuildData.StateMent;
        StateMentValue.label.text = _MyGuildData.StateMent;
    }

    private void RefreshJoinAble()
    {
        // The key is built from the enum's integer, so a value of 2 looks up
        // "WINGUILD_GUILD_JOINABLE_2".
        JoinAbleValue.text = LanguageManager.GetText("WINGUILD_GUILD_JOINABLE_" + (int)_MyGuildData.JoinAble);
        _JoinAble = _MyGuildData.JoinAble;
    }

    private void RefreshJoinTerm()
    {
        JoinTermValue.text = LanguageManager.GetText("WINGUILD_GUILD_JOINTREM_" + (int)_MyGuildData.JoinTerm);
        _JoinTerm = _MyGuildData.JoinTerm;
        _JoinValue = _MyGuildData.JoinValue;
        // None shows a fixed text; any other term formats JoinValue into the level string.
        if (_MyGuildData.JoinTerm == ProxyGuild.GuildJoinTerm.None)
        {
            JoinValueValue.text = LanguageManager.GetText("WINGUILDSETTING_NONE");
        }
        else
        {
            JoinValueValue.text = string.Format(LanguageManager.GetText("WINGUILDSETTING_LEVEL"), _MyGuildData.JoinValue);
        }
    }

    #region 回调

    /// <summary>
    /// Sends a separate request for each setting that differs from _MyGuildData. When nothing
    /// differs, nothing is sent and no tip appears.
    /// </summary>
    void OnClickBtnSave(GameObject obj)
    {
        if (!StateMentValue.value.Equals(_MyGuildData.StateMent))
        {
            // A statement with a listed word cancels the whole save, including icon and join
            // changes further down.
            if (NameManager.Instance.IsDirty(StateMentValue.value))
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WINGUILDSETTING_TIPS") }, null, null);
                return;
            }
            else
            {
                _waitResult = true;
                new NetSendGuildStatement(GameProData.Inst().player.me.playerID, StateMentValue.value);
            }
        }
        // _iconId is set through OnChangeCurId by the icon editor's broadcast.
        if (_iconId != _MyGuildData.IconId)
        {
            _waitResult = true;
            new NetSendGuildIcon(GameProData.Inst().player.me.playerID, _iconId);
        }
        if (_JoinAble != _MyGuildData.JoinAble)
        {
            _waitResult = true;
            new NetSendGuildJoinAble(GameProData.Inst().player.me.playerID, (int)_JoinAble);
        }
        // A change to either the term or the value sends both together in one request.
        if (_JoinTerm != _MyGuildData.JoinTerm || _JoinValue != _MyGuildData.JoinValue)
        {
            _waitResult = true;
            new NetSendGuildJoinTrems(GameProData.Inst().player.me.playerID, (int)_JoinTerm, _JoinValue);
        }
    }

    void OnClickBtnEditIcon(GameObject obj)
    {
        BroadcastMsg.Instance.Broadcast<bool>(WinTeamMsg.ShowGuildIconEdit.ToString(), true);
    }

    public void OnStateMentChange()
    {

    }

    /// <summary>
    /// Left cycles CheckJoin to NotJoin to ValueJoin and back to CheckJoin; any other value stays
    /// as it is.
    /// </summary>
    void OnClickBtnJoinAbleLeft(GameObject obj)
    {
        if (_JoinAble == ProxyGuild.GuildJoinAble.CheckJoin)
        {
            _JoinAble = ProxyGuild.GuildJoinAble.NotJoin;
        }
        else if (_JoinAble == ProxyGuild.GuildJoinAble.NotJoin)
        {
            _JoinAble = ProxyGuild.GuildJoinAble.ValueJoin;
        }
        else if (_JoinAble == ProxyGuild.GuildJoinAble.ValueJoin)
        {
            _JoinAble = ProxyGuild.GuildJoinAble.CheckJoin;
        }
        RefreshJoin();
    }

    /// <summary>
    /// Right runs the same three-value cycle in the opposite direction.
    /// </summary>
    void OnClickBtnJoinAbleRIght(GameObject obj)
    {
        if (_JoinAble == ProxyGuild.GuildJoinAble.CheckJoin)
        {
            _JoinAble = ProxyGuild.GuildJoinAble.ValueJoin;
        }
        else if (_JoinAble == ProxyGuild.GuildJoinAble.NotJoin)
        {
            _JoinAble = ProxyGuild.GuildJoinAble.CheckJoin;
        }
        else if (_JoinAble == ProxyGuild.GuildJoinAble.ValueJoin)
        {
            _JoinAble = ProxyGuild.GuildJoinAble.NotJoin;
        }
        RefreshJoin();
    }

    /// <summary>
    /// Toggles between Level and None; entering Level starts at the first table level, and None
    /// clears the value to 0.
    /// </summary>
    void OnClickBtnJoinTermLeft(GameObject obj)
    {
        if (_JoinTerm == ProxyGuild.GuildJoinTerm.Level)
        {
            _JoinTerm = ProxyGuild.GuildJoinTerm.None;
            _JoinValue = 0;
        }
        else if (_JoinTerm == ProxyGuild.GuildJoinTerm.None)
        {
            _JoinTerm = ProxyGuild.GuildJoinTerm.Level;
            _JoinValue = ProxyGuild.JoinLevelValue[0];
        }
        RefreshJoin();
    }

    void OnClickBtnJoinTermRIght(GameObject obj)
    {
        if (_JoinTerm == ProxyGuild.GuildJoinTerm.Level)
        {
            _JoinTerm = ProxyGuild.GuildJoinTerm.None;
            _JoinValue = 0;
        }
        else if (_JoinTerm == ProxyGuild.GuildJoinTerm.None)
        {
            _JoinTerm = ProxyGuild.GuildJoinTerm.Level;
            // Entering Level from the right arrow starts at 15 instead of the table's first entry.
            _JoinValue = 15;
        }
        RefreshJoin();
    }

    /// <summary>
    /// Steps down one table level, only while the term is Level.
    /// </summary>
    void OnClickBtnJoinValueLeft(GameObject obj)
    {
        if (_JoinTerm == ProxyGuild.GuildJoinTerm.Level)
        {
            for (int i = 0; i < ProxyGuild.JoinLevelValue.Length; i++)
            {
                // Finds the first entry at or above the current value. With a table of 10, 20, 30:
                // from 30, i is 2, so the value becomes 20; from 20, i is 1, so it becomes 10. A
                // value above every entry is left unchanged.
                if (_JoinValue <= ProxyGuild.JoinLevelValue[i])
                {
                    if (i > 1)
                    {
                        _JoinValue = ProxyGuild.JoinLevelValue[i - 1];
                    }
                    else
                    {
                        _JoinValue = ProxyGuild.JoinLevelValue[0];
                    }
                    break;
                }
            }
        }
        RefreshJoin();
    }

    /// <summary>
    /// Steps up to the first entry strictly above the current value. From 20 in a 10, 20, 30 table
    /// it becomes 30, and from 30 nothing is higher, so it stays at the last entry.
    /// </summary>
    void OnClickBtnJoinValueRight(GameObject obj)
    {
        if (_JoinTerm == ProxyGuild.GuildJoinTerm.Level)
        {
            bool falge = true;
            for (int i = 0; i < ProxyGuild.JoinLevelValue.Length; i++)
            {
                if (_JoinValue < ProxyGuild.JoinLevelValue[i])
                {
                    _JoinValue = ProxyGuild.JoinLevelValue[i];
                    falge = false;
                    break;
                }
            }
            if (falge)
            {
                _JoinValue = ProxyGuild.JoinLevelValue[ProxyGuild.JoinLevelValue.Length - 1];
            }
        }
        RefreshJoin();
    }

    /// <summary>
    /// Called by Refresh and by the icon selection broadcast; it records the choice for Save and
    /// redraws the icon.
    /// </summary>
    void OnChangeCurId(int id)
    {
        _iconId = id;
        _GuildIcon.Init(_iconId);
    }

    private void RefreshJoin()
    {
        JoinAbleValue.text = LanguageManager.GetText("WINGUILD_GUILD_JOINABLE_" + (int)_JoinAble);
        // Choosing NotJoin forces the term to None, so a later save also sends None as the term.
        if (_JoinAble == ProxyGuild.GuildJoinAble.NotJoin)
        {
            _JoinTerm = ProxyGuild.GuildJoinTerm.None;
        }
        JoinTermValue.text = LanguageManager.GetText("WINGUILD_GUILD_JOINTREM_" + (int)_JoinTerm);
        if (_JoinTerm == ProxyGuild.GuildJoinTerm.None)
        {
            JoinValueValue.text = LanguageManager.GetText("WINGUILDSETTING_NONE");
        }
        else
        {
            JoinValueValue.text = string.Format(LanguageManager.GetText("WINGUILDSETTING_LEVEL"), _JoinValue);
        }
    }

    /// <summary>
    /// Only the first result after a save is shown, because the flag is cleared at once. Further
    /// results from the same save are ignored. Codes other than 0 to 3 clear the flag without
    /// showing a tip.
    /// </summary>
    private void ShowSaveResult(int res)
    {
        if (_waitResult)
        {
            _waitResult = false;
            if (res == 0)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_EXPAND_MEMBER_SAVEDONE) }, null, null);
            }
            else if (res == 1)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_EXPAND_MEMBER_UNKNOWED) }, null, null);
            }
            else if (res == 2)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_EXPAND_MEMBER_NO_IN_TEAM) }, null, null);
            }
            else if (res == 3)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_AGREE_MEMBER_QUANXIAN) }, null, null);
            }
        }
    }

    void OnGuildDataUpDate(GuildData gData)
    {
        // gData is used only for the id match; Refresh redraws from _MyGuildData and drops unsaved
        // join edits.
        if (_MyGuildData.GuildId == gData.GuildId)
        {
            Refresh();
        }
    }

    #endregion

}
