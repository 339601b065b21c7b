/*
 * One entry in a WinRankList2Manager's scrolling rank list, showing a player or a guild from a
 * DataRank. Init or UpdateUI stores the data, clears the selection and sets a flag, and the next
 * Update runs RefreshUI once. RefreshUI fills the name, honor level, score, rank badge, guild
 * widgets, portrait and VIP icon. Selection goes through the manager. Portrait and guild-anchor
 * clicks open the manager's WinRankOperation popup.
 */
using UnityEngine;

public class RankMemberItem : ScrollItemBase
{
    private bool _isSelect;
    private DataRank _data;

    private WinRankList2Manager _manager;

    #region GUI控件
    
    public UILabel PlayerRankLbl;
    public UILabel SelfRankLbl;
    public UISprite PlayerRankSprite;
    public UISprite PlayerIcon;
    public UISprite PlayerPm;  //vip
    public UISprite CountryIcon;
    public UILabel PlayerNameLbl;
    public UILabel HonorLab;
    public UISprite HonorSprite;
    public UILabel LevelLbl;
    public UISprite RankIconSpr;
    public UILabel RankTitleLbl;
    public UILabel ScoreTypeLbl;
    public UILabel ScoreLbl;
    public UISprite UnSeleteBgSpr;
    public UISprite SeleteBgSpr;
    public UILabel NoDataLbl;

    public GameObject GuildInfo;
    public GuildIconItem GuildIconPfb;
    public GameObject IconArchor;
    private GuildIconItem GuildIcon;
    public UISprite SprGuildLevel;
    public UILabel GuildGxLbl;
    public UILabel GuildNumLbl;

    public UILabel GuidName;
    #endregion
    public bool IsSelect
    {
        get
        {
            return _isSelect;
        }
        set
        {
            _isSelect = value;
        }
    }
    public void Invoke_Select()
    {
        // The manager is told first, and the background then shows _isSelect as it stands after
        // that call.
        _manager.SelectMemberItem(this);
        UpdateSelectStateDisplay();
        // Guild rows send nothing; only player rows under the GRID or SPORTS rank types request
        // that player's data by id.
        if (this._data.IsGuildData)
        {

        }
        else if (_manager.SeleteRankType == E_RANKTYPE.GRID || _manager.SeleteRankType == E_RANKTYPE.SPORTS)
        {
            new NetSendGetOtherPlayerDataForRankList(_data.id);
        }
    }
    public void UpdateSelectStateDisplay()
    {
        // The selected background is reset to full alpha and invalidated so it redraws at once.
        if (_isSelect)
        {
            UnSeleteBgSpr.gameObject.SetActive(false);
            SeleteBgSpr.gameObject.SetActive(true);
            SeleteBgSpr.alpha = 1;
            SeleteBgSpr.Invalidate(false);
        }
        else
        {
            UnSeleteBgSpr.gameObject.SetActive(true);
            SeleteBgSpr.gameObject.SetActive(false);
        }
    }
    public void UpdateRankDisplay()
    {
        // All three rank widgets are hidden first, so at most one of them shows afterward.
        if (this.PlayerRankSprite != null)
        {
            this.PlayerRankSprite.gameObject.SetActive(false);
        }
        this.SelfRankLbl.gameObject.SetActive(false);
        this.PlayerRankLbl.gameObject.SetActive(false);

        // Rank 0 shows "--", shows the no-data label and hides both score labels.
        if (this._data.rank == 0)//Rank0代表着尚未上榜或者其他原因
        {
            this.PlayerRankLbl.gameObject.SetActive(true);
            this.PlayerRankLbl.text = "--";
            if (NoDataLbl != null)
            {
                this.NoDataLbl.gameObject.SetActive(true);
                // GuildInfo is switched on in both the rank-0 and ranked cases, but only when
                // NoDataLbl is assigned.
                if (GuildInfo != null)
                {
                    GuildInfo.SetActive(true);
                }
            }
            this.ScoreTypeLbl.gameObject.SetActive(false);
            this.ScoreLbl.gameObject.SetActive(false);
            return;
        }
        if (NoDataLbl != null)
        {
            this.NoDataLbl.gameObject.SetActive(false);
            if (GuildInfo != null)
            {
                GuildInfo.SetActive(true);
            }
        }
        this.ScoreLbl.gameObject.SetActive(true);
        this.ScoreTypeLbl.gameObject.SetActive(true);
        // Ranks 1 to 3 get a medal sprite instead of a number.
        if (this._data.rank <= 3)
        {
            if (this.PlayerRankSprite != null)
            {
                this.PlayerRankSprite.gameObject.SetActive(true);
            }
            if (this._data.rank == 1)
            {
                if (this.PlayerRankSprite != null)
                    this.PlayerRankSprite.spriteName = "comm_1_icon_1st_phb";
            }
            else if (this._data.rank == 2)
            {
                if (this.PlayerRankSprite != null)
                    this.PlayerRankSprite.spriteName = "comm_1_icon_2nd_phb";
            }
            else if (this._data.rank == 3)
            {
                if (this.PlayerRankSprite != null)
                    this.PlayerRankSprite.spriteName = "comm_1_icon_3rd_phb";
            }
        }
        else if (this._data.id == GameProData.Inst().player.me.playerID && this._data._strRank != null)
        {
            this.SelfRankLbl.gameObject.SetActive(true);
            this.SelfRankLbl.text = this._data.rank.ToString();
        }
        else
        {
            this.PlayerRankLbl.gameObject.SetActive(true);
            this.PlayerRankLbl.text = this._data.rank.ToString();
        }
    }
    public DataRank Data { get { return _data; } }
    void Start()
    {
        if (PlayerIcon != null)
        {
            // Clicks are wired once in Start, and the handlers read _data and _manager at click
            // time, so they follow whatever data was bound last.
            UIEventListener.Get(PlayerIcon.gameObject).onClick = OnHeadClick;
        }
        if (IconArchor != null)
        {
            UIEventListener.Get(IconArchor.gameObject).onClick = OnGuildClick;
        }
        UpdateSelectStateDisplay();
    }
    private void OnHeadClick(GameObject obj)
    {
        // WinRankOperation.ShowPlayer ignores the local player's own id, so clicking one's own
        // portrait opens nothing.
        _manager.Operation.ShowPlayer(_data.id, obj);
    }
    private void OnGuildClick(GameObject obj)
    {
        _manager.Operation.ShowGuild(_data.teamId, obj);
    }

