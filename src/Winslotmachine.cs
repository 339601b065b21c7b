/*
 * Popup slot machine window that shows a diamond cost and a VIP or level requirement. Start wires
 * the buttons and subscribes to the Gac_SlotMachineOk reply. A slot click checks the requirements,
 * tweens the shown balance down by the cost and sends NetSendSlotMachine. The reply starts
 * coShowResultNumber, which spins, reveals five digit images of the reward and shows a tip;
 * confirming the tip restores the description. isRunningLa blocks the close, recharge and slot
 * buttons from the click until the reveal ends.
 */
using UnityEngine;
using System.Collections;
using CSUI.Core;

public class WinSlotMachine : UIBaseWindow
{
	public GameObject EffctReward;
	
	public AudioClip ui_roll_start;
	public AudioClip ui_roll_end;
	
	public Texture[] TextureNum;
	public UITexture[] UITextureNum;
	public TextureAnimation TextrueLG;
	public TextureAnimation BlurStart;
	public UITexture UITextureBlur;
	public Texture[] TextureBlur;

	public GameObject CloseButton;
	public GameObject SlotButton;
	public GameObject RechargeButton;
    [SerializeField] private GameObject NoticeBtn;
    [SerializeField] private GameObject NoticeObj;
	public GameObject claimroot;
	public UILabel descLbl;
    public UILabel numberLbl;
	public UILabel claim_1_Lbl;
	public UILabel claim_2_Lbl;
	public UILabel mydiamdon_num_Lbl;

    public static bool isWinSlotMachineOpenUI = false;

	TypewriterEffect typewriterEffect = null;

	bool isRunningLa = false;		//拉杆动作，同时加速
    /// <summary>
    /// Predicted balance after paying, computed on click; the result animation tweens from it to
    /// the balance in player data.
    /// </summary>
    int slotdiamond = 0;        // 摇拉杆会扣除钻石

	public override void InitWindowOnAwake()
	{
        windowID = HudType.WinSlotMachine;
		InitWindowCoreData();
		base.InitWindowOnAwake();
	}
	
