/*
 * Popup that shows another player's profile when message "7668" arrives. Start subscribes to that
 * message and the buttons. ShowPanel passes the player data to Init, which fills the equipment
 * slots, guild, rank, country flag and PVP/ranked stats, stores the data for the buttons, and
 * reveals Root. The chat button opens a private chat, first adding the player as a stranger if
 * they are not a friend. The join button sends a friend request. Both then hide the window through
 * UIManager. The listener is released in OnDestroy.
 */
using System;
using Combat;
using UnityEngine;
using CSUI.Core;

public class OtherPlayerInfo : UIBaseWindow
{
    /// <summary>
    /// ID名称
    /// </summary>
    public UILabel PlayerID_Lbl;
    /// <summary>
    /// 公会名称
    /// </summary>
    public UILabel TeamID_Lbl;
    /// <summary>
    /// 玩家名称
    /// </summary>
    public UILabel Name_Lbl;
    /// <summary>
    /// 玩家等级图标
    /// </summary>
    public UISprite Level_Icon;
    /// <summary>
    /// 玩家等级文字
    /// </summary>
    public UILabel LevelLbl;

    /// <summary>
    /// pvp数据击杀总数量
    /// </summary>
    public UILabel PVPKillTotal_Lbl;
    /// <summary>
    /// KD比
    /// </summary>
    public UILabel PVPKillRatio_Lbl;
    /// <summary>
    /// 战斗次数
    /// </summary>
    public UILabel PVPFightTimes_Lbl;
    /// <summary>
    /// 胜利次数
    /// </summary>
    public UILabel PVPWinTimes_Lbl;
    /// <summary>
    /// 爆头次数
    /// </summary>
    public UILabel PVPHeadShot_Lbl;
    /// <summary>
    /// 逃跑次数
    /// </summary>
    public UILabel PVPEscape_Lbl;

    public UILabel RankLevel;
    public UILabel RankKillRatio;
    public UILabel RankWinTimes;
    /// <summary>
    /// 国旗图片
    /// </summary>
    public UISprite country;
    /// <summary>
    /// 玩家装备预览
    /// </summary>
    public OtherPlayerWeaponInfo[] playerWeapon;
    /// <summary>
    /// 头像
    /// </summary>
    public UISprite playerHead;
    public GameObject Root;
    public GameObject CloseBtn;
    public GameObject ChatBtn;
    public GameObject JoinBtn;
    private DataOtherPlayer _data;

    //$ 无人机拖尾的框子的引用
	public GameObject LastUavObj;	