    #region 测试
    /// <summary>
    /// Defers drawing to the next Update so several rebinds in one frame redraw once.
    /// </summary>
    private bool isRefreshUI;
    void Update()
    {
        if (isRefreshUI)
        {
            isRefreshUI = false;
            RefreshUI();
        }
    }
    public void Init(WinRankList2Manager manager, DataRank data)
    {
        // The manager must be set before drawing or clicking, because RefreshUI and the click
        // handlers use it.
        _manager = manager;
        if (HonorLab != null)
        {
            HonorLab.color = Color.white;
        }

        UpdateUI(data);
    }
    public override void UpdateUI(DataBase data)
    {
        base.UpdateUI(data);
        // Data that is not a DataRank becomes null here; it is stored, but no redraw is scheduled.
        DataRank myData = data as DataRank;
        IsSelect = false;
        this._data = myData;
		if (this._data != null)
		{
			isRefreshUI = true;
		}
    }

    /// <summary>
    /// Runs only after UpdateUI has stored non-null data, because each field below reads _data
    /// directly.
    /// </summary>
    public override void RefreshUI()
    {
        if (CountryIcon != null) { CountryIcon.spriteName = UITools.GetCountrySpriteName(this._data.country); CountryIcon.atlas = UITools.UpdateAtlas(CountryIcon.spriteName); }
        PlayerNameLbl.text = this._data.name;
        // A level of 0 or below is looked up as level 1.
        Levelup LvData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(this._data.level > 0 ? this._data.level : 1);
        if (HonorLab != null) { HonorLab.text = LvData.name; }
        if (this.LevelLbl != null) { this.LevelLbl.text = UITools.GetLevelStr(this._data.level); }
        // A kill/death ratio is shown with one decimal place, so 2.46 shows as "2.5"; other score
        // types use the default format.
        if (this._data.ScoreType == E_RANKSCORETYPE.KDRATIO) { this.ScoreLbl.text = this._data.Score.ToString("F1"); }
        else { this.ScoreLbl.text = this._data.Score.ToString(); }
        UpdateRankDisplay();

        UpdateSelectStateDisplay();

        //刷新工会
        if (_data.IsGuildData)
        {
            // A guild row with a team id, or any international-guild row, shows the guild widgets;
            // otherwise the name, country and level are cleared and the no-data label is shown.
            if (_data.teamId > 0 || _data.ScoreType==E_RANKSCORETYPE.GUILD_INTERNATION)
            {
                // The guild icon is cloned under IconArchor only once and reused when the item is
                // rebound to other data.
                if (GuildIcon == null)
                {
                    Transform item = GTool.CreateCloneItem(IconArchor.transform, GuildIconPfb.transform);
                    GuildIcon = item.GetComponent<GuildIconItem>();
                    GuildIcon.gameObject.SetActive(true);
                }
                if (GuildGxLbl != null)
                {
                    GuildGxLbl.text = string.Empty + _data.cohorts;
                }
                if (GuildNumLbl != null)
                {
                    GuildNumLbl.text = string.Empty + _data.playerNum;
                }
                if (NoDataLbl != null)
                {
                    NoDataLbl.gameObject.SetActive(false);
                }

                GuildIcon.Init(_data.icon);

                if (SprGuildLevel != null)
                {
                    SprGuildLevel.spriteName = ProxyGuild.GetSprLevel(_data.level);
                    SprGuildLevel.MakePixelPerfect();
                }
            }
            else
            {
                PlayerNameLbl.text = string.Empty;
                if (CountryIcon != null)
                {
                    CountryIcon.spriteName = string.Empty;
                }
                if (SprGuildLevel != null)
                {
                    SprGuildLevel.spriteName = string.Empty;
                }
                if (NoDataLbl != null)
                {
                    NoDataLbl.gameObject.SetActive(true);
                }
            }
        }
        // Player rows in weekly-consume, monthly-consume or super-weapon rankings that belong to a
        // team also get the guild icon and team name.
        if (_data.teamId > 0)
        {
            if (_data.ScoreType == E_RANKSCORETYPE.WEEK_CONSUME || _data.ScoreType == E_RANKSCORETYPE.MONTH_CONSUME
                || _data.ScoreType == E_RANKSCORETYPE.SUPERWEAPON)
            {
                if (GuildIcon == null)
                {
                    Transform item = GTool.CreateCloneItem(IconArchor.transform, GuildIconPfb.transform);
                    GuildIcon = item.GetComponent<GuildIconItem>();
                    GuildIcon.gameObject.SetActive(true);
                }
                if (GuidName != null)
                {
                    GuidName.text =  ProxyGuild.Instance.FindTeamData(_data.teamId).Name;
                }
            }
        }

        RefreshScoreType(this._data.ScoreType);
        if (this.HonorSprite != null)
        {
            this.HonorSprite.spriteName = (LvData.icon).ToString();
            this.HonorSprite.atlas = UITools.UpdateAtlas(this.HonorSprite.spriteName);
        }
        if (this.PlayerIcon != null)
        {
            // The local player's own row takes the portrait from the player's equipment data and
            // the "icon" atlas, not from the rank entry.
            if (this._data.id == GameProData.Inst().player.me.playerID)//通过判断，如果是自己也取自己的人物头像
            {
                this.PlayerIcon.spriteName = ServerEquipData.Inst().GetPortraitId();
                this.PlayerIcon.atlas = AssetCache.Inst.GetUIAtlasByName("icon");
            }
            else
            {
                UITools.SetHeadPortrait(this.PlayerIcon, this._data.icon);
            }
        }
        RefreshPM();
        // The scale is reset to one after every refresh.
        this.transform.localScale = Vector3.one;
    }

