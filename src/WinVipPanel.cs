/*
 * Main VIP window. It shows the level carousel, the player's VIP data, two activation items and
 * the month-card purchase. Server messages for a VIP refresh or an activation result redraw it or
 * show a sliding tip; the listeners exist only while the window is enabled. Closing it reopens the
 * window that was recorded when it was opened. Activation requests go through the exchange panel,
 * which reports back through ActPanelAct or ActPanelExchangeD.
 */
using UnityEngine;

using CSUI.Core;
using Broadcast;
//Vip主体界面
public class WinVipPanel : UIBaseWindow
{
    public WinVipInfoPanel VipInfoPanel;
    public WinVipDataPanel DataPanel;
    public WinVipExChangePanel ExchangePanel;

    public UIButton CloseBtn;
    public UIButton ExchangeBtn;

    //激活按钮
    public UIButton ActivationOneBtn;
    public UILabel actOneTimeLbl;
    public UILabel actOneCumLbl;

    public UIButton ActivationTwoBtn;
    public UILabel actTwoTimeLbl;
    public UILabel actTwoCumLbl;


    public UIButton BuyMonthCardBtn;

    public UIPanel ActivationTipRoot;
    public UILabel ActivationTipLbl;

    public UIButton BtnNotice;
    public WinVipNoticePanel NoticePanel;

    Vipactivation _itemOne;
    Vipactivation _itemTwo;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.winVip;
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    /// <summary>
    /// Records the window to return to when this one is hidden; a null content leaves the previous
    /// record as it is.
    /// </summary>
    public override void SetBaseWindowContextData(BaseWindowContextData content)
    {
        if (content != null)
        {
            preWindowID = (content as WindowContextPreRecord).winID;
        }
    }

