/*
 * Drives the main mode-select window. Start looks up child transforms by path, wires click
 * handlers for the mode entries, and sets the side buttons from static config flags. Most mode
 * handlers first pass VerifyWponPackge and then open another window. Start subscribes to several
 * broadcasts (guide mask/effect and notification 8124 only while a guide runs), and OnDestroy
 * releases them under the same guide check. FixedUpdate counts down a shared e-sport timer and the
 * gun-reward timer. Refresh sends the next-match-time request at Start, every 30 s after a 10 s
 * delay, and whenever that timer runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using CSUI.Core;


public class MainModePanel : UIBaseWindow
{
    //未开放的模式，锁住掉
    [NonSerialized]
    public Transform lockPve;
    [NonSerialized]
    public Transform lockTeam;

    //开放的模式，接开放掉
    [NonSerialized]
    public Transform unlockPvp;
    [NonSerialized]
    public Transform unlockQualifying;
    [NonSerialized]
    public Transform GuildMode;
    [NonSerialized]
    public Transform GvGMode;
    [NonSerialized]
    public Transform lockPveLab;
    [NonSerialized]
    public Transform lockTeamLab;

    [NonSerialized]
    public Transform ModeSelect;
    [NonSerialized]
    public Transform FightModeSelect;
    [NonSerialized]
    public Transform pvpGuideEffect; //pve模式引导特效
    [NonSerialized]
    public Transform guideFrameEffect; //引导遮罩框
    [NonSerialized]
    public Transform guideMaskPartEffect;

    private Transform pveMask;
    private Transform pvpMask;
    private Transform teamMask;
    private Transform qualifyingMask;
    private Transform twitchMask;
	/// <summary>
	/// Seconds left on the gun reward, rounded to whole seconds and recomputed on every
	/// FixedUpdate.
	/// </summary>
	private float _leftTime ;
	private UILabel RewardTimeLbl;
    public AudioClip TeamClip;
    public AudioClip PVPClip;
    public AudioClip PVEClip;
    public AudioClip GuildClip;
    public AudioClip QualifyingClip;
    public UILabel ESportTimeLab;
    public GameObject ESporteff;
    public GameObject WxBtn;
    public UIGrid ModeGrid;
	[NonSerialized]
	public Transform GetRewardBtn; //官方月卡奖励
    [NonSerialized]
    public Transform FirstRechargeBtn; //首冲
    [NonSerialized]
    public Transform AuctionBtn; //拍卖会
    [NonSerialized]
    public Transform MoreGameBtn; //最多游戏
    [NonSerialized]
    public Transform GetCashBtn; //领现金
    [NonSerialized]
    public Transform InviteBtn; //邀请
    private float _GetCashLeftTime;
    private UILabel GetCashTimeLbl;
    private bool _isShowRechargeBtn;
    /// <summary>
    /// Indexed by position: OnGuideMaskChange turns each mask on or off by looking for its index as
    /// text in the broadcast string.
    /// </summary>
    private List<Transform> _maskList = new List<Transform>();
    public override void InitWindowOnAwake()
    {
        // The type is assigned before the base call runs, so base initialization already sees a
        // Normal window.
        windowData.windowType = UIWindowType.Normal;
        base.InitWindowOnAwake();
    }

    void Start()
    {
        // This only sends a network request, so it does not depend on the child lookups that
        // follow.
        Refresh();

        ModeSelect = transform.FindChild("ModeSelect");
        FightModeSelect = this.transform;
        lockPve = transform.FindChild("ModeList/Grid/Pve/PveGobj");
        if (lockPve != null)
        {
            UIEventListener.Get(lockPve.gameObject).onClick = InvokePve;
        }
        lockTeam = transform.FindChild("ModeList/Grid/TeamFight/TeamFightGobj");
        if (lockTeam != null)
        {
            UIEventListener.Get(lockTeam.gameObject).onClick = InvokeTeamFight;
        }

        guideFrameEffect = transform.FindChild("OtherBg/frame");
        guideMaskPartEffect = transform.FindChild("OtherBg/part");
        GetRewardBtn = transform.FindChild("FightBtnObject/GetRewardBtn");
        FirstRechargeBtn = transform.FindChild("FightBtnObject/FirstRechargeBtn");
        AuctionBtn = transform.FindChild("FightBtnObject/AuctionBtn");
        MoreGameBtn = transform.FindChild("FightBtnObject/MoreGameBtn");
        GetCashBtn = transform.FindChild("FightBtnObject/GetCashBtn");
        // Unlike the mode entries, these buttons are used without a null check, so each must exist
        // under FightBtnObject.
        GetCashBtn.gameObject.SetActive(GameStaticData.GetCashBtn == 1);
        InviteBtn = transform.FindChild("FightBtnObject/InviteBtn");
        InviteBtn.gameObject.SetActive(GameProData.Inst().player.me.ISopenShare == 1);
        // Hiding by zero scale rather than deactivating means the SetActive calls in
        // ShowFirstRechargeBtn cannot make the button visible while ShowFirstBtn is 0.
        FirstRechargeBtn.transform.localScale = GameStaticData.ShowFirstBtn == 0 ? Vector3.zero : Vector3.one;
        AuctionBtn.gameObject.SetActive(GameStaticData.OpenAuction != 0);
        MoreGameBtn.gameObject.SetActive(GameStaticData.OpenMoreGame != 0);
        // Any state other than 1 activates the button; 1 deactivates it.
        ShowFirstRechargeBtn(GameStaticData.FirstRechargeState != 1);

        // Both labels are cached for FixedUpdate, which writes the countdown into RewardTimeLbl
        // every step.
        RewardTimeLbl = GetRewardBtn.FindChild("Label").GetComponent<UILabel>();
        GetCashTimeLbl = GetCashBtn.FindChild("Label").GetComponent<UILabel>();

        unlockPvp = transform.FindChild("ModeList/Grid/Pvp/PvpGobj");
        if (unlockPvp != null)
        {
            UIEventListener.Get(unlockPvp.gameObject).onClick = Invoke_Pvp;
        }
        GuildMode = transform.FindChild("ModeList/Grid/Guild/GuildObj");
        if (GuildMode != null)
        {
            UIEventListener.Get(GuildMode.gameObject).onClick = Invoke_Guild;
        }
        GvGMode = transform.FindChild("ModeList/Grid/Gvg/gvgtexture");
        if (GvGMode != null)
        {
            UIEventListener.Get(GvGMode.gameObject).onClick = Invoke_GvG;
        }

        // The guide effect is a child of the Guild entry, so it is found only if GuildObj exists.
        pvpGuideEffect = transform.FindChild("ModeList/Grid/Guild/GuildObj/ModelSelectGuideInfo_x");
        if (pvpGuideEffect != null)
        {
            JudgeEffectShow();
        }

        // Qualifying, TeamFight and Gvg are hidden, but the Qualifying click handler is still
        // wired below.
        transform.FindChild("ModeList/Grid/Qualifying").gameObject.SetActive(false);  //演示模式
        transform.FindChild("ModeList/Grid/TeamFight").gameObject.SetActive(false);     //战队赛
        transform.FindChild("ModeList/Grid/Gvg").gameObject.SetActive(false);
        Transform tf = transform.FindChild("ModeList/Grid/Pvp").transform;
        // Pvp takes the vertical position of the hidden Gvg entry and keeps its own x and z.
        tf.localPosition = new Vector3(tf.transform.localPosition.x, transform.FindChild("ModeList/Grid/Gvg").transform.localPosition.y, tf.transform.localPosition.z);
        unlockQualifying = transform.FindChild("ModeList/Grid/Qualifying/QualifyingGobj");
        if (unlockQualifying != null)
        {
            UIEventListener.Get(unlockQualifying.gameObject).onClick = InvokeQualifying;
        }

		// Guide listeners are added only if a guide is running at this moment, not later.
		if( GuideManager.Inst.IsGuideRuning() ) {
			Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_MAIN_MENU_MASK_CHANGE.ToString(),
			                                                    OnGuideMaskChange);
			Broadcast.BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_MAIN_MENU_EFFECT.ToString(),
            	                                        JudgeEffectShow);
            ReceiveNotify.Add(8124,ShowGuideFrame);
		}
		Broadcast.BroadcastMsg.Instance.AddListener<bool>( HUD_ACTIVITY.FIRST_RECHARGE.ToString(), ShowFirstRechargeBtn);
        // InvokeRepeating looks the method up by its string name, so renaming Refresh stops the
        // timer without an error.
        InvokeRepeating("Refresh", 10f, 30);
        ShowGetGunReward();
        Broadcast.BroadcastMsg.Instance.AddListener(PlayerMsg.GetRewardGunSuc.ToString(), HideGetRewardBtn);
        Broadcast.BroadcastMsg.Instance.AddListener<byte[]>( HUD_ACTIVITY.FIRST_RECHARGE_REFRESH.ToString(), ShowFirstRechargeBtnRefresh);
        // Applies any payload already cached on the proxy; the handler returns at once if it is
        // null.
        ShowFirstRechargeBtnRefresh(ProxyPlayer.Instance.ReceDoubleData);
        WxBtnShow();
        // Repositions the grid after all visibility changes so the layout uses the final set of
        // active entries.
        ModeGrid.Reposition();
    }  

    public void ShowGetGunReward()
    {
        if (ProxyPlayer.Instance.GunReward!=null)
        {
            if (ProxyPlayer.Instance.GunReward.hasRecord == 1)
            {
                GetRewardBtn.gameObject.SetActive(false);

            }
            else
            {
                GetRewardBtn.gameObject.SetActive(false);
            }
        }
        else
        {
			GetRewardBtn.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// A true argument shows the button and false hides it.
    /// </summary>
    public void ShowFirstRechargeBtn(bool hasRecord)
    {
        if (hasRecord)
        {
            FirstRechargeBtn.gameObject.SetActive(true);
        }
        else
        {
            FirstRechargeBtn.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The weapon-package check runs first, so a failed check neither opens the window nor plays a
    /// clip.
    /// </summary>
    private void Invoke_Pvp(GameObject go)
    {
        if (!VerifyWponPackge())
        {
            return;
        }
        UIManager.GetInstance().ShowWindow(HudType.winCreateRoomRaid);
        if (PVEClip != null)
        {
            AudioSource.PlayClipAtPoint(PVEClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
        }
    }
    private void Invoke_Guild(GameObject go)
    {
        if (!VerifyWponPackge())
        {
            return;
        }
        if (GuildClip != null)
        {
            AudioSource.PlayClipAtPoint(GuildClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
        }
        UIManager.GetInstance().ShowWindow(HudType.WinSingleMission);
       
    }
    /// <summary>
    /// A GuildId of 0 is treated as having no guild, which offers a dialog leading to the guild
    /// window. The clip plays before the level check, so it also plays when the level is too low.
    /// </summary>
    private void Invoke_GvG(GameObject go)
    {
        if (ProxyGuild.Instance.MyGuildData.GuildId != 0)
        {
            if (TeamClip != null)
            {
                AudioSource.PlayClipAtPoint(TeamClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
            }
            int openLevel = GameProData.Inst().GvGOpenLevel;
            int playerLevel = GameProData.Inst().player.me.level;
            if (playerLevel >= openLevel)
            {
                UIManager.GetInstance().ShowWindow(HudType.WinGVG);
            }
            else
            {
                // For example, with an open level of 20 and a player level of 15, the tip is shown
                // with 20 filled in.
                InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText("WINGVG_TIPS_9"), openLevel));
            }
        }
        else
        {
            string des = LanguageManager.GetText(LanguageKey.WINGUILD_GOTO_WINGUILD);
            TipExpand.AddTipMsg(this, TipType.DialogBox, new[] { des }, GotoGuildCallback);
        }
    }

    public void Invoke_FirstRechargeBtn()
    {
        // The broadcast goes out with false before the first-recharge window is shown.
        Broadcast.BroadcastMsg.Instance.Broadcast(ReceiveMsg.RECEIVE_GET_NEW_VIDEO.ToString(),false);
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinFirstRecharge);
    }

    private void GotoGuildCallback(object param)
    {
        UIManager.GetInstance().ShowWindow(HudType.WinGuild);
    }

    /// <summary>
    /// With fast join on, a room window opens. Otherwise a channel-refresh request object is built
    /// only for its side effect and not kept.
    /// </summary>
    void InvokePve(GameObject go)
    {
        if (!VerifyWponPackge())
        {
            return;
        }
        if (PVPClip != null)
        {
            AudioSource.PlayClipAtPoint(PVPClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
        }
        if (GameProData.Inst().isFastJoinSetting)
        {
            UIManager.GetInstance().ShowWindow(HudType.winCreateRoom_v1);
        }
        else
        {
            new NetSendRefreshChannel();
        }
        

    }
    void InvokeQualifying(GameObject go)
    {
        if (!VerifyWponPackge())
        {
            return;
        }
        UIManager.GetInstance().ShowWindow(HudType.WinQulifyingRoot);
        if (QualifyingClip != null)
        {
            AudioSource.PlayClipAtPoint(QualifyingClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
        }
    }

    void InvokeTeamFight(GameObject go)
    {
        if (!VerifyWponPackge())
        {
            return;
        }
        if (TeamClip != null)
        {
            AudioSource.PlayClipAtPoint(TeamClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
        }
        // The start type is set before the window opens, so the window is shown with RT already in
        // place.
        GameProData.Inst().DataManagerES.winStartType = EESMatchType.RT;
        UIManager.GetInstance().ShowWindow(HudType.WinESports);
    }

   

	/// <summary>
	/// 判断是否需要显示引导特效
	/// </summary>
	private void JudgeEffectShow ()
	{
		// This also runs from a broadcast, so it must cope with a missing effect transform.
		if (pvpGuideEffect == null) {
			return;
		}
		
		//当武器引导正在使用时，特效全部关闭
		if( GuideManager.Inst.IsGuideRuning() ) {
			pvpGuideEffect.gameObject.SetActive(false);
            if (guideMaskPartEffect != null)
            {
                guideMaskPartEffect.gameObject.SetActive(true);
            }
			
			return;
		} else {
            // The effect is shown only when the level check passes; if it fails, the effect keeps
            // its current state.
            if (GameProData.Inst().IsShowShowEffectByLevel())
            {
                pvpGuideEffect.gameObject.SetActive(true);
			}
            if (guideMaskPartEffect != null)
            {
                guideMaskPartEffect.gameObject.SetActive(false);
            }
            if (guideFrameEffect != null)
            {
                guideFrameEffect.gameObject.SetActive(false);
            } 
		}
	}

	/// <summary>
	/// 如果引导完成，去掉遮罩框，显示特效
	/// </summary>
	private void ShowGuideFrame ()
	{
		//引导完成，需要显示特效
		if( pvpGuideEffect != null ) {
			// Bound to notification 8124 while a guide runs. This skips the level check that
			// JudgeEffectShow applies.
			pvpGuideEffect.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// 遮罩改变事件
	/// </summary>
	private void OnGuideMaskChange (string value)
	{
		// For example, the value "02" with three masks activates masks 0 and 2 and hides mask 1.
		// The match is a substring test, so "10" also activates masks 1 and 0.
		Transform mask = null;
		bool isOpen = false;
		
		for (int i = 0; i < _maskList.Count; i++) {
			mask = _maskList[i];
			
			if( mask == null ) {
				continue;
			}
			
			if( value.IndexOf( i.ToString() ) != -1 ) {
				isOpen = true;
			} else {
				isOpen = false;
			}
			
			mask.gameObject.SetActive(isOpen);
		}
	}

    void FixedUpdate()
    {

        if (ESportTimeLab != null)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the shared timer drops
            // by one physics step per call.
            float detlf = Time.deltaTime;
            GameRunningData.Instance.ESportlefttime -= detlf;
            ESportTimeLab.text = GameRunningData.Instance.ESportlefttime <= 0 ? string.Empty : UITools.ParseDataToTimes(GameRunningData.Instance.ESportlefttime, false);
            // The flag is cleared here, so each expiry sends one request; until the flag is set
            // again, the timer keeps going negative and the label stays empty.
            if (GameRunningData.Instance.ESportlefttime <= 0 && GameRunningData.Instance.needGetESNextTime)
            {
                GameRunningData.Instance.needGetESNextTime = false;
                Refresh();
            }

        }
		if (ProxyPlayer.Instance != null && ProxyPlayer.Instance.GunReward != null) {

			// For example, with LeftTime 600, GetTime 100 and realtimeSinceStartup 250, the result
			// is 450 s. Real time is used, so time scale has no effect.
			_leftTime = Mathf.RoundToInt (ProxyPlayer.Instance.GunReward.LeftTime -(Time.realtimeSinceStartup - ProxyPlayer.Instance.GunReward.GetTime));
			if (_leftTime <= 0) {
				// When the reward is already recorded, the label keeps whatever it last showed.
				if(ProxyPlayer.Instance.GunReward.hasRecord == 0){
					RewardTimeLbl.text = LanguageManager.GetText (LanguageKey.MAIN_LEFT_tip4);
				}
            } else {
				RewardTimeLbl.text = UITools.ParseDataToTimes (_leftTime,false);
			}

		}

    }

    void Refresh()
    {
        new NetSendESNextMatchTime();
    }
	
	void OnDestroy()
	{
		// The guide listeners are released only if a guide is still running when the window is
		// destroyed.
		if( GuideManager.Inst.IsGuideRuning() ) {
            Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_MAIN_MENU_MASK_CHANGE.ToString(),
																					OnGuideMaskChange);
            Broadcast.BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_MAIN_MENU_EFFECT.ToString(),
																					JudgeEffectShow);
            ReceiveNotify.Release(8124,ShowGuideFrame);
		}
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(HUD_ACTIVITY.FIRST_RECHARGE.ToString(), ShowFirstRechargeBtn);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(PlayerMsg.GetRewardGunSuc.ToString(), HideGetRewardBtn);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<byte[]>(HUD_ACTIVITY.FIRST_RECHARGE_REFRESH.ToString(), ShowFirstRechargeBtnRefresh);
	}

    private bool VerifyWponPackge()
    {
        return GameProData.Inst().VerifyWponPackge();
    }

    private void HideGetRewardBtn()
    {
		GetRewardBtn.gameObject.SetActive(false);
    }
	
    /// <summary>
    /// 获取请求解析
    /// </summary>
    /// <param name="data"></param>
	private void ShowFirstRechargeBtnRefresh(byte[] data)
	{
		if (data == null)
		{
			return;
		}
		// The payload is UTF-8 JSON with an optional "data" array of recharge objects and an
		// optional "double" array of ids.
		string jsonStr = Encoding.UTF8.GetString(data);  
		Hashtable ht = MiniJsonExtensions.hashtableFromJson(jsonStr);
        this._isShowRechargeBtn = true;
        RechargeByPhp _ryo = null;
        if (ht.ContainsKey("data"))
        {
            ArrayList arrDataAll = (ArrayList)ht["data"];
            foreach (object obj in arrDataAll)
            {
                // Each object becomes a new RechargeByPhp. Unknown keys are ignored, and fields
                // with missing keys keep their defaults.
                Hashtable _data = (Hashtable)obj;
                _ryo = new RechargeByPhp();
                var enumerator = _data.GetEnumerator();
				while (enumerator.MoveNext())
		        {
					switch (enumerator.Key.ToString())
					{
						case "payid":
							_ryo.payid = enumerator.Value.ToString();
							break;
						case "money":
							_ryo.money = enumerator.Value.ToString();
							break;
						case "diamond":
							_ryo.diamond = enumerator.Value.ToString();
							break;
						case "double":
							_ryo.doubleCount = enumerator.Value.ToString();
							break;
						case "mail":
							_ryo.mail = enumerator.Value.ToString();
							break;
						case "original":
							_ryo.original = enumerator.Value.ToString();
							break;
						case "discount":
							_ryo.discount = enumerator.Value.ToString();
							break;
					}
				}
				// Entries are keyed by payid, so a later entry with the same payid replaces the
				// earlier one in the static list.
				if (GameStaticData.RechargeByPhpList.ContainsKey(_ryo.payid))
                {
                    GameStaticData.RechargeByPhpList[_ryo.payid] = _ryo;
                }
                else
                {
                    GameStaticData.RechargeByPhpList.Add(_ryo.payid, _ryo);
                }
            }
        }
        if (ht.ContainsKey("double"))
        {
            ArrayList arrDataAll = (ArrayList)ht["double"];
            int double_id = -1;
            for (int i = 0; i < arrDataAll.Count; i++)
            {
                // Entries that are not numbers are skipped; for example, ["3","x","7"] marks ids 3
                // and 7.
                if (Int32.TryParse(arrDataAll[i].ToString(), out double_id))
                    ProxyPlayer.Instance.SetExchangeDouble(double_id);
            }
        }
        // This is sent after every non-null payload, even one with neither key.
        Broadcast.BroadcastMsg.Instance.Broadcast(ExchangediamondPanel.CheckDoubleItem);	
	}


    /// <summary>
    ///送钻石，获取android获取视频广告回调
    /// </summary>
    public void Invoke_OpenWx()
    {
		// If the count in slot 3 is below the first limit value, an ad is requested; for example,
		// a limit of 5 with 2 used requests one, while 5 used shows the dialog. Both branches
		// start the button cooldown.
		if (GameProData.Inst().player.me.adData[3] < GameStaticData.getAdverstiseData(3)[0])
        {
			PhonePlatformEvent.PlatformSendAdType(100,GameProData.Inst().player.me.AdVideoByFreeDiamonType,0,0);
			WxBtn.GetComponent<AdvertiseBtn>().ShowCd(true);
			
		} else {
			TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new [] { string.Format(LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_7)), string.Empty, "前往充值" }, GoToWinRecharge);
			WxBtn.GetComponent<AdvertiseBtn>().ShowCd(true);
		}
    }

    private void GoToWinRecharge(object param)
    {
        if (ProxyPlayer.Instance.ShowRechargeAble())
        {
            UITools.ShowRecharge();
        }
    }
	
	private void WxBtnShow()
	{
		// The button shows for any nonzero OpenWeixin value.
		WxBtn.SetActive(GameStaticData.OpenWeixin != 0);
	}

    /// <summary>
    /// 打开拍卖会按钮回调
    /// </summary>
    public void Invoke_AuctionBtn()
    {
        // The config value follows the "wx:" prefix; Start shows this button only when OpenAuction
        // is nonzero.
        PhonePlatformEvent.PlatformOpenWXLaunchMini("wx:" + GameStaticData.OpenAuction);
    }

    /// <summary>
    /// 打开更多游戏按钮回调
    /// </summary>
    public void Invoke_MoreGameBtn()
    {
        PhonePlatformEvent.PlatformOpenWXLaunchMini("wx:" + GameStaticData.OpenMoreGame);
    }

    /// <summary>
    /// 领现金按钮回调
    /// </summary>
    public void Invoke_GetCashBtn()
    {
        // Uses the same limit test on slot 5 as Invoke_OpenWx, but starts no cooldown.
        if (GameProData.Inst().player.me.adData[5] < GameStaticData.getAdverstiseData(5)[0])
        {
            PhonePlatformEvent.PlatformSendAdType(105, 0, 0, 0);
        } else
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new []{string.Format(LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_7))});
        }
    }
    /// <summary>
    /// 点击邀请入口回调
    /// </summary>
    public void Invoke_InviteBtn()
    {
        // Returns early if the friend window is already the current normal window, so it is not
        // opened again.
        if (CSUI.Core.UIManager.GetInstance().curShownNormalWindow != null && CSUI.Core.UIManager.GetInstance().curShownNormalWindow.GetID == HudType.winFriend)
            return;
        // The flag is set before the window is shown, so the friend window is opened with the
        // quick-invite flag already on.
        GameStaticData.QuickOpenInvitePanel = true;
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winFriend); 
    }
    private static Dictionary<string, int> wv;
    private static bool value = false;
}