	protected override void InitWindowCoreData()
	{
		base.InitWindowCoreData();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.DoNothing;
	}

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Each time the window is shown, this puts back the last description kept in
        // curtypewriter_str and restarts its typewriter effect.
        if (descLbl!= null)
        {
            descLbl.text = curtypewriter_str;
        }        
        if (typewriterEffect != null)
        {
            typewriterEffect.ResetToBeginning();
        }
    }


    void Start ()
	{
		isRunningLa = false;

        if (EffctReward != null)
        {
            EffctReward.SetActive(false);
        }
        
		if (BlurStart!=null)
		{	
			BlurStart.gameObject.SetActive(false);
		}

        if (descLbl != null)
        {
            typewriterEffect = descLbl.GetComponent<TypewriterEffect>();
        }


		if (CloseButton != null)
		{
			UIEventListener.Get(CloseButton).onClick = CloseButtonOnClick;
		}
		
		if (SlotButton != null)
		{
			UIEventListener.Get(SlotButton).onClick = SlotButtonOnClick;
		}

		if (TextrueLG != null)
		{
			UIEventListener.Get(TextrueLG.gameObject).onClick = SlotButtonOnClick;
		}

		if (RechargeButton != null)
		{
			UIEventListener.Get(RechargeButton).onClick = RechargeButtonOnClick;
		}
		// notice press
		UIEventListener.Get(NoticeBtn).onClick = OnNoticeClick;
        // NoticeBtn pops the notice open, and a click on the notice itself shrinks it away.
        UIEventListener.Get(NoticeObj).onClick = OnNoticeObjClick;
        // The server's slot result arrives as Gac_SlotMachineOk and starts the reveal; OnDestroy
        // releases the same handler.
        ReceiveNotify.Add((int)MsgType.Gac_SlotMachineOk, OnSlotMachineInfoChange);

        if (UITextureNum != null)
        {
            foreach (var numberSprite in UITextureNum)
            {
                //应该保留的，可能会跟之前拉杆的数值不符
                numberSprite.mainTexture = TextureNum[0];
            }
        }

        ShowUISlotMachineInfo();

        if (mydiamdon_num_Lbl != null)
        {
            mydiamdon_num_Lbl.text = GameProData.Inst().player.me.gameIngot.ToString();//显示本地钻石数
        }

        //第一次打开的描述
        string descStr = GameProData.Inst().slotMachineInfo.desc_1;  //服务器下发的
        // When isSlot is 1, the server text is replaced with a localized message.
        if (GameProData.Inst().slotMachineInfo.isSlot == 1)
        {
            descStr = LanguageManager.GetText("WINSLOTMACHINE_TIPS_01");    //每日免费次数已用完
        }
        SetDescLabel(descStr);
    }


    void OnDestroy()
    {
        ReceiveNotify.Release((ushort)MsgType.Gac_SlotMachineOk, OnSlotMachineInfoChange);
    }


    // notice 点击
    void OnNoticeClick(GameObject obj)
    {
        // A new TweenScale grows the notice from zero to full size over 0.1 s and destroys itself
        // when finished, so a later click starts from a fresh component.
        TweenScale ts = NoticeObj.AddComponent<TweenScale>();
        ts.from = Vector3.zero;
        ts.to = Vector3.one;
        ts.duration = .1f;
        EventDelegate.Add(ts.onFinished, delegate ()
        {
            Destroy(ts);
        });
    }

    // notice 内部其他部分点击
    void OnNoticeObjClick(GameObject obj)
    {
        TweenScale ts = NoticeObj.AddComponent<TweenScale>();
        ts.from = Vector3.one;
        ts.to = Vector3.zero;
        ts.duration = .1f;
        EventDelegate.Add(ts.onFinished, delegate ()
        {
            Destroy(ts);
        });
    }

    void OnSlotMachineInfoChange()
    {
        // The reward to reveal is read from slotMachineInfo.showdiamond at the moment the reply is
        // handled.
        int tempshowdiamond = GameProData.Inst().slotMachineInfo.showdiamond;
        StartCoroutine(coShowResultNumber(tempshowdiamond));
    }


	IEnumerator coShowResultNumber(int showdiamond)
	{
		if (TextrueLG != null)
		{
			TextrueLG.PlayAnimation();
		}

		// Timeline: a 1 s lever animation, a 5 s blurred spin with sounds at start and end, then
		// four 0.3 s steps revealing the digits, about 7.2 s in all.
		yield return new WaitForSeconds(1f);

		if (UITextureNum != null)
		{
            foreach (var numberSprite in UITextureNum)
            {
                numberSprite.gameObject.SetActive(false);
            }
        }

		if (EffctReward != null)
		{
			EffctReward.SetActive(false);
		}
		
		
		if (BlurStart != null)
		{
			BlurStart.gameObject.SetActive(true);		//拉杆选动画
		}

        if (BlurStart != null)
        {
            BlurStart.enabled = true;
        }

        // Splits the reward into its five lowest decimal digits, units first: 1234 gives 4, 3, 2,
        // 1, 0, and 123456 gives 6, 5, 4, 3, 2. Each digit indexes TextureNum, so TextureNum needs
        // ten textures.
        int _destNum0 = showdiamond % 10;
		int _destNum1 = showdiamond / 10 % 10;
		int _destNum2 = showdiamond / 100 % 10;
		int _destNum3 = showdiamond / 1000 % 10;
		int _destNum4 = showdiamond / 10000 % 10;

        // 播放声音
        if (ui_roll_start != null)
        {
            NGUITools.PlaySound(ui_roll_start, 0.8f, 1f);
        }

        yield return new WaitForSeconds(5f);

        // 播放声音
        if (ui_roll_end != null)
        {
            NGUITools.PlaySound(ui_roll_end, 0.8f, 1f);
        }
        
        // Turning off the TextureAnimation freezes the blur while its object stays visible during
        // the reveal.
        if (BlurStart != null)
        {
			BlurStart.enabled = false;
		}
		
		
		if (BlurStart != null)
		{
			BlurStart.gameObject.SetActive(true);
		}
		
		//... 图片一张张显示出来
		UITextureBlur.mainTexture = TextureBlur[0];
		// Digits appear units first in UITextureNum[0..4], and TextureBlur steps along for the
		// first four; the fifth reveal leaves the blur on TextureBlur[3].
		UITextureNum[0].gameObject.SetActive(true);		//显示第一张图片
		UITextureNum[0].mainTexture = TextureNum[_destNum0];
		
		yield return new WaitForSeconds(0.3f);
		
		UITextureBlur.mainTexture = TextureBlur[1];
		UITextureNum[1].gameObject.SetActive(true);
		UITextureNum[1].mainTexture = TextureNum[_destNum1];
		
		yield return new WaitForSeconds(0.3f);
		
		UITextureBlur.mainTexture = TextureBlur[2];
		UITextureNum[2].gameObject.SetActive(true);
		UITextureNum[2].mainTexture = TextureNum[_destNum2];
		
		yield return new WaitForSeconds(0.3f);
		
		UITextureBlur.mainTexture = TextureBlur[3];
		UITextureNum[3].gameObject.SetActive(true);
		UITextureNum[3].mainTexture = TextureNum[_destNum3];
		
		yield return new WaitForSeconds(0.3f);
		
		UITextureNum[4].gameObject.SetActive(true);
		UITextureNum[4].mainTexture = TextureNum[_destNum4];

		if (BlurStart != null)
		{
			BlurStart.gameObject.SetActive(false);		//关闭拉杆动画
		}
		
		// The buttons are released here rather than when the reply arrives, so the whole animation
		// runs without interruption.
		isRunningLa = false;

        // Both texts take the reward as {0}; isSlot 1 chooses TIPS_02 and any other value chooses
        // TIPS_03.
        string tips = string.Empty;
        // 是拉杆，服务器下发赠送砖石的描述
        if (GameProData.Inst().slotMachineInfo.isSlot == 1)
        {
            string weshowdiamond_desc = LanguageManager.GetText("WINSLOTMACHINE_TIPS_02");            
            tips = string.Format(weshowdiamond_desc, showdiamond);
        }
        else
        {
            string weshowdiamond_desc = LanguageManager.GetText("WINSLOTMACHINE_TIPS_03");
            tips = string.Format(weshowdiamond_desc, showdiamond);
        }

        SetDescLabel(tips);

		if (EffctReward != null)
		{
			EffctReward.SetActive(true);		//赠送砖石特效
		}

		ShowUISlotMachineInfo();
        // Counts the label from the predicted balance to the one now in player data, for example
        // from 400 to 550 when 100 was spent from 500 and the data now shows 550.
        TweenMyDiamond(slotdiamond, GameProData.Inst().player.me.gameIngot);

        // Confirming the tip calls ConfirmCallback, which resets the reels and the description.
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tips }, ConfirmCallback);
    }


	/// <summary>
	/// Puts every reel back on the TextureNum[0] image and restores the server text or the used-up
	/// text, the same way Start does.
	/// </summary>
	void ConfirmCallback(object param)
    {
        if (UITextureNum != null)
        {
            foreach (var numberSprite in UITextureNum)
            {
                //应该保留的，可能会跟之前拉杆的数值不符
                numberSprite.mainTexture = TextureNum[0];
            }
        }

        //还原描述
        string descStr = GameProData.Inst().slotMachineInfo.desc_1;  //服务器下发的
        if (GameProData.Inst().slotMachineInfo.isSlot == 1)
        {
            descStr = LanguageManager.GetText("WINSLOTMACHINE_TIPS_01");    //"今日免费次数已用完。"
        }
        SetDescLabel(descStr);
    }

    /// <summary>
    /// Refreshes the requirement labels. Slottype 1 shows a VIP level, in red if the current VIP
    /// level is below param. Slottype 2 shows "Level param" with no colour. The cost turns red when
    /// the balance is too low. Either red case shows the recharge button. The labels use NGUI
    /// [rrggbb]...[-] colour markup.
    /// </summary>
    void ShowUISlotMachineInfo()
	{
        string claim_1_str = string.Empty;
        string claim_1_color = "ffffff";
		string claim_2_color = "ffffff";
		int curZSLevel = ProxyVip.Instance.CurVipLevel;
		bool showRecharge = false;
		if (GameProData.Inst().slotMachineInfo.slottype == 1 && curZSLevel < GameProData.Inst().slotMachineInfo.param)
		{
			claim_1_color = "ff0000";
            showRecharge = true;
        }
		if (GameProData.Inst().player.me.gameIngot < GameProData.Inst().slotMachineInfo.diamond)
		{
			claim_2_color = "ff0000";
            showRecharge = true;
        }

        if (RechargeButton != null)
        {
            RechargeButton.SetActive(showRecharge);
        }
        

        if (GameProData.Inst().slotMachineInfo.slottype == 1)
        {
            claim_1_str = string.Format("[{0}]VIP{1}[-]", claim_1_color, GameProData.Inst().slotMachineInfo.param);
        }
        else if (GameProData.Inst().slotMachineInfo.slottype == 2)
        {
            claim_1_str = string.Format("Level {0}", GameProData.Inst().slotMachineInfo.param);
        }

        string claim_2_str = string.Format("[{0}]{1}[-]", claim_2_color, GameProData.Inst().slotMachineInfo.diamond);
		if (claim_1_Lbl != null)
		{
			claim_1_Lbl.text = claim_1_str;
        }
        
		if (claim_2_Lbl != null)
		{
			claim_2_Lbl.text = claim_2_str;
        }

        if (numberLbl != null)
        {
            numberLbl.text = GameProData.Inst().slotMachineInfo.desc_2;
        }
        if(SlotButton != null)
        {
            SlotButton.transform.GetComponentInChildren<UISprite>().color = Color.white;
        }
		
		if (claimroot != null)
		{
			claimroot.SetActive(true);
		}
		
		// When the machine has ended or isSlot is 1, the claims are hidden and the slot button's
		// sprite is tinted black.
		if (GameProData.Inst().slotMachineInfo.isEnd == 1 || GameProData.Inst().slotMachineInfo.isSlot == 1)
		{
			if (claimroot != null)
			{
				claimroot.SetActive(false);
            }
            if(SlotButton != null)
            {
                SlotButton.transform.GetComponentInChildren<UISprite>().color = Color.black;
            }
        }
	}

    /// <summary>
    /// The last description set, kept so ShowWindow can put it back when the window is shown again.
    /// </summary>
    string curtypewriter_str = string.Empty;
    public void SetDescLabel(string desc)
    {
        curtypewriter_str = desc;
        if (descLbl != null)
        {
            descLbl.text = desc;
        }
        // Restarts the typewriter so each new text types out from the first character.
        typewriterEffect.ResetToBeginning();
    }
	
	void CloseButtonOnClick(GameObject button)
	{
		if (isRunningLa)
		{
			return;
		}
        // Ignored during a spin; otherwise broadcasts the SlotMachine notification point before
        // hiding the window.
        Broadcast.BroadcastMsg.Instance.Broadcast(NotifityPointType.SlotMachine.ToString());
        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinSlotMachine);
	}

	void RechargeButtonOnClick(GameObject button)
	{
		if (isRunningLa)
		{
			return;
		}

        // Opens the recharge window with this windowID passed along and sets the static flag that
        // marks it as opened from the slot machine.
        isWinSlotMachineOpenUI = true;
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winRecharge, windowID);
    }

	void SlotButtonOnClick(GameObject button)
	{
		if (isRunningLa)
		{
			return;
		}
		int curZSLevel = ProxyVip.Instance.CurVipLevel;
		// This check comes first. Too few diamonds, or slottype 1 with a VIP level below param,
		// stops here and shows a dialog whose confirm opens recharge through SureExchangeDiamond.
		// The level for slottype 2 is not checked.
		if (GameProData.Inst().player.me.gameIngot < GameProData.Inst().slotMachineInfo.diamond || (GameProData.Inst().slotMachineInfo.slottype == 1 && curZSLevel < GameProData.Inst().slotMachineInfo.param))
        {
            string weshowdiamond_desc = LanguageManager.GetText("WINSLOTMACHINE_TIPS_04");
            SetDescLabel(string.Format(weshowdiamond_desc));

            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText("WINSLOTMACHINE_TIPS_05") }, SureExchangeDiamond);
			return;
		}
		// Next, an ended machine or isSlot 1 only shows the used-up text.
		if (GameProData.Inst().slotMachineInfo.isEnd == 1 || GameProData.Inst().slotMachineInfo.isSlot == 1)
		{
            string tips_desc = LanguageManager.GetText("WINSLOTMACHINE_TIPS_01");
            SetDescLabel(tips_desc);
			return;
		}

        //拉杆后减钻石
        slotdiamond = GameProData.Inst().player.me.gameIngot - GameProData.Inst().slotMachineInfo.diamond;
        // The shown balance drops right away: with 500 diamonds and a cost of 100, the label
        // tweens to 400 while the request is pending.
        TweenMyDiamond(GameProData.Inst().player.me.gameIngot, slotdiamond);

        //请求
        new NetSendSlotMachine();
        // Set after sending; it is cleared only at the end of coShowResultNumber.
        isRunningLa = true;
	}
	
	void SureExchangeDiamond(object obj)
	{
        UITools.ShowRecharge();
    }

    void TweenMyDiamond(int _from, int _to)
    {
        // iTween interpolates linearly over 1 s and calls onupdate and oncomplete on this
        // GameObject by method name.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", _from, "to", _to, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "onupdate", "onupdate", "oncomplete", "oncomplete", "time", 1));
    }

    void onupdate(float value)
    {
        // Truncates the tweened float, so 399.7 shows as 399.
        int val = (int)value;
        string str = val.ToString();
        if (mydiamdon_num_Lbl != null)
        {
            mydiamdon_num_Lbl.text = str;
        }
    }

    void oncomplete()
    {
    }
}