    /// <summary>
    /// Marks the window as a popup for the UI manager.
    /// </summary>
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowID = HudType.winVip;
        windowData.windowType = UIWindowType.PopUp;
    }

    public override void ShowWindow()
    {
        InitWindowCoreData();
        base.ShowWindow();
        // Handlers are assigned with '=', so showing the window again replaces them instead of
        // adding duplicates.
        UIEventListener.Get(CloseBtn.gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(ExchangeBtn.gameObject).onClick = OnExchangeBtnClick;
        UIEventListener.Get(ActivationOneBtn.gameObject).onClick = OnActivationOneBtnClick;
        UIEventListener.Get(ActivationTwoBtn.gameObject).onClick = OnActivationTwoBtnClick;
        UIEventListener.Get(BuyMonthCardBtn.gameObject).onClick = OnBuyMonthCardBtnClick;
        UIEventListener.Get(BtnNotice.gameObject).onClick = OnBtnNoticeClick;
        Init();

        // The first activation button is hidden after Init and is also hidden in both branches of
        // UpdateUI.
        this.ActivationOneBtn.gameObject.SetActive(false);
    }

    public override void HideWindow(System.Action action)
    {
        base.HideWindow(action);
        // HudType.NONE means nothing was recorded, so no other window opens.
        if (preWindowID == HudType.NONE)
        {
            return;
        }
        
        UIManager.GetInstance().ShowWindow(preWindowID, null);
    }

    void OnEnable()
    {
        // Listeners are added here and removed in OnDisable with the same keys, so each one is
        // active only while the window is enabled.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetDefine.S2C_VIP_REFRESH).ToString(), this.RefreshInit);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetDefine.S2C_VIP_ACTIVATION).ToString(), this.ShowActivationTip);
    }
    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetDefine.S2C_VIP_REFRESH).ToString(), this.RefreshInit);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetDefine.S2C_VIP_ACTIVATION).ToString(), this.ShowActivationTip);
    }

    private void Init()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        this.ExchangeBtn.gameObject.SetActive(ProxyPlayer.Instance.ShowRechargeAble());

        _itemOne = ProxyVip.Instance.GetActivationData(ProxyVip.Instance.ItemOneId);

        if (_itemOne != null)
        {
            this.ActivationOneBtn.gameObject.SetActive(false);

            // Integer division, so a partial day is dropped from the displayed duration.
            int days = _itemOne.activationtime / GameConstDefine.ONEDAYSECOND;

            this.actOneTimeLbl.text = string.Format(LanguageManager.GetText(LanguageKey.WINVIP_CONTENT_ACTONE), days.ToString());
            this.actOneCumLbl.text = _itemOne.consumption.ToString();


        }
        else
        {
            this.ActivationOneBtn.gameObject.SetActive(false);
        }


        _itemTwo = ProxyVip.Instance.GetActivationData(ProxyVip.Instance.ItemTwoId);

        if (_itemTwo != null)
        {
            this.ActivationTwoBtn.gameObject.SetActive(true);

            int days = _itemTwo.activationtime / GameConstDefine.ONEDAYSECOND;

            this.actTwoTimeLbl.text = string.Format(LanguageManager.GetText(LanguageKey.WINVIP_CONTENT_ACTONE), days.ToString());
            this.actTwoCumLbl.text = _itemTwo.consumption.ToString();
        }
        else
        {
            this.ActivationTwoBtn.gameObject.SetActive(false);
        }

        // The month-card button follows the ShowMouthCard flag.
        this.BuyMonthCardBtn.gameObject.SetActive(ProxyVip.Instance.ShowMouthCard);

        this.DataPanel.Init();

        // Centers the carousel on the player's current level after its short delay.
        this.VipInfoPanel.ShowPlayerChooseGunGroups();

    }

    private void OnCloseBtnClick(GameObject clickObj)
    {

        UIManager.GetInstance().HideWindow(GetID, null);

    }

    private void OnExchangeBtnClick(GameObject clickObj)
    {
        UIManager.GetInstance().HideWindow(HudType.winVip, null);
        UIManager.GetInstance().ShowWindow(HudType.ExchangeDPanel, null);
    }

    private void OnActivationOneBtnClick(GameObject clickObj)
    {
        if (_itemOne != null)
        {
            // A player at VIP level 0 only gets the not-activated tip; the exchange panel opens
            // only above level 0.
            if (ProxyVip.Instance.CurVipLevel == 0)
            {
                ShowActivationTip(LanguageManager.GetText(LanguageKey.WINVIP_CONTENT_TIPNOTACTIVATE));
            }
            else
            {
                this.ExchangePanel.Init(_itemOne, this);
            }
         
        }

    }

    private void OnActivationTwoBtnClick(GameObject clickObj)
    {
        if (_itemTwo != null)
        {
            if (ProxyVip.Instance.CurVipLevel == 0)
            {
                ShowActivationTip(LanguageManager.GetText(LanguageKey.WINVIP_CONTENT_TIPNOTACTIVATE));
            }
            else
            {
                this.ExchangePanel.Init(_itemTwo, this);
            }
        }

    }

    private void OnBuyMonthCardBtnClick(GameObject clickObj)
    {
        int type = (int)Pay.ePayType.Month_card;
        // Looks up the month-card pay entry by its pay type and gets the price for the player's
        // country, then passes both to the platform payment call.
        Pay pay = XmlsManager.Inst.pay.ExchangeDataDict[type];
        
        Globalpay globalData = UITools.GetCountryGlobalPay(pay);

        PhonePlatformEvent.PlatformPay(type.ToString(), pay.name, pay.des, globalData.money.ToString(), 0, 1, string.Empty, GameConstData.rate, VersionParameter.updatetxt.ToString(), globalData.id, globalData.currency.ToUpper());

    }

    private void OnBtnNoticeClick(GameObject clickObj)
    {
        if (NoticePanel != null)
        {
            NoticePanel.Show(WinVipNoticePanel.NoticeType.vip, string.Empty);
        }
    }

    /// <summary>
    /// Called by the exchange panel: hides it and takes the same path as the exchange button,
    /// closing this window and opening the exchange window.
    /// </summary>
    public void ActPanelExchangeD()
    {
        this.ExchangePanel.gameObject.SetActive(false);
        OnExchangeBtnClick(null);


    }
    public void ActPanelAct(Vipactivation item)
    {
        this.ExchangePanel.gameObject.SetActive(false);
        if (item != null)
        {
            // Builds the activation request for the chosen item's id.
            NetSendVIPActivation msg = new NetSendVIPActivation(item.id);
        }
    }

    private void RefreshInit(MsgBase msg)
    {
        UpdateUI();
    }

    private void ShowActivationTip(MsgBase msg)
    {
        // The message must be a MsgVipActivation; only a successful result for a known item shows
        // the tip.
        MsgVipActivation msgVipAct = (MsgVipActivation)msg;
        Vipactivation item = ProxyVip.Instance.GetActivationData(msgVipAct.ItemId);

        if (item != null && msgVipAct.Result == (int)ErrorCode.Success)
        {
            int days = item.activationtime / GameConstDefine.ONEDAYSECOND;

            ShowActivationTip(days);
        }
    }

    /// <summary>
    /// 显示激活提示
    /// </summary>
    /// <param name="days"></param>
    void ShowActivationTip(int days)
    {

        if (ActivationTipRoot != null && ActivationTipLbl != null)
        {
            // Each tip starts below the panel at y -156 and slides up to y 17 in 0.3s; the fade
            // happens in ActivationTipEndCallBack.
            ActivationTipRoot.transform.localPosition = new Vector3(147, -156, 0);

            ActivationTipLbl.text = string.Format(LanguageManager.GetText(LanguageKey.WINVIP_CONTENT_TIPACTIVATE), ProxyVip.Instance.CurVipLevel, days);
            this.ActivationTipRoot.alpha = 1;
            TweenPosition.Begin(this.ActivationTipRoot.gameObject, 0.3f, new Vector3(147, 17, 0)).SetOnFinished(this.ActivationTipEndCallBack);
        }
    }

    void ShowActivationTip(string strTip)
    {

        if (ActivationTipRoot != null && ActivationTipLbl != null)
        {
            ActivationTipRoot.transform.localPosition = new Vector3(147, -156, 0);

            ActivationTipLbl.text = strTip;
            this.ActivationTipRoot.alpha = 1;
            TweenPosition.Begin(this.ActivationTipRoot.gameObject, 0.3f, new Vector3(147, 17, 0)).SetOnFinished(this.ActivationTipEndCallBack);
        }
    }
    /// <summary>
    /// 激活提示移动结束
    /// </summary>
    void ActivationTipEndCallBack()
    {
        this.CancelInvoke("Invoke_ActivationTipEndCallBack");
        this.Invoke("Invoke_ActivationTipEndCallBack", 0.7f);
    }

    /// <summary>
    /// Fades the tip to transparent over 0.3s; the next tip sets alpha back to 1.
    /// </summary>
    void Invoke_ActivationTipEndCallBack()
    {
        TweenAlpha.Begin(this.ActivationTipRoot.gameObject, 0.3f, 0);
    }
}