    private void RefreshPM()
    {
        if (PlayerPm != null)
        {
            PlayerPm.spriteName = UITools.GetVipIcon(this._data.vip);
        }
    }

    /// <summary>
    /// Maps the score type to a localized caption. The three season types share one caption, and an
    /// unmatched type leaves the tip empty, so the label reads just ":".
    /// </summary>
    private void RefreshScoreType(E_RANKSCORETYPE rankScoreType)
    {
        string tip = string.Empty;
        switch (rankScoreType)
        {
            case E_RANKSCORETYPE.SCORE:
                tip = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_SCORE);
                break;
            case E_RANKSCORETYPE.KILL:
                tip = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_KILL);
                break;
            case E_RANKSCORETYPE.KDRATIO:
                tip = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_KDRATIO);
                break;
            case E_RANKSCORETYPE.HEADSHOT:
                tip = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_HEADSHOT);
                
                break;
            case E_RANKSCORETYPE.ONEROUNDKILL:
                tip = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_ONEROUNDKILL);
                break;
            case E_RANKSCORETYPE.TOTALKILL:
                tip = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_TOTALKILL);
                break;
            case E_RANKSCORETYPE.SEASON:
            case E_RANKSCORETYPE.PRE_SEASON:
            case E_RANKSCORETYPE.FIRSTTWOSEASON:
                tip = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_SEASONSCORE);
                break;
            case E_RANKSCORETYPE.GUILD:
                tip = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_GUILD_TIP);
                break;
            case E_RANKSCORETYPE.GUILD_INTERNATION:
                tip = LanguageManager.GetText("WINRANKLIST_MODELBALE_GUILDINTERNATION_TIP");
                break;
            case E_RANKSCORETYPE.MONTH_CONSUME:
            case E_RANKSCORETYPE.WEEK_CONSUME:
                tip = LanguageManager.GetText("WINRANKLIST_MODELBALE_DIAMOND_CUST");
                break;
            case E_RANKSCORETYPE.SUPERWEAPON:
                tip = LanguageManager.GetText("WINRANKLIST_MODELBALE_MONTH_SUPER_WEAPONS");
                break;
            default:
                break;
        }
        this.ScoreTypeLbl.text = tip + ":";

    }
    #endregion
}