    public override void InitWindowOnAwake()
    {
        // windowID must be set before the base init, because Close later hides the window by this
        // ID.
        windowID = HudType.OtherPlayerInfo;
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        // Shown as a pop-up that leaves other windows alone, with no background texture.
        windowData.showMode = CSUI.Core.UIWindowShowMode.DoNothing;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    void Start()
    {
        // The handler must be released with the same key and delegate in OnDestroy, or it keeps
        // firing after the window is gone.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>("7668", ShowPanel);//玩家消息回调
        UIEventListener.Get(CloseBtn).onClick += CloseBtnClick;
        UIEventListener.Get(ChatBtn).onClick += ChatBtnClick;
        UIEventListener.Get(JoinBtn).onClick += JoinBtnClick;

    }

    void ShowPanel(MsgBase msg)
    {
        // Expects the message to be a MsgOtherPlayerInfo; the player data it carries drives the
        // whole panel.
        var data = msg as MsgOtherPlayerInfo;
        Init(data.playerData);
    }

    void CloseBtnClick(GameObject btn)
    {
        Close();
    }

    void Close()
    {
        UIManager.GetInstance().HideWindow(this.windowID, null);
    }

    void ChatBtnClick(GameObject btn)
    {
        // Chatting with yourself is refused with a notice, and the window stays open.
        if (GameProData.Inst().player.me.playerID == _data.id)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_CHAT_NO_OWNER));
        }
        else
        {
            // The friend manager must know a non-friend as a stranger before the single-chat
            // window opens for their id.
            if (!GameProData.Inst().mFriendManager.CheckIsInFriendList(_data.id))
            {
                FriendData data = new FriendData();
                data.friendId = _data.id;            //# 对方的id
                data.name = _data.vPlayerName;       //# 对方的名字
                data.vipLevel = _data.vVip;
                data.level = _data.vLevel;
                data.icon = _data.playerHeadId;      //# 头像
                GameProData.Inst().mFriendManager.AddStrange(data); //# 添加为 陌生人
            }
            GameRunningData.Instance.OpenChatWin(NewChat.part.ChatType.Chat_Single, _data.id);
            Close();
        }
    }

    void JoinBtnClick(GameObject btn)
    {
        // Sends the player's id as a string with two empty strings and true, then closes without
        // waiting for a reply.
        new NeSendApplyAddFriendOther(_data.id.ToString(), string.Empty, string.Empty, true);
        Close();
    }

    public void Init(DataOtherPlayer data)
    {
        _data = data;
        // playerWeapon needs at least seven slots, in this order: main, secondary, melee, three
        // grenade kinds, and the drone.
        playerWeapon[0].InitShow(data.zhuwuqiId_1);
        playerWeapon[1].InitShow(data.fuwuqiId_1);
        playerWeapon[2].InitShow(data.jinzhanId_1);
        playerWeapon[3].InitShow(data.showleiId);
        playerWeapon[4].InitShow(data.shanguangdanId);
        playerWeapon[5].InitShow(data.yanwudanId);
        playerWeapon[6].InitShow(data.uavId);


        Headportrait headportraitData = XmlsManager.Inst.headportrait.GetDataById(data.playerHeadId);
        Name_Lbl.text = data.vPlayerName;
        PlayerID_Lbl.text = string.Format(LanguageManager.GetText("WINFRIEND_OTHER_FRIEND"), data.id.ToString());
        string _guildName = string.Empty;
        // A teamId of 0 means no guild, so the label is formatted with an empty name. A found
        // guild is used only if it has a non-zero id and a name.
        if (data.teamId == 0)
        {
            //$ 没有工会
        }
        else
        {
            GuildData meGuildData = ProxyGuild.Instance.FindTeamData(data.teamId);
            if (meGuildData.GuildId != 0 && meGuildData.Name != null)
            {
                _guildName = meGuildData.Name;
            }
        }
        TeamID_Lbl.text = string.Format(LanguageManager.GetText("WINFRIEND_OTHER_GUILD"), _guildName);


        Levelup honorData = null;
        // A level of 0 or below is looked up as level 1, so the rank icon still gets a row. If no
        // row is found, the icon and label keep their previous values.
        if (data.vLevel <= 0)
        {
            //# 假如 vLevel 为0，则直接把 vLevel 也替代成 1
            honorData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(1);
        }
        else
        {
            honorData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(data.vLevel);
        }
        if (honorData != null)
        {
            Level_Icon.spriteName = honorData.icon;
            Level_Icon.atlas = UITools.UpdateAtlas(Level_Icon.spriteName);
            LevelLbl.text = honorData.name;
        }

        //$ 更新无人机的拖尾
		if (LastUavObj != null) {
			// The drone trail frame is shown only when the drone id resolves to a drone UI row.
			Uavui uavdata = UavTool.GetUavUIByConId(data.uavId);
			if (uavdata == null) {
				LastUavObj.SetActive(false);
			} else {
				LastUavObj.SetActive(true);		
			}
		}

        if (playerHead != null && headportraitData != null)
        {
            UITools.SetHeadPortrait(playerHead, headportraitData.id);
        }

        // Kill/death ratio is kills divided by deaths, or the kill count itself when there are no
        // deaths. Negative values are clamped to 0 and the result is rounded to two decimals. For
        // example, 7 kills and 3 deaths give 2.33.
        double d = 0;
        if (data.PVPData.death > 0)
        {
            d = data.PVPData.kill / (float)data.PVPData.death;
        }
        else
        {
            d = data.PVPData.kill / 1;
        }
        if (d < 0)
        {
            d = 0;
        }

        d = Math.Round(d, 2);

        PVPKillRatio_Lbl.text = d.ToString();   //# kd比例
        PVPKillTotal_Lbl.text = data.PVPData.kill.ToString();   //# 总击杀
        PVPFightTimes_Lbl.text = data.PVPData.maxCount.ToString();  //# 总战斗场次
        PVPWinTimes_Lbl.text = data.PVPData.winCount.ToString();    //# 胜场
        PVPHeadShot_Lbl.text = data.PVPData.rifleman.ToString();    //# 爆头总数
        // The escape count is always shown as 0.
        PVPEscape_Lbl.text = "0";   //# 逃跑

        RankLevel.text = data.RankData.level.ToString();

        // The ranked ratio repeats the same rule on RankData: 9 kills and 0 deaths show 9.
        d = 0;
        if (data.RankData.death > 0)
        {
            d = data.RankData.kill / (float)data.RankData.death;
        }
        else
        {
            d = data.RankData.kill / 1;
        }
        if (d < 0)
        {
            d = 0;
        }
        d = Math.Round(d, 2);
        RankKillRatio.text = d.ToString();
        RankWinTimes.text = data.RankData.winCount.ToString();

        // A missing flag sprite or an unknown country id leaves the flag unchanged.
        if (country)
        {
            //# 设置 国旗图片
            Country _countryData = Combat.VirtualData.Inst.country.GetDataByID(data.playerCountryId);
            if (_countryData != null)
            {
                country.atlas = UITools.UpdateAtlas(_countryData.flge);
                country.spriteName = _countryData.flge;
            }
        }
        // Root is revealed only after every field has been filled.
        Root.SetActive(true);
    }
    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>("7668", ShowPanel);
    }

}
