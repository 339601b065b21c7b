/*
 * Profile panel for the local player. It shows name, id, guild, rank, experience, VIP, portrait,
 * country flag and PVP stats. Listeners for score updates, rename replies ("7014"), flag replies
 * ("7878") and portrait changes are registered in OnEnable and released in OnDisable. Start fills
 * the panel once through InitData and UpdateUI, and Update keeps the experience bar current every
 * frame. Renaming runs from Invoke_OnChangeBtn through the title window into SearchCallback and
 * the local name check, then to a network request whose reply arrives in UpdatePlayerNanme.
 */
using UnityEngine;

public class PerArchivesManager : PlayerInfoPanelBase
{
    public UILabel NameLbl;
    public UILabel IDLbl;
    public UILabel TeamLbl;
    public GameObject VipIcon;
    public UISprite VipSpr;
    public UISprite LevelSpr;
    public UILabel LevelLabel;
    public UISprite PlayerIcon;
    public UISlider_BrineRex ExpBar;
    public UILabel ExpLbl;
    public UILabel TitleLbl;
    public UISprite TeamIcon;
    public TiTleManager TitleWindowPrefab;
    /// <summary>
    /// Set in InitData to the local player's info; Update reads it every frame, so InitData must
    /// run first.
    /// </summary>
    private BasePlayerInfo _player;

    public UILabel MoneyScore;
    public UILabel QualifyingScore;
    public UILabel PvpKillLab;
    public UILabel KDLab;
    public UILabel WinChanveLab;
    public UILabel PveLab;
    public UILabel PveStart;
    /// <summary>
    /// Set by checkNameIsOk to pick the failure message that SearchCallback shows.
    /// </summary>
    private MiNiTipsType tipType;

    public UIButton VipBtn;
    public UISprite CountrySp;

    public UILabel lvLabel;

    void OnEnable()
    {
        // All three update messages go to UpdateUI, so any score or show-data change refreshes the
        // whole stats block.
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingScoreData.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>("7014", UpdatePlayerNanme);//从网络得到修改名字回调
        Broadcast.BroadcastMsg.Instance.AddListener(WinPlayerInfoMsg.UpdatePlayerShowInfoData.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>("7878", UpdatePlayerFlag);//更换国家
        Broadcast.BroadcastMsg.Instance.AddListener(PORTRAIT_MSG.PORTRAIT_USE.ToString(), OnHeadUpdate);//头像
    }

    void OnDisable()
    {
        // Each release must match its OnEnable registration, or a disabled panel would still
        // receive updates.
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingScoreData.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinPlayerInfoMsg.UpdatePlayerShowInfoData.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>("7014", UpdatePlayerNanme);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>("7878", UpdatePlayerFlag);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(PORTRAIT_MSG.PORTRAIT_USE.ToString(), OnHeadUpdate);//头像
    }
	
	void Start()
	{
        if (LevelSpr == null)
        {
            // When the inspector leaves the rank sprite empty, it is found by this fixed child
            // path and given an initial atlas.
            LevelSpr = transform.FindChild("RoleWindow/FightInfo/Root/Scrollview/Root/HeadFrame/HeadName/rankIcon").GetComponent<UISprite>();
            LevelSpr.atlas = UITools.UpdateAtlas("rank_3_erdeng");
        }
        // Hides the rename window until the player opens it.
        TitleWindowPrefab.ClosePanel();
        //初始化Slider
        ExpBar.Offset = 6;
        // InitData must run before UpdateUI and before the first Update, because both use the
        // cached player.
        InitData();
        UpdateUI();
        UIEventListener.Get(PlayerIcon.gameObject).onClick = OnPortraitClick;
        // The VIP button is visible only when recharging is available.
        VipBtn.gameObject.SetActive(ProxyPlayer.Instance.ShowRechargeAble());
        
        // In Vietnamese, the level text, the flag, and the first button under the flag's parent
        // are hidden.
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            lvLabel.gameObject.SetActive(false);
            CountrySp.gameObject.SetActive(false);
            UIButton _btn = CountrySp.parent.GetComponentInChildren<UIButton>();
            if (_btn != null)
            {
                _btn.gameObject.SetActive(false);
            }
        }
	}
	
