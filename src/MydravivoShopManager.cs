/*
 * Shows a shop panel of up to six goods taken from GameProData.mydravivoDataList, with a refresh
 * button that uses free refreshes before paid ones and a countdown that restores free refreshes.
 * Start hides the template, subscribes to GameProData events, builds the slot copies and fills
 * them. The list-changed event only raises a flag, and Update rebuilds the list on the next frame.
 * The free-refresh count is shared with GameProData: ShowMydravivoGoodsList reads it and Destroy
 * writes it back. Clicking a slot or the refresh button builds a network request object carrying
 * the goods id or the refresh type.
 */
using UnityEngine;
using System.Collections.Generic;

public class MydravivoShopManager : BaseWin
{
    /// <summary>
    /// Number of slot copies InitData makes; ShowMydravivoGoodsList fills them in order from index
    /// 0.
    /// </summary>
    const int Max_Count = 6; //最大商品个数
    public GameObject refreshButton;//刷新按钮
    public UILabel freeLabel;
    public UILabel costLabel;//刷新费用
    public UILabel cooltimeLabel;
    public UILabel freeBuyTipLabel;
    public UIGrid itemContain;//容器
    public Transform cloneItem;//商品预制
    private List<Transform> _itemList;//商品列表

    #region 刷新逻辑参数

    //三个免费的刷新时间
    private const int MAX_FREE_COUNT = 3;
    /// <summary>
    /// The value set here is replaced by GameProData's count in ShowMydravivoGoodsList and written
    /// back to GameProData on destroy.
    /// </summary>
    private int _curFreeRefresCount = 3;//免费刷新次数
    /// <summary>
    /// In seconds; UpdateByFreeCoolTime takes one off per tick.
    /// </summary>
    const int COOL_TIMER = 3600;//免费刷新CD时间
    private double _delayTimeSeconds;//本地时间间隔
    /// <summary>
    /// Timestamp of the last countdown tick; it starts at 0, so the first tick happens on the first
    /// frame with a positive cooldown.
    /// </summary>
    private long _oldTime;
    /// <summary>
    /// Seconds left until one free refresh is restored; any positive value keeps the countdown
    /// running.
    /// </summary>
    private int _freeRefreshCD;
    private int _curExchangeGoodsId;//当前兑换的商品id
    /// <summary>
    /// Raised by the event handler and cleared in Update, so any number of events within one frame
    /// cause a single rebuild.
    /// </summary>
    private bool _isUpdateList;

    #endregion

    void Start()
    {
        // The template stays hidden so that only its clones show in the grid.
        cloneItem.gameObject.SetActive(false);
        AddEventListener();
        InitData();
        ShowMydravivoGoodsList();
    }

    void Update()
    {
        UpdateByFreeCoolTime();

        if (_isUpdateList)
        {
            ShowMydravivoGoodsList();
            _isUpdateList = false;
        }
    }

    void OnDestroy()
    {
        Destroy();
    }

    void Destroy()
    {
        // Both handlers are removed so GameProData no longer calls into this destroyed window.
        GameProData.Inst().OnUpdateMydravivoShopList -= OnUpdateShopList;
        GameProData.Inst().OnExchangeSucceed -= OnExchangeSucceed;
        //设置免费刷次数
        GameProData.Inst().freeRefreshCount = _curFreeRefresCount;
    }

    #region 监听函数

    void AddEventListener()
    {
        UIEventListener.Get(refreshButton).onClick = OnClick;
        GameProData.Inst().OnUpdateMydravivoShopList += OnUpdateShopList; //监听商店刷新
        GameProData.Inst().OnExchangeSucceed += OnExchangeSucceed;
    }

    void OnUpdateShopList()
    {
        _isUpdateList = true;
    }

    void OnExchangeSucceed()
    {
    }

    #endregion

    void InitData()
    {
        // Each slot gets the buy callback and stays hidden until ShowMydravivoGoodsList gives it
        // data.
        _itemList = GTool.GetListByCloneItem(itemContain.transform, cloneItem, Max_Count);
        Transform item = null;
        MydravivoGoodsItem gItem = null;
        for (int i = 0; i < _itemList.Count; i++)
        {
            item = _itemList[i];
            gItem = item.GetComponent<MydravivoGoodsItem>();
            gItem.Callback = OnSendConversionGoods;
            item.gameObject.SetActive(false);
        }

        item = null;
        gItem = null;

        // _freeRefreshCD is still 0 here, so UpdataRefreshInfo takes its restore branch: the count
        // goes 3 → 4, is clamped back to 3, and the cooldown label is hidden.
        _curFreeRefresCount = MAX_FREE_COUNT;
        UpdataRefreshInfo();
    }

