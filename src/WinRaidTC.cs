/*
 * Runs the raid reward window, in which the player opens five slots one at a time or all at once
 * before a 20-second countdown closes it. ShowWindow calls Init, which subscribes to the price and
 * open-result messages and replays a price message already cached in raidDataManager.
 * OnReceiveGetPrices stores per-opening prices and VIP needs, wires the buttons and starts the
 * countdown. Each open request sends NetSendTCOpen and clears enableOpen until OnReceiveOpenTC
 * places the rewards, updates openStaes and curOpenCount, and re-enables opening. In VR mode
 * joystick events move a highlighted selection. Exit, button B and the timeout all end in CloseUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AppStart;
using CSUI.Core;
using Broadcast;

public class WinRaidTC : UIBaseWindow
{
    public UISprite[] stars = new UISprite[5];
    public GameObject gobjTCRoot;
    public UILabel txtTime;

    public UIButton btnExit;
    public UIButton btnOpenAll;

    public UISprite iconGrade;



    /// <summary>
    /// Number of slots opened so far; it indexes prices and vipNeeds, so the cost depends on how
    /// many have been opened, not on which slot is clicked.
    /// </summary>
    private int curOpenCount = 0;
    private bool hasInit = false;
    private int[] prices;
    private int[] vipNeeds;
    private int priceOpenAll;
    private int gVipNeedToOpenAll;

    /// <summary>
    /// Gate for every open action: false until prices arrive, while a request is pending, once all
    /// slots are open, and after the timeout.
    /// </summary>
    private bool enableOpen = false;

    //秒数
    private int timeMax = 20;
    /// <summary>
    /// Slot count; it matches openStaes' length and the child names "0" to "4" under gobjTCRoot
    /// that the lookups use.
    /// </summary>
    private int countTC = 5;
    /// <summary>
    /// Per-slot state: 0 means still closed, 1 means opened.
    /// </summary>
    private int[] openStaes=new int[5];
    /// <summary>
    /// Zero means the countdown has not started; OnReceiveGetPrices sets it to Time.time.
    /// </summary>
    private float timeStart = 0f;
    /// <summary>
    /// -1 means no particular slot; OnReceiveOpenTC then places rewards in the first closed slots.
    /// </summary>
    private int indexToOpen = -1;

    private ERaidGrade _Grade;
    /// <summary>
    /// Cleared by CloseUI so the window closes only once and Update stops firing the timeout on
    /// later frames.
    /// </summary>
    private bool enableClose = true;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinRaidTC;

        windowData.windowType = UIWindowType.Normal;

        base.InitWindowOnAwake();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();

        Init();
    }

    public void Init()
    {
        // Both listeners are keyed by the opcode number as a string; OnDestroy releases them by
        // the same keys.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)OpCode.MSG_GET_RAID_TC_PRICES).ToString(), OnReceiveGetPrices);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)OpCode.MSG_OPEN_RAID_TC).ToString(), OnReceiveOpenTC);

        // The price message can arrive before the window is shown, so a cached copy is applied
        // right away.
        if (GameProData.Inst().raidDataManager.msgTCPrices != null)
        {
            OnReceiveGetPrices(GameProData.Inst().raidDataManager.msgTCPrices);
        }
        if (Cardboard.SDK.VRModeEnabled)
        {
            RegisterEvent();
            SelectOpenIndex(0);
        }
    }
    /// <summary>
    /// Steps the selection relative to the current slot, for example from 2 with -1 to 1; steps
    /// past either end are ignored by SelectOpenIndex, so the selection does not wrap.
    /// </summary>
    private void ChangeIndex(int nIndex)
    {
        nIndex = indexToOpen + nIndex;
        SelectOpenIndex(nIndex);
    }
    private void SelectOpenIndex(int nIndex)
    {
        // Out-of-range indexes leave the selection unchanged.
        if (nIndex < 0 || nIndex >= countTC) return;
        indexToOpen = nIndex;
        GameObject gobjItem = GTool.GetGameObjectInChildByPathSimple(gobjTCRoot, indexToOpen.ToString());
        RefreshSelect();
    }
    /// <summary>
    /// Resets every slot to scale 1, then enlarges the selected one to 1.1; indexToOpen must be a
    /// valid slot here.
    /// </summary>
    private void RefreshSelect()
    {
        GameObject gobjItem = null;
        for (int i = 0; i < countTC; ++i)
        {
            gobjItem = GTool.GetGameObjectInChildByPathSimple(gobjTCRoot, i.ToString());
            gobjItem.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        gobjItem = GTool.GetGameObjectInChildByPathSimple(gobjTCRoot, indexToOpen.ToString());
        gobjItem.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }
    private void RegisterEvent()
    {
        EventNotify.Add<EJoyBtnAct>((ushort)EConstantJoyEvent.BtnA, BtnA);
        EventNotify.Add<EJoyBtnAct>((ushort)EConstantJoyEvent.BtnB, BtnB);
        EventNotify.Add<EJoyBtnAct>((ushort)EConstantJoyEvent.BtnY, BtnY);
        EventNotify.Add((ushort)EConstantJoyEvent.BtnLeftLeft, BtnLeftLeft);
        EventNotify.Add((ushort)EConstantJoyEvent.BtnRightRight, BtnRightRight);
    }
    private void BtnB(EJoyBtnAct arg1)
    {
        if (enableClose)
        {
            CloseUI();
        }
    }
    /// <summary>
    /// Joystick A opens all remaining slots, checking the cached priceOpenAll against the player's
    /// ingots.
    /// </summary>
    private void BtnA(EJoyBtnAct arg1)
    {
        if (enableOpen)
        {
            int nCountToOpen = countTC - curOpenCount;
            if (nCountToOpen > 0)
            {
                if (this.CheckPriceEnough(priceOpenAll))
                {
                    // -1 makes OnReceiveOpenTC spread the returned rewards over the closed slots.
                    indexToOpen = -1;
                    enableOpen = false;
                    new NetSendTCOpen(nCountToOpen);
                }
                else
                {

                    AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WINBLACKMARKET_DIAMOND_MARKET_ERRO_3"));
                }
            }
        }
    }

    private void BtnY(EJoyBtnAct arg1)
    {
        // Allowed when no slot is selected or the selected slot is still closed; the price is that
        // of the next opening.
        if (enableOpen && (indexToOpen < 0 || openStaes[indexToOpen] == 0))
        {
            int price = prices[curOpenCount];
            if (CheckPriceEnough(price))
            {
                new NetSendTCOpen(1);
                enableOpen = false;
            }
            else
            {
                AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WINBLACKMARKET_DIAMOND_MARKET_ERRO_3"));
            }
        }
    }

    /// <summary>
    /// Moves the selection to the lowest-numbered closed slot, or leaves it if every slot is open.
    /// </summary>
    private void SelectNext()
    {
        int index = FindAEmptyTCIndex();
        if (index >= 0)
        {
            SelectOpenIndex(index);
        }
    }

    private void BtnLeftLeft()
    {
        ChangeIndex(-1);
    }

    private void BtnRightRight()
    {
        ChangeIndex(1);
    }
    public void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener(((ushort)OpCode.MSG_GET_RAID_TC_PRICES).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)OpCode.MSG_OPEN_RAID_TC).ToString());
        if (Cardboard.SDK.VRModeEnabled)
        {
            EventNotify.Release<EJoyBtnAct>((ushort)EConstantJoyEvent.BtnA, BtnA);
            EventNotify.Release((ushort)EConstantJoyEvent.BtnB);
            EventNotify.Release((ushort)EConstantJoyEvent.BtnY);
            EventNotify.Release((ushort)EConstantJoyEvent.BtnLeftLeft);
            EventNotify.Release((ushort)EConstantJoyEvent.BtnRightRight);
        }
    }


    #region 1 开宝箱

    /// <summary>
    /// Result 0 is success, 1 a server error and 2 too few diamonds, judging by the existing
    /// comments.
    /// </summary>
    private void OnReceiveOpenTC(MsgBase arg1)
    {
        MsgRaidOpenTC msg = arg1 as MsgRaidOpenTC;
        if (msg.result == 0)
        {


            // A specific slot was requested, so only the first reward is shown, in that slot.
            if (this.indexToOpen >= 0)
            {
                ShowRewardWithEff(indexToOpen, msg.rewards[0]);
                this.curOpenCount++;
                openStaes[indexToOpen] = 1;
                GameProData.Inst().raidDataManager.SaveTCReward(msg.rewards[0]);
                // Outside the normal VR mode, the selection jumps to the next closed slot after
                // each single opening.
                if (VRManager._Mode != EVRMode.Normal)
                {
                    SelectNext();
                }
            }
            else
            {
                // Each reward goes into the next closed slot in order; for example, with slots 1
                // and 3 already open, three rewards fill 0, 2 and 4.
                for (int i = 0; i < msg.rewards.Length; ++i)
                {

                    int index = FindAEmptyTCIndex();
                    if (index >= 0)
                    {
                        ShowRewardWithEff(index, msg.rewards[i]);
                        this.curOpenCount++;
                        openStaes[index] = 1;
                        GameProData.Inst().raidDataManager.SaveTCReward(msg.rewards[i]);
                    }
                }
            }

            // Closed buttons now show the price of the next opening, and opening is re-enabled
            // only while closed slots remain.
            RefreshPricesAndVIP();
            if (curOpenCount < countTC)
            {
                enableOpen = true;
            }
            //刷新打开全部
            RefreshOpenAllPriceAndVIP();
        }
        else if (msg.result == 1)
        {
            // 服务器出错是
            AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText(LanguageKey.WINESPORTS_ESERRORUNKOWN));
        }
        else if (msg.result == 2)
        {
            // 钻石不足
            AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WINBLACKMARKET_DIAMOND_MARKET_ERRO_3"));
        }
    }

    /// <summary>
    /// Returns the first slot whose state is 0, or -1 when all are open.
    /// </summary>
    private int FindAEmptyTCIndex()
    {
        int index = -1;
        for (int i = 0; i < openStaes.Length; ++i)
        {
            if (openStaes[i] == 0)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Plays the slot's "eff" child for 1.5 seconds and reveals the reward 0.45 seconds in, so the
    /// reveal happens during the effect.
    /// </summary>
    private void ShowRewardWithEff(int indexToOpen, ItemReward rewardItem)
    {
        GameObject gobjItem = GTool.GetGameObjectInChildByPathSimple(gobjTCRoot, indexToOpen.ToString());
        GameObject eff = GTool.GetGameObjectInChildByPathSimple(gobjItem, "eff");
        eff.SetActive(true);
        EffLifeTimer elt = eff.AddComponent<EffLifeTimer>();
        elt.StartLife(1.5f, false);
        StartCoroutine(CoShowRewardDelay(0.45f, indexToOpen, rewardItem));
    }
    private IEnumerator CoShowRewardDelay(float delay, int indexToOpen, ItemReward rewardItem)
    {
        yield return new WaitForSeconds(delay);
        ShowReward(indexToOpen, rewardItem);
    }
    /// <summary>
    /// Swaps the slot background, hides its open button and shows the reward; a hidden BtnOpen also
    /// drops the slot from RefreshPricesAndVIP, which checks activeInHierarchy.
    /// </summary>
    private void ShowReward(int indexToOpen, ItemReward rewardItem)
    {
        GameObject gobjItem = GTool.GetGameObjectInChildByPathSimple(gobjTCRoot, indexToOpen.ToString());
        UISprite spriteBG = GTool.GetComponentInChildByPath<UISprite>(gobjItem, "BG");
        spriteBG.spriteName = "comm_1_card_pve_1";
        GameObject gobjBtnOpen = GTool.GetGameObjectInChildByPathSimple(gobjItem, "BtnOpen");
        gobjBtnOpen.SetActive(false);
        GameObject gobjReward = GTool.GetGameObjectInChildByPathSimple(gobjItem, "Reward");
        gobjReward.SetActive(true);

        TipsUibase tip = new TipsUibase();
        EquipTool.GetTipsUIBaseByID(rewardItem.id, ref tip);
        tip.num = rewardItem.count;
        if (tip != null)
        {
            // False for skill materials; used below to hide the icon's shadow.
            var flag = true;
            if (tip.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                flag = false;
            }
            UISprite spriteIcon = GTool.GetComponentInChildByPath<UISprite>(gobjReward, "Icon");
            UISprite spriteIconShadow = GTool.GetComponentInChildByPath<UISprite>(gobjReward, "Icon/Shadow");
            var spriteId = tip.uibase.spriteid;
            // This gold coin sprite name is replaced by the one without the "_ns" suffix before
            // both icons are set.
            if (spriteId == "icon_5_icon_goldcoin_ns")
            {
                spriteId = "icon_5_icon_goldcoin";
            }
            UITools.SetHotSprite(spriteIcon, spriteId);
            UITools.SetHotSprite(spriteIconShadow, spriteId);
            // Icon sizing by type: skin pictures use the pixel-perfect size, debris is fitted to
            // width 174, and other items to height 105.
            if (tip.IsItem())
            {
                if (tip.type == CUSTOMTYPE.UAVPICTURE)
                {
                    spriteIcon.transform.localEulerAngles = new Vector3(0, 0, 0);
                    spriteIcon.MakePixelPerfect();
                }
                else if (tip.type == CUSTOMTYPE.DEBRIS)
                {
                    spriteIcon.transform.localEulerAngles = new Vector3(0, 0, 0);
                    GTool.MakeSpritePerfectByWidth(spriteIcon, 174);
                    GTool.MakeSpritePerfectByWidth(spriteIconShadow, 174);
                }
                else
                {
                    GTool.MakeSpritePerfectByHeight(spriteIcon, 105);
                    GTool.MakeSpritePerfectByHeight(spriteIconShadow, 105);
                }
            }
            else if (tip.type == CUSTOMTYPE.EQUIP)
            {
                // Listed body, bag, helmet, wing and hat equipment is tilted -30 degrees and
                // fitted to width 174; other equipment is fitted to 128 by 166.
                if (tip.uibase.subclass == (int)EEquipType.Equip_Body
                   || tip.uibase.subclass == (int)EEquipType.Equip_Bag
                   || tip.uibase.subclass == (int)EEquipType.Equip_Helmet
                   || tip.uibase.subclass == (int)EEquipType.Equip_Wing  //羽翼
                   || tip.uibase.subclass == (int)EEquipType.Equip_Hat)
                {
                    spriteIcon.transform.localEulerAngles = new Vector3(0, 0, -30);
                    GTool.MakeSpritePerfectByWidth(spriteIcon, 174);
                    GTool.MakeSpritePerfectByWidth(spriteIconShadow, 174);
                }
                else
                {
                    GTool.MakeSpritePByWeightAndHeight(spriteIcon, 128, 166);
                    GTool.MakeSpritePByWeightAndHeight(spriteIconShadow, 128, 166);
                }
            }

            if (!flag)
                spriteIconShadow.alpha = 0;

            UISprite spriteUAVskill = GTool.GetComponentInChildByPath<UISprite>(gobjReward, "UAVSkill");


            // The skill overlay is shown only for skill materials, with its sprite chosen by
            // quality; otherwise it is hidden with alpha 0.
            if (tip.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                spriteUAVskill.alpha = 1;
                spriteUAVskill.spriteName = UITools.GetSpriteBySkill(tip.uibase.quality);
                GTool.MakeSpritePerfectByHeight(spriteUAVskill, 120);
            }
            else
            {
                spriteUAVskill.alpha = 0;
            }




            UILabel lblNum = GTool.GetComponentInChildByPath<UILabel>(gobjReward, "Num");

            lblNum.text = UITools.ParseDataToTimes(tip.num, tip.type, null);
            UILabel lblName = GTool.GetComponentInChildByPath<UILabel>(gobjReward, "Name");
            // Items get a plain name, equipment and UAVs a quality-coloured one; other types leave
            // the label unchanged.
            if (tip.IsItem())
            {
                lblName.text = tip.uibase.name;
            }
            else if (tip.IsEquip() || tip.IsUAV())
            {
                lblName.text = UITools.ChangeLblTextRGB(tip.uibase.quality, tip.uibase.name);
            }
        }
    }
    #endregion

    #region 2 服务器发过来初始化价格



    /// <summary>
    /// Example: with timeStart 10.0 and Time.time 15.3, 20 - 5.3 = 14.7, shown as "15S"; the window
    /// closes once 20 seconds have passed.
    /// </summary>
    void Update()
    {
        //设置倒计时
        if (timeStart > 0)
        {
            float timeCosted = Time.time - timeStart;
            int timeLeft = Mathf.CeilToInt(timeMax - timeCosted);
            txtTime.text = timeLeft + "S";
            if (timeLeft <= 0 && enableClose)
            {
                enableOpen = false;
                OnTimeEnd();
            }
        }
    }

    /// <summary>
    /// prices and vipNeeds are indexed by opening number, so the entry at curOpenCount belongs to
    /// the next opening.
    /// </summary>
    private void OnReceiveGetPrices(MsgBase arg1)
    {
        MsgRaiTCPrices msg = arg1 as MsgRaiTCPrices;
        prices = msg.prices;
        vipNeeds = msg.vipNeeds;
        this.enableOpen = true;

        iconGrade.spriteName = UITools.PVEGradeToSpriteName(msg.grade);
        iconGrade.MakePixelPerfect();

        RefreshPricesAndVIP();
        RefreshOpenAllPriceAndVIP();

        _Grade = msg.grade;
        // Invoke calls OnShowend by name after one second, which starts the star animation;
        // renaming that method would break it without a compile error.
        Invoke("OnShowend", 1f);


        btnExit.onClick.Add(new EventDelegate(OnBtn_Exit));
        btnOpenAll.onClick.Add(new EventDelegate(OnBtn_OpenAll));
        // Every slot's open button routes to OnBtn_Open, which finds the slot from the button
        // parent's name.
        foreach (Transform gTran in gobjTCRoot.transform)
        {
            UIButton btnOpen = GTool.GetComponentInChildByPath<UIButton>(gTran.gameObject, "BtnOpen");
            btnOpen.onClick.Add(new EventDelegate(OnBtn_Open));
        }

        this.hasInit = true;

        //防止倒计时静态卡牌出现多次
        GameProData.Inst().raidDataManager.msgTCPrices = null;

        // Starts the countdown that Update displays.
        timeStart = Time.time;
    }

    private void OnShowend()
    {
        StartCoroutine(StarAnimation((int)_Grade));
    }

    /// <summary>
    /// All still-visible open buttons show the same next-opening price and VIP need; nothing is
    /// updated once curOpenCount reaches prices.Length.
    /// </summary>
    private void RefreshPricesAndVIP()
    {
        foreach (Transform gTran in gobjTCRoot.transform)
        {
            UIButton btnOpen = GTool.GetComponentInChildByPath<UIButton>(gTran.gameObject, "BtnOpen");
            if (btnOpen.gameObject.activeInHierarchy)
            {
                if (curOpenCount < prices.Length)
                {
                    SetTCBtnByPriceAndVIP(btnOpen, prices[curOpenCount], vipNeeds[curOpenCount]);
                }
            }
        }
    }
    /// <summary>
    /// Shows the summed cost of the remaining openings, red when the ingots fall short, and takes
    /// the VIP need from the last entry of vipNeeds.
    /// </summary>
    private void RefreshOpenAllPriceAndVIP()
    {
        UILabel lblValue = GTool.GetComponentInChildByPath<UILabel>(btnOpenAll.gameObject, "TxtNum");
        GameObject gobjVIP = GTool.GetGameObjectInChildByPathSimple(btnOpenAll.gameObject, "VIPNeed");
        UILabel lblVIP = GTool.GetComponentInChildByPath<UILabel>(gobjVIP, "Txt");
        int price = CalPriceToOpenAll(this.prices, countTC - curOpenCount);
        int vipNeed = vipNeeds[countTC - 1];


        lblValue.text = price.ToString();
        if (CheckPriceEnough(price))
        {
            lblValue.color = Color.white;
        }
        else
        {
            lblValue.color = Color.red;
        }
        // Cached for OnBtn_OpenAll and BtnA.
        priceOpenAll = price;
        gVipNeedToOpenAll = vipNeed;
        if (enableOpen)
        {
            btnOpenAll.isEnabled = true;
        }
        else
        {
            btnOpenAll.isEnabled = false;
        }
        if (vipNeed > 0)
        {
            gobjVIP.SetActive(true);
            lblVIP.text = "VIP " + vipNeed;
        }
        else
        {
            gobjVIP.SetActive(false);
        }
    }




    #endregion

    #region 3 打开全部

    /// <summary>
    /// Sums the prices of the last left openings; for example, with prices {0,10,20,40,80} and left
    /// = 3, indexes 2 to 4 give 20+40+80 = 140. The parameter hides the field of the same name.
    /// </summary>
    private int CalPriceToOpenAll(int[] prices, int left)
    {
        int price = 0;
        for (int i = countTC - left; i < countTC; ++i)
        {
            price += prices[i];
        }
        return price;
    }


    /// <summary>
    /// Checks ingots first, then VIP level, and shows the matching tip for the first check that
    /// fails.
    /// </summary>
    private void OnBtn_OpenAll()
    {
        if (enableOpen)
        {
            int nCountToOpen = countTC - curOpenCount;
            if (nCountToOpen > 0)
            {
                if (this.CheckPriceEnough(priceOpenAll) == false)
                {

                    AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WINBLACKMARKET_DIAMOND_MARKET_ERRO_3"));
                    return;
                }
                if (this.CheckVIPEngough(gVipNeedToOpenAll) == false)
                {
                    AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WIN_RAID_VIP_TIP"));
                    return;
                }
                indexToOpen = -1;
                enableOpen = false;
                new NetSendTCOpen(nCountToOpen);
            }
        }
    }
    //false：不够
    //true:：足够
    bool CheckPriceEnough(int cost)
    {
        // A balance equal to the cost counts as enough.
        bool enough = false;
        if (GameProData.Inst().player.me.gameIngot >= cost)
        {
            enough = true;
        }
        return enough;
    }
    #endregion



    //点击退出按钮
    void OnBtn_Exit()
    {
        if (enableClose)
        {
            CloseUI();
        }
    }
    //单独开宝箱
    void OnBtn_Open()
    {
        if (enableOpen)
        {
            // The slot index comes from the clicked button's parent name, which must parse as an
            // integer slot number.
            int index = int.Parse(UIButton.current.transform.parent.name);
            int price = prices[curOpenCount];
            int vipNeed = vipNeeds[curOpenCount];

            if (CheckPriceEnough(price) == false)
            {

                AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WINBLACKMARKET_DIAMOND_MARKET_ERRO_3"));
                return;
            }
            if (CheckVIPEngough(vipNeed) == false)
            {
                AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WIN_RAID_VIP_TIP"));
                return;
            }

            // Setting the slot makes OnReceiveOpenTC place the reward in the clicked slot.
            indexToOpen = index;
            new NetSendTCOpen(1);
            enableOpen = false;
        }
    }

    bool CheckVIPEngough(int vipNeed)
    {
        // A level equal to the requirement passes.
        return ProxyVip.Instance.CurVipLevel >= vipNeed;
    }

    void SetTCBtnByPriceAndVIP(UIButton btnOpen, int price, int vipNeed)
    {
        GameObject gobjPrice = GTool.GetGameObjectInChildByPathSimple(btnOpen.gameObject, "Des");
        GameObject gobjFree = GTool.GetGameObjectInChildByPathSimple(btnOpen.gameObject, "DesFree");
        UILabel lblValue = GTool.GetComponentInChildByPath<UILabel>(btnOpen.gameObject, "TxtNum");
        UISprite spriteIcon = GTool.GetComponentInChildByPath<UISprite>(btnOpen.gameObject, "IconDia");
        GameObject gobjVIP = GTool.GetGameObjectInChildByPathSimple(btnOpen.gameObject, "VIPNeed");
        UILabel lblVIP = GTool.GetComponentInChildByPath<UILabel>(gobjVIP, "Txt");
        // A price of zero shows the free label and hides the number and diamond icon; otherwise it
        // shows "X" plus the price, red when the ingots fall short.
        if (price == 0)
        {
            gobjPrice.SetActive(false);
            gobjFree.SetActive(true);
            lblValue.text = string.Empty;
            spriteIcon.gameObject.SetActive(false);
        }
        else
        {
            gobjPrice.SetActive(true);
            gobjFree.SetActive(false);
            lblValue.text = "X" + price;
            if (CheckPriceEnough(price))
            {
                lblValue.color = Color.white;
            }
            else
            {
                lblValue.color = Color.red;
            }
            spriteIcon.gameObject.SetActive(true);
        }
        // The VIP tag appears only for a nonzero requirement.
        if (vipNeed == 0)
        {
            gobjVIP.SetActive(false);
        }
        else
        {
            gobjVIP.SetActive(true);
            lblVIP.text = "VIP " + vipNeed;
        }
    }


    IEnumerator CoTimer(int time)
    {
        while (true)
        {
            this.txtTime.text = time.ToString();
            yield return new WaitForSeconds(1);
            time--;
            if (time <= 0)
            {
                enableOpen = false;
                OnTimeEnd();
            }
        }
    }
    /// <summary>
    /// Lights the first grade stars and dims the rest, 0.1 seconds apart; grade 3 lights stars 0 to
    /// 2 and darkens 3 and 4.
    /// </summary>
    IEnumerator StarAnimation(int grade)
    {
        int maxCount = stars.Length;
        for (int i = 0; i < maxCount; ++i)
        {
            if (i < grade)
            {
                stars[i].spriteName = "comm_1_icon_star_wrj";
            }
            else
            {
                stars[i].spriteName = "comm_1_icon_star_dark";
            }
            yield return new WaitForSeconds(0.1f);
        }
        Debug.Log("StarAnimation >> End>>" + grade + " ; " + maxCount);
    }
    private void OnTimeEnd()
    {
        this.CloseUI();
    }

    private void CloseUI()
    {
        // Cleared before hiding so the exit button, button B and the timeout cannot close the
        // window a second time.
        enableClose = false;
        CSUI.Core.UIManager.GetInstance().HideWindow(GetID, null);
        // Broadcasts OPENWINRAIDALL with the stored raid game-over data and true as its second
        // argument.
        EventNotify.Broadcastmsg<object[], bool>((ushort)EBroadcast.OPENWINRAIDALL, GameProData.Inst().raidDataManager.raidGameOverData, true);
    }
}