	void Update()
	{
        // Experience fraction for the current level. For example, 300 exp with needexp 1200 gives
        // 0.25. The level must have a row in the table.
        ExpBar.value = (float)_player.exp / XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_player.level).needexp;
	}
//#----------------------------改变名字---------------------------------------------------

    public void Invoke_OnChangeBtn()
    {
        // The title window returns the typed text to SearchCallback.
        TitleWindowPrefab.OpenPanel<string>(LanguageManager.GetText(LanguageKey.WINPERINFO_ENTER_AGAIN_NAME), SearchCallback, true);
       
    }
    public void SearchCallback(string nameStr)
    {
        // An empty entry is rejected before the name check runs.
        if (nameStr == null || nameStr == string.Empty)
        {
            ShowMsg(LanguageManager.GetText(LanguageKey.WINPERINFO_ENTER_NAME_ERROR));
            return;
        }
        //判断输入昵称是否合法
        if (checkNameIsOk(nameStr))
        {
            // Only a name that passes the check is converted by GetArabicCompile and sent; the new
            // name is applied when the reply arrives.
            nameStr = UITools.GetArabicCompile(nameStr);
            new NetSendPlayerChangeName(nameStr);
        }
        else if (tipType == MiNiTipsType.NAME_FAIL_STRING)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_FAIL) }, null, null);
        }
        else
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_NUMBER) }, null, null);
        }
    }

    //判断昵称是否合法
    private bool checkNameIsOk(string _inputNameStr)
    {
        int _result;
        string nameStr = _inputNameStr;
        //包含空格
        if (nameStr.IndexOf(' ') != -1)
        {
            return false;
        }

        // Uses the trimmed text, so "12345" or "-5" counts as a number and fails. A digit string
        // too long for int makes parsing throw, so it counts as not numeric.
        if (isNumberic(_inputNameStr.Trim(), out _result))
        {
            tipType = MiNiTipsType.NAME_FAIL_NUMBER;
            return false;
        }
        else if (nameStr == string.Empty)
        {
            tipType = MiNiTipsType.NAME_FAIL_STRING;
            return false;
        }
        else //如果字符串不为1个以上空格，那么进行铭感词汇筛选
        {
            // A name that is neither numeric nor empty must still pass the NameManager word
            // filter.
            if (NameManager.Instance.IsDirty(nameStr))
            {
                tipType = MiNiTipsType.NAME_FAIL_STRING;
                return false;
            }
        }
        return true;
    }

    protected bool isNumberic(string message, out int result)
    {
        // result stays -1 when parsing fails, and it holds the parsed value only on success.
        result = -1;
        try
        {
            result = int.Parse(message);
            return true;
        }
        catch
        {
            return false;
        }
    }