    //显示商品
    public void ShowMydravivoGoodsList()
    {
        // Replaces the local count, so the value set by InitData during Start lasts only until
        // this call.
        _curFreeRefresCount = GameProData.Inst().freeRefreshCount; //更新刷新次数
        UpdateRefreshBtn();

        //刷新冷却时间
        _freeRefreshCD = GameProData.Inst().freeRefreshCoolTimer - GTool.GetCurTimeStamp();
        if (_freeRefreshCD > 0)
        {
            cooltimeLabel.gameObject.SetActive(true);
        }
        
        List<MydravivoDataByServer> list = GameProData.Inst().mydravivoDataList;
        int j = 0;
        Transform item = null;
        MydravivoGoodsItem gItem = null;
        MydravivoDataByServer data = null;
        // itemCount bounds the hiding of slots left unused after the loop.
        int itemCount = _itemList.Count;
        // Entries with id 0 are skipped, and non-empty ones are packed into slots from 0 upward; j
        // counts the slots filled.
        for (int i = 0,cnt = list.Count; i < cnt; i++)
        {
            data = list[i];
            if (data.mydravivoGoodsId == 0) continue;
            item = _itemList[j];
            gItem = item.GetComponent<MydravivoGoodsItem>();
            gItem.InitData(data);
            gItem.gameObject.SetActive(true);
            j++;
        }
        for (; j < itemCount; j++) _itemList[j].gameObject.SetActive(false);

        item = null;
        gItem = null;
        data = null;
    }

    //刷新神秘商店
    void OnClick(GameObject gameObj) {
        // Type 0 means a free refresh and 1 a diamond refresh. Only a free refresh taken at the
        // full count of 3 starts the 3600-second cooldown, because below 3 it is already running.
        // For example, 3 → 2 with CD 3600, and 2 → 1 leaves CD as it is. At 0 the type becomes 1
        // and the count does not change.
        int type = 0;
        if (_curFreeRefresCount > 0)
        {
            if (_curFreeRefresCount == MAX_FREE_COUNT)
            {
                _freeRefreshCD = COOL_TIMER;
                cooltimeLabel.gameObject.SetActive(true);
            }
            _curFreeRefresCount--;
        }
        else
        {
            type = 1;
        }
        UpdateRefreshBtn();
        OnSendRefreshShop(type);
    }

    //更新刷新按钮状态
    void UpdateRefreshBtn()
    {
        // The free label shows while free refreshes remain, and the cost label shows otherwise.
        freeLabel.gameObject.SetActive(_curFreeRefresCount > 0 ?true : false);
        costLabel.gameObject.SetActive(_curFreeRefresCount > 0 ? false : true);
        freeBuyTipLabel.text = LanguageManager.GetText("NEWWINSHOP_LABEL_FREEBUY") + _curFreeRefresCount;
    }

    /// <summary>
    /// While the cooldown is positive, shows the remaining time. At zero it restores one free
    /// refresh, capped at 3, and restarts the 3600-second cooldown if still below the cap. For
    /// example, count 1 with CD at 0 becomes count 2 with CD 3600.
    /// </summary>
    void UpdataRefreshInfo()
    {
        if (_freeRefreshCD > 0)
        {
            cooltimeLabel.text =  LanguageManager.GetText("NEWWINSHOP_LABEL_COOLTIME") + GTool.FormatTime(_freeRefreshCD, true);
        }
        else
        {
            ++_curFreeRefresCount;
            _curFreeRefresCount = (_curFreeRefresCount > MAX_FREE_COUNT) ? MAX_FREE_COUNT : _curFreeRefresCount;
            if (_curFreeRefresCount < 3)
            {
                _freeRefreshCD = COOL_TIMER;
                cooltimeLabel.gameObject.SetActive(true);
            }
            else
            {
                cooltimeLabel.gameObject.SetActive(false);
            }
            UpdateRefreshBtn();
        }
    }

    //以倒计时去做不科学，放服务器上做免费刷新CD，下次请求的时候会返回到GameProData类
    void UpdateByFreeCoolTime() {
        // A tick needs the timestamp to have moved by at least 1 since _oldTime, and each tick
        // subtracts exactly one second, however long the gap.
        if (_freeRefreshCD > 0)
        {
            long time = GTool.GetCurTimeStamp();
            if ((time - _oldTime) >= 1)
            {
                _freeRefreshCD--;
                UpdataRefreshInfo();
                _oldTime = time;
            }
        }
    }

    /// <summary>
    /// Type 0 builds the free-refresh request; any other value builds the diamond one.
    /// </summary>
    void OnSendRefreshShop(int type = 0) {
        if (type == 0)//免费刷新
        {
            NetSendRefreshShopByFree request = new NetSendRefreshShopByFree();
        }
        else //钻石刷新
        {
            NetSendRefreshShopByDiamond request = new NetSendRefreshShopByDiamond();
        }
    }

    /// <summary>
    /// Installed as the callback of every slot in InitData; it records the chosen goods id before
    /// building the buy request.
    /// </summary>
    void OnSendConversionGoods(int goodsId) {
        _curExchangeGoodsId = goodsId;
        NetSendBuyMydravivoGoods request = new NetSendBuyMydravivoGoods(_curExchangeGoodsId);
    }
}
