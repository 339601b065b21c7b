/*
 * Runs a lottery panel for diamond draws. It builds 12 reward slots from a template, fills them
 * from the Tab - 1 entry of ProxyLuckRanage.Instance.diamondData[93], and shows prices, held draw
 * items and luck progress. It also sends single, ten or small-bag draw requests. Results arrive
 * two ways: notify 8002 opens the reward popup at once, while Update polls GameProData's
 * ranageResultList and plays a slot spin (one reward) or a full effect (several) before the popup.
 * Two gates, isClick and allowclick, block repeat clicks while a request is pending; error
 * replies, the end of the spin, closing the popup and insufficient funds reopen them. Initialize
 * runs once from Start, and Refresh later reloads for a new Tab.
 */
using CSUI;
using CSUI.Core;
using Combat;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinLuckRanagePanelManager : MonoBehaviour
{

    public GameObject ItemGroup;
    public GameObject ItemPrefabs;
    /// <summary>
    /// Holds only the 12 visible slots, in creation order, with clones 5, 6, 9 and 10 left out;
    /// slot filling and the spin animation index it directly.
    /// </summary>
    private List<RanageItem> ranageItemList;
    private RanageType _curRanageType = RanageType.diamond_type;
    private int _curIndex;
    private float _cd;
    private const float CD_VALUE = .5f;
    /// <summary>
    /// Next position in _curUpdatelist for InitDataByBigRanageInfo; it wraps to 0 at the list end.
    /// </summary>
    private int _updateIndex;
    public GameObject diamondRanageBackground;
    public UISprite bigRanageItemIcon;
    public UILabel bigRanageItemNumLab;
    public UILabel costvalueByOneFireLab;
    public UILabel costvalueByTenFireLab;
    public UILabel costvalueByTenFireDiscountLab;
    public GameObject DiscountObj;
    public UILabel firstOneFireLab;
    public UISprite oneFireTypeIcon;
    public UISprite tenFireTypeIcon;
    public UILabel expLab;
    public UILabel expLab2;
    public UISlider_BrineRex expSlider;
    public GameObject onceFireBtn;
    public GameObject tenFireBtn;
    public GameObject SamllbagFireBtn; 
    public GameObject helpBtn;
    public UISprite onceFireBtnBg;
    public UISprite tenFireBtnBg;
    public GameObject fireProgress;
    public GameObject effect;
    /// <summary>
    /// The selected entry's diamondList2, shown one item per InitDataByBigRanageInfo call.
    /// </summary>
    private List<RanageData> _curUpdatelist;
    /// <summary>
    /// These defaults of 100 stay in effect until InitData copies the server prices.
    /// </summary>
    private int cost_value_by_one_fire_diamond = 100;
    private int cost_value_by_ten_fire_diamond = 100;
    private int cost_value_by_ten_fire_discount_diamond = 100;
    /// <summary>
    /// Captured from the proxy when the component is created; UpdataRanageServerData replaces it
    /// after notify 8001, so later price and draw logic read the new values.
    /// </summary>
    private RanageServerData _ranageServerData = ProxyLuckRanage.Instance.msgRanageServerData;
    /// <summary>
    /// 1-based selection: every lookup uses Tab - 1, so it must be at least 1 and no greater than
    /// the count of the list it indexes.
    /// </summary>
    private int Tab;
    /// <summary>
    /// Set after Start finishes, so Refresh leaves the rebuild to Initialize until the slots exist.
    /// </summary>
    private bool isInit;
    public UIButton BtnNotice;
    public WinVipNoticePanel NoticePanel;
    private FireType _fireType;
    private GameObject _curPanel;
    /// <summary>
    /// The values double as the draw count sent to the server: Once sends 1, Ten sends 10 and none
    /// sends 0.
    /// </summary>
    private enum FireType
    {
        none = 0,
        Once = 1,
        Ten = 10,
    }

    /// <summary>
    /// Values are compared with the type field of server entries when filtering datalist and
    /// diamondData lists.
    /// </summary>
    private enum RanageType
    {
        gold_type = 1,
        diamond_type = 93,
        Arms = 3,
        ArmsSuper = 4,
    }
    private samllbagFireBtn samllbagFire;

    private void Start()
    {
        // Initialize reads Tab, so a Refresh call made before Start takes effect here.
        Initialize();
        isInit = true;
    }

    private void Update()
    {
        // Polls the shared result queue every frame and takes at most one result per frame.
        UpdateShowRanageResult();
    }

    private void Initialize()
    {
        AddEventListener();
        // Order matters: InitList must build ranageItemList before OnTypeChange fills it, and
        // InitData sets the prices and currid that the label refresh reads.
        InitList();
        InitData();
        UIEventListener.Get(BtnNotice.gameObject).onClick += OnBtnNoticeClick;

        OnTypeChange();
    }
    private void InitList()
    {
        // Enables the template only while cloning, so the 16 copies start active and the template
        // is hidden again. Clones 5, 6, 9 and 10 are hidden and skipped, leaving 12 list entries;
        // for example, clone 7 becomes entry 5 and clone 15 becomes entry 11.
        List<GameObject> items = new List<GameObject>();
        ItemPrefabs.SetActive(true);
        for (int i = 0; i < 16; i++)
        {
            var ga = Instantiate(ItemPrefabs) as GameObject;
            ga.transform.SetParent(ItemGroup.transform, false);
            items.Add(ga);
        }
        ItemPrefabs.SetActive(false);
        ranageItemList = new List<RanageItem>();
        for (int i = 0; i < items.Count; i++)
        {
            GameObject ga = items[i];
            if (i == 5 || i == 6 || i == 9 || i == 10)
            {
                ga.SetActive(false);
            }
            else
            {
                ranageItemList.Add(ga.GetComponent<RanageItem>());
            }
        }
    }

    private void OnDestroy()
    {
        // Mirrors AddEventListener and the BtnNotice handler, so the notify and broadcast
        // registries stop calling into this object.
        DelEventListener();
        UIEventListener.Get(BtnNotice.gameObject).onClick -= OnBtnNoticeClick;
    }

    void OnReceiveSelectResult(MsgBase msg)
    {
        if (msg == null)
            return;
        MsgReceiveRanageByFire mg = msg as MsgReceiveRanageByFire;
        // errorid 8 gives a queued text tip. Any other non-zero errorid opens a dialog whose
        // confirm callback opens recharge when ShowRechargeAble allows it.
        if (mg.errorid != 0)
        {
            if (mg.errorid == 8)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("GASHAPON_ERROR_TIP_1"));
            }
            else
            {
                TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[] { string.Format(LanguageManager.GetText(LanguageKey.WIN_TEAM_RAID_TIPS_7)), string.Empty, "前往充值" }, (obj1) =>
                {
                    if (ProxyPlayer.Instance.ShowRechargeAble())
                        UITools.ShowRecharge();
                }, null);
            }
            // Both click gates reopen on an error reply so another draw can be tried.
            isClick = true;
            allowclick = true;

            return;
        }

        // On success, the small-bag buttons are refreshed against the current smallbag count.
        updataSamllbagFireBtn();
    }


    private void updataSamllbagFireBtn()
    {

        // Returns without changes when the button has no samllbagFireBtn component or diamondData
        // has no key 93.
        samllbagFire = SamllbagFireBtn.GetComponent<samllbagFireBtn>();
        if (samllbagFire == null)
            return;
        if (!ProxyLuckRanage.Instance.diamondData.ContainsKey(93))
        {
            return;
        }
       
        // Slots 2, 1 and 0 of diamondList2 supply three ids that init takes as its cd, Maxnum and
        // freeNum arguments, in that order. The list must hold at least three entries.
        int free = ProxyLuckRanage.Instance.diamondData[93][Tab-1].diamondList2[0].id;
        int badge = ProxyLuckRanage.Instance.diamondData[93][Tab - 1].diamondList2[1].id;
        int max = ProxyLuckRanage.Instance.diamondData[93][Tab - 1].diamondList2[2].id; 
        samllbagFire.init(max,badge,free);
        // The single and ten-draw buttons, hidden in AddEventListener, appear once currSmallbag
        // reaches the value read from slot 1.
        if (GameStaticData.currSmallbag >= badge)
        {
            onceFireBtn.SetActive(true);
            tenFireBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Click gate for the small-bag and video buttons, kept apart from isClick, which gates the
    /// single and ten-draw buttons.
    /// </summary>
    private bool allowclick = true;
    /// <summary>
    /// Id of the Tab - 1 entry among datalist entries of the current type; InitData sets it and the
    /// small-bag and video requests send it.
    /// </summary>
    private int currid;
    private void AddEventListener()
    {
        // Plain assignment replaces any earlier handler, so repeated setup does not stack calls.
        // Both buttons share OnBtnClick, which tells them apart by GameObject name.
        UIEventListener.Get(onceFireBtn).onClick = OnBtnClick;
        var tmpLabel = onceFireBtn.transform.FindChild("Label").GetComponent<UILabel>();
        if (null != tmpLabel)
        {
            tmpLabel.text = "[0c3163]单抽[-]";
        }

        UIEventListener.Get(tenFireBtn).onClick = OnBtnClick;
        tmpLabel = tenFireBtn.transform.FindChild("Label").GetComponent<UILabel>();
        if (null != tmpLabel)
        {
            tmpLabel.text = "[4d2c08]十连抽[-]";
        }

        // The single and ten-draw buttons start hidden; updataSamllbagFireBtn shows them when the
        // smallbag count allows.
        onceFireBtn.SetActive(false);
        tenFireBtn.SetActive(false);
        SamllbagFireBtn.SetActive(true);
       updataSamllbagFireBtn(); 
        ReceiveNotify.Add(8001, UpdataRanageServerData);
        ReceiveNotify.Add(8002, GetRanageResult);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7442).ToString(), OnReceiveSelectResult);
    }

    public void clickSamllbagfireBtn()
    {
        // The first click closes the gate, and further clicks are ignored until an error reply or
        // the end of the spin reopens it. The request carries _fireType as it stands, which stays
        // none (0) unless OnBtnClick set it earlier.
        if (allowclick)
            allowclick = !allowclick;
        else
        {
            return;
        }
        new NetSendRanageByFireNew(currid,(int)_fireType);
    }
    public void ClickSeeVedioButton()//第三方看视频
    {
        if (allowclick)
            allowclick = !allowclick;
        else
        {
            return;
        }
        PhonePlatformEvent.PlatformSendAdType(104, 0, currid, (int)_fireType);
    }

    private void DelEventListener()
    {
        // Released with the same ids and handlers registered in AddEventListener; any mismatch
        // would leave callbacks pointing at this object.
        ReceiveNotify.Release((ushort)8001, UpdataRanageServerData);
        ReceiveNotify.Release((ushort)8002, GetRanageResult);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7442).ToString(), OnReceiveSelectResult);
    }
    public void Refresh(int Id)
    {
        // Tab is stored even before Start, and Initialize then uses it. After Start, prices, slots
        // and labels are rebuilt for the new tab.
        Tab = Id;
        if (isInit)
        {
            InitData();
            OnTypeChange();
        }
    }
    private void InitData()
    {
        cost_value_by_one_fire_diamond = _ranageServerData.costByOneFireDiamond;
        // The ten-draw list price is ten single prices, so 100 becomes 1000. The discount price is
        // the server ten-draw price, halved with truncation only outside Vietnamese, when the
        // first-ten flag is 0 and the type is not diamond: 901 gives (int)450.5f = 450.
        cost_value_by_ten_fire_diamond = cost_value_by_one_fire_diamond * 10;
        if (LanguageManager.CurrentLanguage == Language.viVn)
            cost_value_by_ten_fire_discount_diamond = _ranageServerData.costByTenFireDiamond;
        else if (_ranageServerData.bIsFirstTenDiamond == 0 && _curRanageType != RanageType.diamond_type)
        {
            cost_value_by_ten_fire_discount_diamond = (int)(_ranageServerData.costByTenFireDiamond * .5f);
        }
        else
        {
            cost_value_by_ten_fire_discount_diamond = _ranageServerData.costByTenFireDiamond;
        }
        // Hides any draw effect still showing from before.
        effect.gameObject.SetActive(false);
        RefreshExp();


        if (_ranageServerData != null)
        {
            // datalist is filtered to entries of the current type, and the Tab - 1 filtered entry
            // supplies currid. With an empty datalist, currid keeps its previous value.
            List<msgRanageServerData> dataList = _ranageServerData.datalist;
            List<msgRanageServerData> sonalist = null;
            if (dataList.Count > 0)
            {
                sonalist = new List<msgRanageServerData>();
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (dataList[i].type == (int)_curRanageType)
                    {
                        sonalist.Add(dataList[i]);
                    }
                }
            }


            if (sonalist != null)
            {
                currid = sonalist[Tab - 1].Id;
            }
        }
    }

    private void GotoShop()
    {
        // Opens the shop with this panel as the window to return to. It then shows the purchase
        // popup for item 8080401 after a ten-draw or 8080301 otherwise.
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinShop, HudType.WinLuckRangePanel, null);
        UIShopManager shopManager = CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.NewWinShop) as UIShopManager;
        if (shopManager != null)
        {
            UIModelManager.Instance.SetModelActive(true);
            UIModelManager.Instance.ToPositionAndScale(-0.65f, 0.04f, 1f, .5f);
            int itemId = 0;
            if (_fireType == FireType.Ten)
            {
                itemId = 8080401;
            }
            else
            {
                itemId = 8080301;
            }
            ShopData shopData = ProxyShopStore.Instance.GetShopDataByItemId(itemId);
            shopManager.ShowPopRoot(shopData);
            shopManager.UIShopRightPanel.UIDetailsPanel.SetClose(false);
        }
    }

    private void OnBtnClick(GameObject gameObj)
    {

        // isClick closes on the first click and reopens through ChangeClickState, an error reply,
        // a funds shortage or the end of the spin. HelpBtn returns before any request, and an
        // unknown name maps to none and sends nothing.
        if (isClick)
            isClick = !isClick;
        else
        {
            return;
        }
        switch (gameObj.name)
        {
            case "OnceFireBtn":
                _fireType = FireType.Once;
                break;
            case "TenFireBtn":
                _fireType = FireType.Ten;
                break;
            case "HelpBtn":
                return;
            default:
                _fireType = FireType.none;
                break;
        }

        if (_fireType != FireType.none)
        {
            SendFireMsg();
        }
    }

    /// <summary>
    ///  抽卡公示按钮
    /// </summary>
    /// <param name="clickObj"></param>
    private void OnBtnNoticeClick(GameObject clickObj)
    {
        if (this.NoticePanel != null)
        {
            this.NoticePanel.Show(WinVipNoticePanel.NoticeType.luckRange, string.Empty);
        }
    }

    private bool _isClick = true;
    public bool isClick = true;
    /// <summary>
    /// 发送抽卡消息
    /// </summary>
    private void SendFireMsg()
    { 
        int mb = (int)_fireType;
        int costValue = 0;
        CsItemData itemData = null;
        // Holding at least one matching prop item (8080101 or 8080201 for gold, 8080301 or 8080401
        // for diamond) makes the cost 0. For gold, a single draw is also free while
        // bIsFirstSingleGold is 0.
        if (_curRanageType == RanageType.gold_type)
        {
            if (_fireType == FireType.Ten)
            {
                costValue = _ranageServerData.costByTenFireGold;
                itemData = ServerItemData.Inst().GetPropItemData(8080201);
                if (itemData != null && itemData.Num > 0)
                    costValue = 0;
            }
            else
            {
                costValue = _ranageServerData.costByOneFireGold;
                if (_ranageServerData.bIsFirstSingleGold == 0)
                {
                    costValue = 0;
                }
                itemData = ServerItemData.Inst().GetPropItemData(8080101);
                if (itemData != null && itemData.Num > 0)
                    costValue = 0;
            }
        }
        else if (_curRanageType == RanageType.diamond_type)
        {
            if (_fireType == FireType.Ten)
            {
                costValue = _ranageServerData.costByTenFireDiamond;
                itemData = ServerItemData.Inst().GetPropItemData(8080401);
                if (itemData != null && itemData.Num > 0)
                    costValue = 0;
            }
            else
            {
                costValue = _ranageServerData.costByOneFireDiamond;
                itemData = ServerItemData.Inst().GetPropItemData(8080301);
                if (itemData != null && itemData.Num > 0)
                    costValue = 0;
            }
        }


        // The funds checks use the chosen cost, so a draw paid by item passes with cost 0. On a
        // shortage only isClick is reopened.
        if (_curRanageType == RanageType.gold_type)
        {
            if (!GTool.JudgeGlodEnough(costValue))
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WINLUCK_TEXT_GOLD") });
                isClick = true; 
                return;
            }
        }
        else if (_curRanageType == RanageType.diamond_type)
        {
            if (!GTool.JudgeDiamondEnough(costValue))
            {
                GameProData.Inst().ShowDiamondInsufficient(string.Empty);
                isClick = true; 
                return;
            }
        }


        // Repeats InitData's filtering, but the id is recomputed from the current Tab into a local
        // instead of being read from the currid field.
        if (_ranageServerData != null)
        {
            List<msgRanageServerData> dataList = _ranageServerData.datalist;
            List<msgRanageServerData> sonalist = null;
            if (dataList.Count > 0)
            {
                sonalist = new List<msgRanageServerData>();
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (dataList[i].type == (int)_curRanageType)
                    {
                        sonalist.Add(dataList[i]);
                    }
                }
            }


            if (sonalist != null)
            {
                 int currid = sonalist[Tab - 1].Id;
                new NetSendRanageByFireNew(currid, (int)_fireType);
                 
            }
        }
    }
    
    private void OnTypeChange()
    {
        // Always selects diamond_type. Slots and the big-item list load before the price labels,
        // then isClick reopens.
        _curRanageType = RanageType.diamond_type;
        RefreshByCurRangeType();
        RefreshByCostType();
        isClick = true;
    }

    private void OnEnable()
    {
        // Rebuilds the price labels each time the panel is enabled, so held item counts match the
        // inventory.
        RefreshByCostType();
    }

    private void RefreshByCurRangeType()
    {
        InitDataByDiamondType();
        InitDataByBigDiamondType();
    }

    private void RefreshExp(  )
    {
        // Finds the luck counter whose Id equals the Tab - 1 entry of diamondData[93]. For
        // example, Count 30 with SumCount 120 sets the slider to 0.25 and the labels to "30" and
        // "/120". Nothing changes when no counter matches.
        List<msgRanageServerData> dataList = ProxyLuckRanage.Instance.diamondData[93];
        MsgReceiveRanageServerLuckCount msg = ProxyLuckRanage.Instance.msgServerLuckCount;
        if (dataList != null)
        {
            for (int i = 0; i < dataList.Count; i++)
            { 
                for (int j = 0; j < msg.list.Count; j++)
                {
                    if (msg.list[j].Id == dataList[Tab - 1].Id)
                    {
                        float cur = msg.list[j].Count;
                        float max = msg.list[j].SumCount;
                        expSlider.value = cur / max;
                        expLab.text = msg.list[j].Count.ToString();
                        expLab2.text = "/" + msg.list[j].SumCount;
                    }
                }
            }
        } 
        
    }

    /// <summary>
    /// 更新抽卡价格信息
    /// </summary>
    private void RefreshByCostType()
    {
        // single and tenth record whether a held item pays for that draw; they later choose the
        // item icon over the diamond icon.
        bool single = false;
        bool tenth = false;
        CsItemData itemData = null;

        DiscountObj.SetActive(false);
        if (_ranageServerData.bIsFirstSingleDiamond == 0 && _curRanageType != RanageType.diamond_type)
        {
            firstOneFireLab.text = LanguageManager.GetText("WINLUCK_TEXT_FIRST_FREE");
            costvalueByOneFireLab.text = string.Empty;
            oneFireTypeIcon.gameObject.SetActive(false);
        }
        else
        {
            firstOneFireLab.text = string.Empty;

            // Holding item 8080301 shows its count, for example "x3", in place of the diamond
            // price.
            itemData = ServerItemData.Inst().GetPropItemData(8080301);
            if (itemData != null && itemData.Num > 0)
            {
                single = true;
                costvalueByOneFireLab.text = "x" + itemData.Num;
            }
            else
                costvalueByOneFireLab.text = cost_value_by_one_fire_diamond.ToString();
        }
        itemData = ServerItemData.Inst().GetPropItemData(8080401);
        if (itemData != null && itemData.Num > 0)
        {
            tenth = true;
            costvalueByTenFireLab.text = "x" + itemData.Num;
            DiscountObj.SetActive(false);
        }
        else
        {
            // The discount badge shows only when parameter 158 exists and its num[0] is non-zero.
            Parameter parame = VirtualData.Inst.parameter.GetDataByID(158);
            if (parame != null)
            {
                int num = (int)parame.num[0];
                DiscountObj.SetActive(num == 0 ? false : true);
            }
            costvalueByTenFireLab.text = cost_value_by_ten_fire_diamond.ToString();
            if (LanguageManager.CurrentLanguage == Language.viVn)
                costvalueByTenFireDiscountLab.text = cost_value_by_ten_fire_discount_diamond.ToString();
            else if (_ranageServerData.bIsFirstTenDiamond == 0 && _curRanageType != RanageType.diamond_type)
            {
                // Shows the full server price struck through, followed by the halved price, for
                // example "[s]900[/s](450)".
                costvalueByTenFireDiscountLab.text = string.Concat("[s]" , _ranageServerData.costByTenFireDiamond , "[/s]" , "("+ cost_value_by_ten_fire_discount_diamond.ToString() +")");
            }
            else
            {
                costvalueByTenFireDiscountLab.text = cost_value_by_ten_fire_discount_diamond.ToString();
            }
        }

        // Item icons get a fixed 55x34 size; diamond icons use MakePixelPerfect, or 40x32 for the
        // ten-draw one.
        if (single)
        {
            oneFireTypeIcon.atlas = UITools.UpdateAtlas("icon_5_zuanshi_danchou");
            oneFireTypeIcon.spriteName = "icon_5_zuanshi_danchou";
            oneFireTypeIcon.width = 55;
            oneFireTypeIcon.height = 34;
        }
        else
        {
            oneFireTypeIcon.atlas = UITools.UpdateAtlas("icon_5_icon_diamond_ns");
            oneFireTypeIcon.spriteName = "icon_5_icon_diamond_ns";
            tenFireTypeIcon.MakePixelPerfect();

            if (_ranageServerData.bIsFirstSingleDiamond == 0 && _curRanageType != RanageType.diamond_type)
            {
                oneFireTypeIcon.spriteName = string.Empty;
            }
            else
            {
                oneFireTypeIcon.spriteName = "icon_5_icon_diamond_ns";
                oneFireTypeIcon.MakePixelPerfect();
            }
        }
        if (tenth)
        {
            tenFireTypeIcon.atlas = UITools.UpdateAtlas("icon_5_zuanshi_shilian");
            tenFireTypeIcon.spriteName = "icon_5_zuanshi_shilian";
            tenFireTypeIcon.MakePixelPerfect();
            tenFireTypeIcon.width = 55;
            tenFireTypeIcon.height = 34;
        }
        else
        {
            tenFireTypeIcon.atlas = UITools.UpdateAtlas("icon_5_icon_diamond_big");
            tenFireTypeIcon.spriteName = "icon_5_icon_diamond_big";
            tenFireTypeIcon.width = 40;
            tenFireTypeIcon.height = 32;
        }
    }

    private void UpdateFireBtnInfo(UILabel label, UISprite sp, UISprite btnBg)
    {
        int btnWidth = btnBg.width;
        int lbWidth = label.width;
        int spWidth = sp.width;
        int totalWidth = lbWidth + spWidth;

        // Centres the icon-plus-label group. A 200-wide button, 60-wide label and 40-wide sprite
        // give a total of 100 and offsetX = -100 + 50 = -50, so the sprite sits at x -50 and the
        // label at -10; both take the sprite's y and z.
        int offsetX = (int)(-btnWidth * .5f + (btnWidth - totalWidth) * .5f);
        sp.transform.localPosition = new Vector3(offsetX, sp.transform.localPosition.y, sp.transform.localPosition.z);
        label.transform.localPosition = new Vector3(offsetX + spWidth, sp.transform.localPosition.y, sp.transform.localPosition.z);
    }

 

    private void InitDataByDiamondType()
    {
        fireProgress.SetActive(false);
        BtnNotice.gameObject.SetActive(true);
        diamondRanageBackground.SetActive(true);

        int Index = Tab;
        // Slots come from the Tab - 1 entry of diamondData[93] after filtering by the current
        // type. Its diamondList1 must hold at least as many items as ranageItemList (12).
        List<msgRanageServerData> commindataList = ProxyLuckRanage.Instance.diamondData[93];
        List<msgRanageServerData> dataList = null;
        if (commindataList.Count > 0)
        {
            dataList = new List<msgRanageServerData>();
            for (int i = 0; i < commindataList.Count; i++)
            {
                if (commindataList[i].type == (int)_curRanageType)
                {
                    dataList.Add(commindataList[i]);
                }
            }
        }
       
        if (dataList != null)
        {
            msgRanageServerData serverdata = dataList[Index - 1];
            if (serverdata != null)
            {
                InitDataByRanageItemList(serverdata.diamondList1, true);
            }
        }
    }

    private void InitDataByRanageItemList(List<RanageData> list, bool goldbackground = false)
    {
        RanageItem item = null;
        RanageData itemData = null;

        // Slot i gets list[i] after InitData, so slot positions follow the server list order.
        for (int i = 0; i < ranageItemList.Count; i++)
        {
            item = ranageItemList[i];
            itemData = list[i];
            itemData.InitData();
            item.Config(itemData, i,LUCKPANELTYPE.DIAMOND);
            
        }
    }

    private void InitDataByBigDiamondType()
    {
        int Index = Tab;
        // Indexes diamondData[93] without type filtering, so it picks the same entry as
        // InitDataByDiamondType only while every entry has the diamond type.
        List<msgRanageServerData> dataList = ProxyLuckRanage.Instance.diamondData[93];
        if (dataList != null)
        {
            msgRanageServerData serverdata = dataList[Index - 1];
            if (serverdata != null)
            {
                _curUpdatelist = serverdata.diamondList2;
            }
        }


    }

    private void InitDataByBigRanageInfo()
    {
        // Shows one item per call, round-robin: with 3 items and _updateIndex 2, item 2 is shown
        // and the index wraps to 0. An item with id 0 still advances the index but leaves the
        // display unchanged.
        if (_curUpdatelist == null)
            return;
        if (_updateIndex >= _curUpdatelist.Count)
        {
            _updateIndex = 0;
        }
        RanageData item = null; 
        item = _curUpdatelist[_updateIndex];
        _updateIndex++;
        if (item.id == 0)
        {
            return;
        }
        if (_updateIndex >= _curUpdatelist.Count)
        {
            _updateIndex = 0;
        }
        Debug.LogError(item.id);
        item.InitData();
        UIAtlas atlas = UITools.UpdateAtlas(item.GetSpriteName());
        bigRanageItemIcon.spriteName = item.GetSpriteName();
        bigRanageItemIcon.atlas = atlas;
        // A num of -1 shows the permanent text; other values are formatted by ParseDataToTimes
        // with the item type.
        bigRanageItemNumLab.text = item.num == -1 ? LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_PERMANENT) : UITools.ParseDataToTimes(item.num, item.type);
    }

    private void UpdataRanageServerData()
    {
        // Handler for notify 8001. It takes the proxy's new snapshot, then recomputes prices,
        // labels and luck progress, in that order, because the labels read the prices InitData
        // sets.
        _ranageServerData = ProxyLuckRanage.Instance.msgRanageServerData;
        InitData();
        RefreshByCostType();
        RefreshExp();
    }

    private void GetRanageResult()
    {
        // Handler for notify 8002. It shows the popup straight away with no slot animation and
        // skips id-0 entries.
        List<RanageData> getRanageDataList = GameProData.Inst().getRanageDataList;

        RanageData elem = null;
        List<RanageData> ranageDataList = new List<RanageData>();
        for (int i = 0; i < getRanageDataList.Count; i++)
        {
            elem = getRanageDataList[i];
            if (elem.id == 0)
                continue;
            elem.InitData();
            ranageDataList.Add(elem);
        }
        ShowResultByFire(ranageDataList);
        RefreshExp();
    }

    private void ShowResultByFire(List<RanageData> ranageDataList)
    {
        // Each non-zero id becomes a tip. The popup gets [0, tip array] and calls ChangeClickState
        // when done, reopening isClick. With no tips, no popup opens.
        List<object> objList = new List<object>();
        RanageData eleData = null;
        for (int i = 0; i < ranageDataList.Count; i++)
        {
            eleData = ranageDataList[i];
            GetReward(ref objList, eleData);
        }
        if (objList.Count > 0)
        {
            object[] objs = new object[2];
            objs[0] = 0;
            objs[1] = objList.ToArray();
            TipPropSubWin.ShowPropReward(objs, ChangeClickState);
        }
    }

    private void GetReward(ref List<object> lst, RanageData elem)
    {
        if (elem == null)
        {
            return;
        }

        TipsUibase tip = null;
        if (elem.id != 0)
        {
            tip = GetRewardElem(elem.id, elem.num);
            if (tip != null) lst.Add(tip);
        }
        return;
    }
    private TipsUibase GetRewardElem(int id, int count)
    {
        if (id != 0)
        {
            TipsUibase tipsUIbase = new TipsUibase();
            // Returns null for id 0 or when tipsUIbase is null after the lookup; otherwise the
            // count is copied onto the tip.
            EquipTool.GetTipsUIBaseByID(id, ref tipsUIbase);
            if (tipsUIbase != null)
            {
                tipsUIbase.num = count;
            }
            else
            {
                return null;
            }
            return tipsUIbase;
        }
        return null;
    }

    private void UpdateShowRanageResult()
    {
        // Takes the oldest queued result and removes it before processing, so each result is shown
        // once.
        if (GameProData.Inst().ranageResultList.Count > 0)
        {
            RanageResult result = GameProData.Inst().ranageResultList[0];
            List<RanageData> ranageDataList = new List<RanageData>(result.list.ToArray());
            GameProData.Inst().ranageResultList.RemoveAt(0);
            GetRanageResult(ranageDataList);
        }
    }

    private void GetRanageResult(List<RanageData> getRanageDataList)
    {
        RanageData elem = null;
        List<RanageData> ranageDataList = new List<RanageData>();
        for (int i = 0; i < getRanageDataList.Count; i++)
        {
            elem = getRanageDataList[i];
            if (elem.id == 0)
                continue;
            elem.InitData();
            ranageDataList.Add(elem);
        }
        // Exactly one real reward spins the highlight to the first slot whose item id matches; if
        // no slot matches, nothing starts. Any other count plays the full effect.
        if (ranageDataList.Count == 1)
        {
            for (int i = 0; i < ranageItemList.Count; i++)
            {
                if (ranageItemList[i].data.id == ranageDataList[0].id)
                {
                    StartCoroutine(coRotateEff(i,ranageDataList));
                    break;
                }
            }
        }
        else
        {
            StartCoroutine(EffectPlayEnd(ranageDataList));
        }
    }
    private IEnumerator coRotateEff(int Index,List<RanageData> ranageDataList)
    {
        // Visiting order over the 12 slot entries; every value must be below ranageItemList.Count.
        // Round is 2 or 3, because the int Random.Range excludes its upper bound. Fast laps take
        // 0.1 s per slot (2.4 s for two laps), then a 0.4 s-per-slot lap stops on Index.
        int[] indexs = new int[] { 0,1,2,3,5,7,11,10,9,8,6,4};
        int Round = 2 + UnityEngine.Random.Range(0, 2);
        for (int m = 0; m < Round; m++)
        {
            for (int i = 0; i < ranageItemList.Count; i++)
            {
                ranageItemList[indexs[i]].hight.gameObject.SetActive(true);
                if (Clip != null)
                    AudioSource.PlayClipAtPoint(Clip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
                yield return new WaitForSeconds(0.1f);
                ranageItemList[indexs[i]].hight.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < ranageItemList.Count; i++)
        {
            ranageItemList[indexs[i]].hight.gameObject.SetActive(true);
            if (Clip != null)
                AudioSource.PlayClipAtPoint(Clip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
            yield return new WaitForSeconds(0.4f );
            ranageItemList[indexs[i]].hight.gameObject.SetActive(false);
            if (Index == indexs[i])
            {
                // The stopping slot stays lit for 0.7 s before the popup opens, and then both
                // click gates reopen.
                testitem = ranageItemList[indexs[i]];
                testitem.hight.gameObject.SetActive(true);
                break;
            }
        }
        yield return new WaitForSeconds(.7f);
        ShowResultByFire(ranageDataList);
        testitem.hight.gameObject.SetActive(false);
        isClick = true;
        allowclick = true;
    }
    /// <summary>
    /// The slot coRotateEff leaves lit until the reward popup is shown.
    /// </summary>
    private RanageItem testitem;
    /// <summary>
    /// Optional tick sound for each highlight step; skipped when null.
    /// </summary>
    public AudioClip Clip;
    private IEnumerator EffectPlayEnd(List<RanageData> ranageDataList)
    {

        SimpleAudioManager.PlaySound("Audios/fight_go", false, false, "AudioSource");
        // Turning the effect off and on restarts it even if it is still active; rewards appear
        // after the 2.8 s wait.
        effect.gameObject.SetActive(false);
        effect.gameObject.SetActive(true);
        yield return new WaitForSeconds(2.8f); 
        effect.gameObject.SetActive(false);
        ShowResultByFire(ranageDataList);

        RefreshExp();
    }

    private void ChangeClickState()
    {
        // Popup close callback; it reopens isClick only.
        isClick = true;
    }
}