//#---------------------------------------------------------------------

    private void ShowMsg(string info)
    {
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { info }, null, null);
    }

    //#。 改变名字信息返回
    private void UpdatePlayerNanme(MsgBase msg)
    {
        var data = msg as MsgReceivePlayerChangeName;
        // On success, the stored player name and the label are both updated, so other screens
        // reading the player data also see the new name.
        if (data.ErrorId == 0) //# 成功
        {
            GameProData.Inst().player.me.playerName = data.playName;
            NameLbl.text = data.playName;
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NAME_SUCCESS));
        }
        else
        {
            // Error codes not listed here show nothing.
            switch (data.ErrorId)
            {
                case (int)WinRecieveModifyNameEnum.MASSAGE_FORMAT:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NAME_FAIL)); // # 角色名称非法 或 该名称无法使用 
                    break;
                case (int)WinRecieveModifyNameEnum.MONEY_LESS:
                    GameProData.Inst().ShowDiamondInsufficient(string.Empty); //#钻石不足
                    break;
                case (int)WinRecieveModifyNameEnum.NAME_FORMAT:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINPERINFO_NAME_ERROR));//# 处理 改名返回的返回值   = 3   相关的错误提示
                    break;
                case (int)WinRecieveModifyNameEnum.NAME_REPEAT:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINPERINFO_REPEAT_NAME));//# 改名重复
                    break;
            }
        }
    }


    void OnDataBtn_Click(GameObject btn)
    {

    }
    public void InitData()
    {
        // Keeps a reference to the local player's info, which Update and the labels below read.
        _player = GameProData.Inst().player.me;
        NameLbl.text = _player.playerName;
        IDLbl.text = string.Format(LanguageManager.GetText(LanguageKey.WINPERINFO_PLAYERID), _player.playerID.ToString());
        // Shown as "exp/needexp", for example "300/1200".
        ExpLbl.text = _player.exp.ToString() + "/" + XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_player.level).needexp;
        // A guild id of 0 means no guild, so the "none" text is shown and the guild icon is left
        // untouched.
        if (ProxyGuild.Instance.MyGuildData.GuildId != 0)
        {
            TeamLbl.text = ProxyGuild.Instance.MyGuildData.Name;
            TeamIcon.spriteName = GameStaticData.GetTeamIconSprite(ProxyGuild.Instance.MyGuildData.IconId);
            TeamIcon.atlas = UITools.UpdateAtlas(TeamIcon.spriteName);
        }
        else
        {
            TeamLbl.text = LanguageManager.GetText(LanguageKey.WINGUILDSETTING_NONE);
        }
        if (LevelSpr != null)
        {
            LevelSpr.spriteName = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_player.level).icon;
            LevelSpr.atlas = UITools.UpdateAtlas(LevelSpr.spriteName);
        }
        LevelLabel.text = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_player.level).name;
        // For example, level 5 shows "LV.5".
        lvLabel.text = "LV." + _player.level;
        ExpBar.value = (float)_player.exp / XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_player.level).needexp;
        TitleLbl.text = LanguageManager.GetText(LanguageKey.WINPERINFO_NONE_NAME);
        OnHeadUpdate();
        InitVipInfo();
    }

    void InitVipInfo()
    {
        int _lv = ProxyVip.Instance.CurVipLevel;
        VipSpr.spriteName = UITools.GetVipIcon(_lv);

       UISprite _lvSp = VipIcon.transform.FindChild("VipLevel").GetComponent<UISprite>();
         // D2 pads the level to two digits, so VIP 5 uses comm_1_num_pm_05.
         _lvSp.spriteName = "comm_1_num_pm_"+_lv.ToString("D2");
        UITexture _ut = VipIcon.transform.FindChild("VipBackground").GetComponent<UITexture>();
        string _assetName = "comm_1_icon_pm_green";
        // Background colour by VIP level: up to 3 green, 4 to 6 blue, 7 to 9 purple, 10 to 12
        // orange, above 12 gold.
        if (_lv>3 && _lv<=6)
        {
            _assetName = "comm_1_icon_pm_blue";
        }
        else if (_lv > 6 && _lv <= 9)
        {
            _assetName = "comm_1_icon_pm_purple";
        }
        else if (_lv > 9 && _lv <= 12)
        {
            _assetName = "comm_1_icon_pm_orange";
        }
        else if (_lv > 12)
        {
            _assetName = "comm_1_icon_pm_gold";
        }

        string _path = "Txus/UITexs/";
        // The texture is loaded through a TextureResourceLoad component on the texture's object,
        // which is added if it is missing.
        TextureResourceLoad _colorTR = _ut.gameObject.GetOrAddCom<TextureResourceLoad>();
        _colorTR.UITexture = _ut;
        _colorTR.LoadResource(_path + _assetName, 0);
    }

    public void Invoke_OpenVipPanel()
    {
        // Does nothing while recharging is unavailable, matching the hidden VIP button.
        if (ProxyPlayer.Instance.ShowRechargeAble())
        {
            UITools.ShowVip();
        }
    }

    private void UpdateUI()
    {
        // PVE labels are reset first, and the flag follows the stored CountryFlagId.
        PveLab.text = "0";
        PveStart.text = "0";
        Country _countryData = Combat.VirtualData.Inst.country.GetDataByID(GameProData.Inst().player.me.CountryFlagId);
        if (_countryData != null)
        {
            CountrySp.atlas = UITools.UpdateAtlas(_countryData.flge);
            CountrySp.spriteName = _countryData.flge;
        }

        MsgQualifyingScoreData _scoreMsg = ProxyQualifying.Instance.QualifyingScoreData;
        // Without qualifying score data, the stats show zeros and the method stops, so the money
        // label is not refreshed.
        if (_scoreMsg == null)
        {
            QualifyingScore.text = "0";
            PvpKillLab.text = "0";
            KDLab.text = "0.0";
            WinChanveLab.text = "0%";
            return;
        }
        MoneyScore.text = GameProData.Inst().player.me.gameGold.ToString();
        QualifyingScore.text = _scoreMsg.Stage3Score.ToString();
        PveLab.text = "0-0";
        PveStart.text = "0";
        PlayerShowData _totalData = ProxyPlayerInfo.Instance.PvpModeAllScoreData(); //#从本地获取的个人详情界面右上方PVP统计数据对象 缺少连胜 总关卡等
        // Without PVP totals, the method stops and K/D, win rate and kill count keep their earlier
        // values.
        if (_totalData == null)
        {
            return;
        }
        //#自献胜利逻辑：总场次为0时胜率为0%
        float m_winChance = 0;   //#pvp胜率        
        float m_killChance = 0;  //#kd
        // Deaths below 1 count as 1, and the text has one decimal: 10 kills and 0 deaths show
        // 10.0, and 15 kills and 6 deaths show 2.5.
        m_killChance = (float)_totalData.KillCount / (_totalData.DieCount < 1 ? 1 : _totalData.DieCount);
        KDLab.text = m_killChance.ToString("F1");
        // Win rate is WinCount/TotalCount×100 with one decimal, so 3 wins in 8 games show 37.5%. A
        // TotalCount of 0 gives 0%.
        if (_totalData.WinCount + _totalData.TotalCount == 0)
        {
            WinChanveLab.text = "0%";
        }
        else
        {
            m_winChance = 0;
            if (_totalData.TotalCount != 0)
            {
                m_winChance = ((float)_totalData.WinCount / _totalData.TotalCount) * 100;
            }
            WinChanveLab.text = m_winChance.ToString("F1") + "%";
        }
        PvpKillLab.text = _totalData.KillCount.ToString();
        PlayerShowData _pveData = ProxyPlayerInfo.Instance.FindPlayerShowData(1);
        if (_pveData != null)
        {
        }
    }

    private void OnPortraitClick(UnityEngine.GameObject go)
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinHeadPortrait);
    }
    private void OnHeadUpdate()
    {
        if (PlayerIcon != null)
        {
            // The portrait sprite comes from the equipped portrait id and always uses the "icon"
            // atlas; it is also refreshed when PORTRAIT_USE is broadcast.
            PlayerIcon.spriteName = ServerEquipData.Inst().GetPortraitId();
            PlayerIcon.atlas = AssetCache.Inst.GetUIAtlasByName("icon");
        }
    }

    //#选择国旗界面
    public void Invoke_changeCounty()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winFlag);
    }

    private void UpdatePlayerFlag(MsgBase msg)
    {
        var data = msg as MsgCountryFlagId;
        // Result 0 with a positive country id changes the flag. Result 1 offers to open recharge.
        // Any other result does nothing.
        if (data.ResultId == 0) //#切换成功
        {
            if (data.CountryId > 0)
            {
                Country _countryData = Combat.VirtualData.Inst.country.GetDataByID(data.CountryId);
                if (_countryData != null && CountrySp != null)
                {
                    CountrySp.atlas = UITools.UpdateAtlas(_countryData.flge);
                    CountrySp.spriteName = _countryData.flge;
                }
            }
        }
        else if (data.ResultId == 1)//#钻石不足
        {
            // Confirming this dialog calls SureExchangeDiamond, which opens the recharge screen.
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA) }, SureExchangeDiamond, null);
        }
    }
    private void SureExchangeDiamond(object obj)
    {
        UITools.ShowRecharge();
    }
}
