/*
 * Runs a pop-up settings window with tabs for audio and social options, aiming controls,
 * quick-battle modes, code redemption and crosshair personalization. Start picks the opening tab
 * by whether a fight is running. Each Init method then loads stored values from
 * SystemSetStaticData, PlayerPrefs or GameOption into its widgets and attaches handlers that write
 * edits straight back. isFightState, set before InitOperation, decides whether the exit and
 * custom-layout buttons work. Redemption is a round trip: submit sends the code, and
 * OnCodeCallback, registered only while enabled, shows the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using AppStart;
using Combat.Data;
using CSUI.Core;
using Broadcast;

public class winSetting : UIBaseWindow
{
	[SerializeField]
	UIToggle[] Menu;
	[SerializeField]
	UISlider mMusicSlider;
	[SerializeField]
	UISlider mSoundSlider;
	[SerializeField]
	UIToggle firendsToggle;
	[SerializeField]
	UIToggle roomToggle;
	[SerializeField]
	UIToggle VoiceToggle;
	[SerializeField]
	UIToggle VideoToggle;
	[SerializeField]
	GameObject ChangeServerBtn;
	[SerializeField]
	GameObject LogoutBtn;
	[SerializeField]
	GameObject ResetDefaultBasicSetBtn;
	[SerializeField]
	GameObject QualityPanel;
	[SerializeField]
	UIPopupList_ND mQualityPopupList;
 	[SerializeField]
    GameObject LanguageGruop;
 	[SerializeField]
    GameObject LanguageBtn;
   [SerializeField]
    UILabel LanguageTxt; 
	[SerializeField]
	UISlider XmSensitiveSlider;
	[SerializeField]
	UISlider YmSensitiveSlider;
	[SerializeField]
	UISlider JuJiSlider;
	[SerializeField]
	UIToggle[] Toggles;
	[SerializeField]
	GameObject CustomBtn;
	[SerializeField]
	UIToggle SightToggle;
	[SerializeField]
	UIToggle ShootToggle;
	[SerializeField]
	UIToggle JujiToggle;
	[SerializeField]
	GameObject ExitGameBtn;
	[SerializeField]
	GameObject ResetDefaultOperationBtn;
	List<UIToggle> GroupToggle = new List<UIToggle>();
	[SerializeField]
	UIGrid GroupObjs;
	[SerializeField]
	GameObject CheckPrefabs;
	[SerializeField]
	GameObject ResetDefaultQuickBattleBtn;
	[SerializeField]
	UIInput CodeInput;
	[SerializeField]
	GameObject CodeSubmitBtn;
	[SerializeField]
	UISprite SightIcon;
	[SerializeField]
	GameObject SightColorGroup;
	[SerializeField]
	GameObject SightColorPrefabs;
	[SerializeField]
	GameObject SightStyleGroup;
	[SerializeField]
	GameObject SightStylePrefabs;
	[SerializeField]
	GameObject ConfirmBtn;
	[SerializeField]
	GameObject S_DefaultBtn;
	UIToggle[] SightColor;
	UIToggle[] SightStyle;
	private bool isFightState = false;
	private bool exitFlag = false;
	public winSetting()
    {
		
    }

	public override void InitWindowOnAwake()
    {
        // Window identity and pop-up behaviour are set before base.InitWindowOnAwake runs, then
        // core data is initialised.
        windowID = HudType.WinSetting;
        windowData.windowType = UIWindowType.PopUp;
        windowData.showMode = UIWindowShowMode.DoNothing;
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

	void Start()
	{
		// A running fight means both the fight UI manager and a pvp session exist; this flag must
		// be set before InitOperation, which reads it to wire or hide the exit button.
		if(WinFightUIManager.Inst != null && PhotonTool.pvp != null)
		{
			isFightState = true;
			Menu[1].value = true;
		}
		else
		{
			Menu[0].value = true;
		}
		// The fourth tab is only visible when the exchange button is enabled globally.
		if(GameStaticData.isShowExchangeButton)
		{
			Menu[3].gameObject.SetActive(true);
		}
		else
		{
			Menu[3].gameObject.SetActive(false);
		}
		// exitFlag guards OnExitGameClick against repeat exits and is only cleared here, so it
		// allows one exit per window instance.
		exitFlag = false;
		InitBasicSet();
		InitOperation();
		InitQuickBattle();
		InitPersonalization();
		UIEventListener.Get(CodeSubmitBtn).onClick = OnCodeSubmitClick;
		UIEventListener.Get(ConfirmBtn).onClick = OnPerConfirmClick;
		PlayerPrefs.SetInt(GuideManager.Inst.guidePartManager.GuidePartKey[3], 2);
        LanguageGruop.SetActive(false);
    }

	void OnEnable()
	{
		if(HudManager.Instance.GetHud(HudType.winFightUIManage) != null)
			this.transform.localPosition = Vector3.zero;
		// Added on enable and released on disable, so redemption replies only reach an active
		// window and the handler is not registered twice.
		BroadcastMsg.Instance.AddListener<MsgBase>("7452", OnCodeCallback);
	}

	void OnDisable()
	{
		BroadcastMsg.Instance.ReleaseListener<MsgBase>("7452", OnCodeCallback);
	}

	void OnDestroy()
	{
		// Built from the current shoot flag (as 1 or 0) and the Juji, X and Y values when the
		// window goes away, so slider moves are reported once per window rather than per change.
		new NetSendPlayerSetting(SystemSetStaticData.PlayerSetIsShoot ? 1:0,SystemSetStaticData.JUJIcontrol,SystemSetStaticData.PlayerSetXcontrol,SystemSetStaticData.PlayerSetYcontrol);
	}

	public void OnValueChange(UIToggle t, GameObject obj)
	{
		if(t.value)
		{
			obj.SetActive(true);
		}
		else
		{
			obj.SetActive(false);
		}
	}

	#region BasicSet
	void InitBasicSet()
	{
		// Stored values are loaded before the handlers are attached, so loading them does not run
		// the handlers.
		mMusicSlider.value = SystemSetStaticData.PlayerSetMusic;
		mSoundSlider.value = SystemSetStaticData.PlayerSetSound;
		EventDelegate.Add(mMusicSlider.onChange, ()=>
                          		{
									GameStaticData.SetMusic(mMusicSlider.value);
									SystemSetStaticData.PlayerSetMusic = mMusicSlider.value;
								}
		                  );
		EventDelegate.Add(mSoundSlider.onChange, ()=>
		                  		{										
									GameStaticData.SetSound(mSoundSlider.value);
									SystemSetStaticData.PlayerSetSound = mSoundSlider.value;
								}
		                  );
		firendsToggle.value = GameProData.Inst().player.me.isAddFriend;
		roomToggle.value = GameProData.Inst().player.me.isReceiveInvite;
		// Voice defaults to on: an absent pref reads as 1.
		VoiceToggle.value = PlayerPrefs.GetInt(SystemSetStaticData.VoicePrefs, 1) == 1 ? true : false;
		EventDelegate.Add(firendsToggle.onChange, OnFriendChange);
		EventDelegate.Add(roomToggle.onChange, OnRoomChange);
		EventDelegate.Add(VoiceToggle.onChange, OnVoiceChange);
		if(VideoToggle != null) VideoToggle.gameObject.SetActive(false);
		if(QualityPanel != null)
		{
			// Graphics quality cannot be changed during a fight, using the same fight test as
			// Start.
			if(WinFightUIManager.Inst != null && PhotonTool.pvp != null)
			{
				QualityPanel.SetActive(false);
			}
			else
			{
				QualityPanel.SetActive(true);
			}
		}
		
		// Unlike the other widgets, this handler is attached before the stored value is applied
		// below.
		EventDelegate.Add(mQualityPopupList.onChange,OnChangePopupList);
		mQualityPopupList.items.Clear();
		mQualityPopupList.items.Add(LanguageManager.GetText("WINSETTING_TIP_HIGH"));
		mQualityPopupList.items.Add(LanguageManager.GetText("WINSETTING_TIP_LOW"));
		// Quality pref 1 means high and 2 low; an absent pref reads as 1, and any value other than
		// 1 shows low.
		bool isHigh = PlayerPrefs.GetInt(SystemSetStaticData.QualityPrefs, 1) == 1 ? true : false;
		if (isHigh)
		{
			mQualityPopupList.value = LanguageManager.GetText("WINSETTING_TIP_HIGH");
		}
		else
		{
			mQualityPopupList.value = LanguageManager.GetText("WINSETTING_TIP_LOW");
		}
		UIEventListener.Get(ChangeServerBtn).onClick = OnChangeServerClick;
		UIEventListener.Get(LogoutBtn).onClick = OnLogoutClick;
		UIEventListener.Get(ResetDefaultBasicSetBtn).onClick = OnResetDefaultBasicSet;
		UIEventListener.Get(LanguageBtn).onClick = OnLanguageBtnClick;
		
	}

	void OnChangePopupList()
	{
		// Matches by localized text, so the pref is only written when the chosen item contains one
		// of the two labels; the model effect refresh runs either way.
		if(UIPopupList.current.value.Contains(LanguageManager.GetText("WINSETTING_TIP_HIGH")))
		{
			PlayerPrefs.SetInt(SystemSetStaticData.QualityPrefs, 1);
		}
		else if(UIPopupList.current.value.Contains(LanguageManager.GetText("WINSETTING_TIP_LOW")))
		{
			PlayerPrefs.SetInt(SystemSetStaticData.QualityPrefs, 2);
		}
		UIModelManager.Instance.UpdateModelEffect();
	}

	static Callback<object> va;
	void OnLanguageBtnClick(GameObject go)
	{
		UIManager.GetInstance().ShowWindow(HudType.winLanguage, null);
    }

	void OnResetDefaultBasicSet(GameObject go)
	{
		// Defaults go through the widgets, so when a value actually changes the attached handlers
		// apply and store it as if the user had set it.
		mMusicSlider.value = 0.8f;
		mSoundSlider.value = 0.8f;
		firendsToggle.value = true;
		roomToggle.value = true;
		VoiceToggle.value = true;
		GameStaticData.DefaultSet();
	}

	void OnChangeServerClick(GameObject go)
	{
		// Runs only when the dialog is confirmed: login is marked lost, the reconnection callback
		// is invoked, and in the Person, That or Thuav modes the current match is exited and its
		// state set to End.
		TipExpand.AddTipMsg(TipType.DialogBox, new object[]{LanguageManager.GetText("WINSETTING_TIP_SWITCHSERVICE")}, (obj)=>{
			PhonePlatformEvent.LoginSuccess = false;
			PhotonTool.clinet.TcpReceive.ReconnectionCallback(null);
			if (PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav")
			{
				new NetSendESExitMatch(GameProData.Inst().DataManagerES.curMatchId);
				GameProData.Inst().DataManagerES.State = EESState.End;
			}
		});
	}

	void OnLogoutClick(GameObject go)
	{
		PhonePlatformEvent.PlatformExitGame();
	}

	void OnFriendChange()
	{
		GameProData.Inst().player.me.isAddFriend = firendsToggle.value;
		// Both flags are sent together each time, so each message carries the other flag's current
		// value too.
		new NetSendFriendSetting(GameProData.Inst().player.me.isAddFriend ? 1:0, 1, GameProData.Inst().player.me.isReceiveInvite ? 1:0);
	}

	void OnRoomChange()
	{
		GameProData.Inst().player.me.isReceiveInvite = roomToggle.value;
		new NetSendFriendSetting(GameProData.Inst().player.me.isAddFriend ? 1:0, 1, GameProData.Inst().player.me.isReceiveInvite ? 1:0);
	}

	void OnVoiceChange()
	{
		// Stored as 1 or 0 to match the read in InitBasicSet; both tactic managers are flagged as
		// changed.
		PlayerPrefs.SetInt(SystemSetStaticData.VoicePrefs, VoiceToggle.value ? 1 : 0);
		FightTacticManager.isChangeTacticValue = true;
		FightChatObjectManager.isChangeTacticValue = true;
	}

	void OnVideoChange()
	{
		PhonePlatformEvent.SwitchVideo = VideoToggle.value;
		SDKInteraction.ClickIosReplay(VideoToggle.value);
	}
	#endregion

	#region Operation
	void InitOperation()
	{
		//1灵敏度
		XmSensitiveSlider.value = SystemSetStaticData.PlayerSetXcontrol;
		YmSensitiveSlider.value = SystemSetStaticData.PlayerSetYcontrol;
		JuJiSlider.value = SystemSetStaticData.JUJIcontrol;
		// X and Y changes apply the sensitivity, store it and refresh recoil sensitivity.
		EventDelegate.Add(XmSensitiveSlider.onChange, ()=>
		                  		{										
									GameStaticData.SetXSensitive(XmSensitiveSlider.value);
									SystemSetStaticData.PlayerSetXcontrol = XmSensitiveSlider.value;
									Recoil.SetSensitivity();
								}
		                  );
		EventDelegate.Add(YmSensitiveSlider.onChange, ()=>
		                  		{										
									GameStaticData.SetYSensitive(YmSensitiveSlider.value);
									SystemSetStaticData.PlayerSetYcontrol = YmSensitiveSlider.value;
									Recoil.SetSensitivity();
								}
		                  );
		EventDelegate.Add(JuJiSlider.onChange, ()=>
							{
									// Juji is clamped to 0.1..1 before storing, e.g. a slider at
									// 0.05 stores 0.1 while the slider itself keeps 0.05.
									SystemSetStaticData.JUJIcontrol = SetJujiValue(JuJiSlider.value);
									  Recoil.SetSensitivity();
							});
		SightToggle.value = SystemSetStaticData.PlayerSetIsSight;
		ShootToggle.value = SystemSetStaticData.PlayerSetIsShoot;
		JujiToggle.value = SystemSetStaticData.PlayerSetJujiShoot;
		// Selected shoot-button layout; an absent pref reads as 1.
		int key = PlayerPrefs.GetInt(SystemSetStaticData.ShootButtonType.ToString(), 1);
		//Select
		for (int i=0;i<Toggles.Length;i++ )
		{
			UIToggle item = Toggles[i];
			if (item != null)
			{
				EventDelegate.Execute(item.onChange);
				// Toggle names must be Option followed by an integer, or int.Parse throws; the
				// number minus 1 is compared with the stored key, so key 1 selects Option2.
				int eachKey = int.Parse(item.name.Replace("Option", string.Empty)) - 1;
				if (eachKey == key)
				{
					item.value = true;
				}
				else
				{
					item.value = false;
				}
			}
		}
		EventDelegate.Add(SightToggle.onChange, OnSightChange);
		EventDelegate.Add(ShootToggle.onChange, OnShootChange);
		EventDelegate.Add(JujiToggle.onChange, OnJujiShootChange);		
		UIEventListener.Get(CustomBtn).onClick = OnCustomClick;
		// Exit is only offered during a fight; outside one the button is hidden.
		if(isFightState)
		{
			UIEventListener.Get(ExitGameBtn).onClick = OnExitGameClick;
		}
		else
		{
			ExitGameBtn.SetActive(false);
		}
		UIEventListener.Get(ResetDefaultOperationBtn).onClick = OnResetDefaultOperation;
	}

	void OnResetDefaultOperation(GameObject go)
	{
		// Defaults go through the widgets, so the attached handlers store them as if the user had
		// set them.
		XmSensitiveSlider.value = 0.35f;
		YmSensitiveSlider.value = 0.35f;
		JuJiSlider.value = 0.45f;
		Toggles[1].value = true;
		VoiceToggle.value = true;
		SightToggle.value = true;
		ShootToggle.value = false;
		JujiToggle.value = true;

	}

	void OnCustomClick(GameObject go)
	{
		//新手引导
		if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
		{
			return;
		}
		// In a fight this window is hidden before the custom layout UI is built; otherwise only a
		// tip is queued.
		if(isFightState)
		{
			UIManager.GetInstance ().HideWindow (HudType.WinSetting, null);
			winHotCustomUI hotCustomUI = new winHotCustomUI();
			hotCustomUI.Init();
		}
		else
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText("WINSETTING_TIP_CUSTOMINCOMBAT"));
		}

	}

	/// <summary>
	/// 玩家游戏内选择退出，退到到主进程
	/// </summary>
	/// <param name="go">Go.</param>
	void OnExitGameClick(GameObject go)
	{
		Debug.Log("OnExitGameClick=" + GameProData.Inst().FightMatchMode);
		// GvG leaves at once and skips SendExitGameResult.
		if(GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
		{
				LeaveRoom();
				new NetSendGVGLeaveTeam();
				return;
		}
		else if(PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav")
		{
			
			// These three modes ask first; leaving, exiting the match and reporting the result
			// happen only on confirm, and the method returns without reporting.
			TipExpand.AddTipMsg(TipType.DialogBox, new object[]{LanguageManager.GetText("WINSETTING_TIP_EXITGAME")}, (obj)=>{
				LeaveRoom();
				new NetSendESExitMatch(GameProData.Inst().DataManagerES.curMatchId);
				GameProData.Inst().DataManagerES.State = EESState.End;
				SendExitGameResult();
			});
			return;
		}
		else if(PhotonTool.lastRoomData.gameMode == "Mpe")
		{
										
				// Mpe leaves the room and raid team, then falls through to report the result.
				LeaveRoom();
				new NetSendRaidLeaveTeam(WinRaidTeam.mRaidLevelId);

		}
		else
		{
			// Other modes exit only once per window; a repeat click returns before leaving again.
			if(exitFlag)
				return;
			exitFlag = true;
			LeaveRoom();
		}
		SendExitGameResult();
	}

	private void SendExitGameResult()
	{
		// No result is sent without room data or for room id 9999; mode 401 uses a different
		// sender from every other mode.
		if (PhotonTool.lastRoomData != null && PhotonTool.lastRoomData.roomID != 9999) {
			Debug.Log("exitGame////" + PhotonTool.lastRoomData.modeID + ",PhotonTool.lastRoomData+" + PhotonTool.lastRoomData.roomID);
			if (PhotonTool.lastRoomData.modeID != 401) {
				GTool.SendGameResultdrdz (PhotonTool.lastRoomData.modeID, PhotonTool.lastRoomData.roomID, false);
			} else {
				GTool.SendGameResultDot (PhotonTool.lastRoomData.modeID, PhotonTool.lastRoomData.roomID, false);
			}
		}
	}

	float SetJujiValue(float value)
	{
		float result = 0;
		result = Mathf.Clamp(value, 0.1f, 1f);					
		return result;
	}
	
	public void Select(GameObject tog)
	{
		// Key comes from the name as in InitOperation: Option1 gives 0 (free movement), Option2
		// gives 1 (fixed); any other key only broadcasts 102.
		int key = int.Parse(tog.name.Replace("Option", string.Empty)) - 1;
		EventNotify.Broadcastmsg(102);
		switch (key)
		{
			case 0:
				GameOption.Inst.SetMoveMode(MoveMode.Free);
				GameOption.Inst.moveMode = MoveMode.Free;
				break;
			case 1:
				GameOption.Inst.SetMoveMode(MoveMode.Fixed);
				GameOption.Inst.moveMode = MoveMode.Fixed;
				break;
		}
	}

	void OnSightChange()
	{
		SystemSetStaticData.PlayerSetIsSight = SightToggle.value;
	}

	void OnShootChange()
	{
		SystemSetStaticData.PlayerSetIsShoot = ShootToggle.value;		
	}

	void OnJujiShootChange()
	{
		SystemSetStaticData.PlayerSetJujiShoot = JujiToggle.value;
	}

	public void OnPlusClick(UISlider slider)
	{
		// Steps by 0.01 and clamps to 0..1, so 0.995 becomes 1 and 0.005 minus a step becomes 0.
		float val = slider.value + 0.01f;
		slider.value = Mathf.Clamp(val,0,1);
	}

	public void OnMinusClick(UISlider slider)
	{
		float val = slider.value - 0.01f;
		slider.value = Mathf.Clamp(val,0,1);
	}
	#endregion

	#region 每局快速选择设置
	void InitQuickBattle()
	{
		foreach(Modes mode in XmlsManager.Inst.modes.list)
		{
			// One check per mode with modetype 0 and open 1, named by mode id so saved id strings
			// can be matched against names.
			if(mode.modetype == 0 && mode.open == 1)
			{
				GameObject obj = Instantiate(CheckPrefabs) as GameObject;
				obj.name = mode.id.ToString();
				obj.GetComponentInChildren<UILabel>().text = mode.modeMsg;
				UIEventListener.Get(obj).onClick = OnCheckChange;
				UIToggle toggle = obj.GetComponent<UIToggle>();
				GroupToggle.Add(toggle);
				GroupObjs.AddChild(obj.transform, true);
			}
		}
		// The template is hidden after cloning so it does not show as an extra option.
		CheckPrefabs.SetActive(false);
		UIEventListener.Get(ResetDefaultQuickBattleBtn).onClick = OnResetDefaultQuickBattle;
		string ids = string.Empty;
		string tempids = string.Empty;
		if(PlayerPrefs.HasKey(SystemSetStaticData.QuickBattlePerfs))
		{
			tempids = PlayerPrefs.GetString(SystemSetStaticData.QuickBattlePerfs);
		}
		foreach(UIToggle each in GroupToggle)
		{
			// No saved string selects every mode; otherwise a mode is checked when the saved
			// string contains its id. The result, e.g. "3,7,", is saved again so the stored list
			// matches the shown checks.
			if(tempids.Equals(string.Empty) || tempids.Contains(each.name))
			{
				each.value = true;
				ids += each.name + ",";
			}
			else
			{
				each.value = false;
			}
		}
		SaveQuickBattle(ids);
	}

	void OnResetDefaultQuickBattle(GameObject go)
	{
		string ids = string.Empty;
		foreach(UIToggle each in GroupToggle)
		{
			each.value = true;
			ids += each.name + ",";
		}
		SaveQuickBattle(ids);
	}

	void OnCheckChange(GameObject go)
	{
		string ids = string.Empty;
		foreach(UIToggle each in GroupToggle)
		{
			if(each.value)
			{
				ids += each.name + ",";
			}
		}
		// At least one mode stays selected: clearing the last check queues a tip, turns the
		// clicked check back on and saves nothing.
		if(string.IsNullOrEmpty(ids))
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText("WINSETTING_TIP_SELECTONE"));
			go.GetComponent<UIToggle>().value = true;
			return;
		}
		SaveQuickBattle(ids);
	}

	void SaveQuickBattle(string ids)
	{
		// Ids are kept as comma-terminated text, e.g. "3,7,", both in memory and in PlayerPrefs.
		SystemSetStaticData.QuickBattleIds = ids;
		PlayerPrefs.SetString(SystemSetStaticData.QuickBattlePerfs, ids);
	}
	#endregion

	#region 兑换
	void OnCodeSubmitClick(GameObject go)
	{
		// Whitespace is trimmed; a blank code queues a tip and sends nothing.
		string code = CodeInput.value.Trim();
		if(string.IsNullOrEmpty(code))
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_NUll));
			return;
		}
		new NetSendExchangeGet(code);
	}
	
	void OnCodeCallback(MsgBase msg)
	{
		MsgExchangeGet rev = msg as MsgExchangeGet;
		// ErrorId 0 clears the input and shows rewards; 1 to 3 have their own tips and any other
		// value shares the last one.
		if(rev.ErrorId == 0)
		{
			CodeInput.value = string.Empty;
			this.ShowResult(rev.List);
		}
		else if(rev.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_1));
		}
		else if(rev.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_2));
		}
		else if(rev.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_3));
		}
		else
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_4));
		}
	}
	
	void ShowResult(List<ExchangeGetData> ranageDataList)
	{
		// Rewards are collected first; the popup only opens when at least one was converted, with
		// 0 as its first argument and the reward array second.
		List<object> lst = new List<object>();
		ExchangeGetData elem = null;
		for (int i = 0; i < ranageDataList.Count; i++)
		{
			elem = ranageDataList[i];
			this.GetReward(ref lst, elem);
		}
		
		if(lst.Count > 0)
		{
			object[] args = new object[2];
			args[0] = 0;
			args[1] = lst.ToArray();
			TipPropSubWin.ShowPropReward(args, null);
		}
	}
	
	void GetReward(ref List<object> lst, ExchangeGetData elem)
	{
		// Null entries and ItemId 0 add nothing.
		if (elem == null)
		{
			return;
		}
		
		TipsUibase tipsItem = null; 

		if(elem.ItemId != 0)
		{
			tipsItem = this.GetRewardElem(elem.ItemId, elem.Nums);
			if (tipsItem != null) lst.Add(tipsItem);
		}

	}
	
	TipsUibase GetRewardElem(int id, int count)
	{
		if (id == 0) return null;
		
		// EquipTool fills the tip by id and may replace it with null, which yields null; otherwise
		// the count is set on it.
		TipsUibase tip = new TipsUibase();
		EquipTool.GetTipsUIBaseByID(id, ref tip);
		if (tip != null) {
			tip.num = count;
		}
		else 
		{
			return null;
		}
		
		return tip;
	}
	#endregion

	#region 个性化
	void InitPersonalization()
	{
		// Saved crosshair settings are read into GameOption first, so the toggles below can mark
		// the current color and style.
		S_DefaultBtn.SetActive(false);
		winSetting.Read();
		Color[] c = new Color[]{new Color(0, 1, 0), new Color(1, 144f / 255, 1f / 255), new Color(0, 210f / 255, 1),new Color(1, 252f / 255, 0),new Color(1, 0, 252f / 255)};
		string[] s = new string[]{"comm_1_icon_aimfire_1", "comm_1_icon_aimfire_2","comm_1_icon_aimfire_3","comm_1_icon_aimfire_4","comm_1_icon_aimfire_5"};
		// One toggle per color; the one equal to the current crosshair color starts on, and its
		// handler is attached afterwards.
		foreach(Color each in c)
		{
			GameObject go = Instantiate(SightColorPrefabs) as GameObject;
			go.transform.SetParent(SightColorGroup.transform, false);
			UIToggle t = go.GetComponent<UIToggle>();
			t.transform.FindChild("Background").GetComponent<UISprite>().color = each;
			if(each == GameOption.Inst.crosshairColor1) 
			{
				t.value = true;
			}
			EventDelegate.Add(t.onChange, OnSightColorChange);
		}
		SightColorPrefabs.SetActive(false);
		foreach(string each in s)
		{
			GameObject go = Instantiate(SightStylePrefabs) as GameObject;
			go.transform.SetParent(SightStyleGroup.transform, false);
			UIToggle t = go.GetComponent<UIToggle>();
			t.transform.FindChild("Background").GetComponent<UISprite>().spriteName = each;
			if(each.Equals(GameOption.Inst.crosshairStyle))
			{
				t.value = true;
			}
			EventDelegate.Add(t.onChange, OnSightStyleChange);
		}
		SightStylePrefabs.SetActive(false);
	}
	
	void OnSightColorChange()
	{
		UIToggle t = UIToggle.current;
		// Only a toggle turning on updates the preview icon; nothing is stored until ConfirmBtn
		// calls Save.
		if(t.value)
		{
			SightIcon.color = t.transform.FindChild("Background").GetComponent<UISprite>().color;
		}
	}
	
	void OnSightStyleChange()
	{
		UIToggle t = UIToggle.current;
		if(t.value)
		{
			SightIcon.spriteName = t.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
		}
	}
	
	void OnPerConfirmClick(GameObject go)
	{
		Save(SightIcon.spriteName, SightIcon.color);
	}
	
	/// <summary>
	/// Stores style and color as "style|r|g|b", e.g. "comm_1_icon_aimfire_1|0|1|0" for green, and
	/// reinitialises the live crosshair when a pvp session has one.
	/// </summary>
	public static void Save(string style, Color color)
	{
		GameOption.Inst.crosshairStyle = style;
		GameOption.Inst.crosshairColor1 = color;		
		PlayerPrefs.SetString("crosshairstyle", style + "|" + color.r + "|" + color.g + "|" + color.b);
		AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WINSETTING_TIP_SAVESUSS"));

		if(PhotonTool.pvp != null &&
		   PhotonTool.pvp.crosshair != null)
		{
			PhotonTool.pvp.crosshair.Init(GameOption.Inst.crosshairStyle);
		}
	}
	
	public static void Read()
	{
		// Reverses Save: part 0 is the style and parts 1 to 3 the red, green and blue values, with
		// alpha fixed at 1; nothing changes without a saved entry.
		if(PlayerPrefs.HasKey("crosshairstyle"))
		{
			string tempString = PlayerPrefs.GetString("crosshairstyle");
			string[] tempSt = tempString.Split('|');

			GameOption.Inst.crosshairStyle = tempSt[0];
			GameOption.Inst.crosshairColor1 = new Color(float.Parse(tempSt[1]), float.Parse(tempSt[2]), float.Parse(tempSt[3]), 1);
		}
	}
	#endregion

	#region 全局
	public void OnCloseClick(GameObject go)
	{
		OnClose();
	}

	void OnClose()
	{
		UIManager.GetInstance().HideWindow(HudType.WinSetting, null);
	}
	#endregion
}
