/*
 * Recruit activity panel. It lists the gifts that appear both in the shop's current goods and in
 * home page 110, counts down the activity time and buys a gift when its button is clicked. Init
 * reads the remaining time from the activity's progress, and Update counts down from that moment.
 * Start registers a SHOP_DAILY broadcast that re-applies each item's bought state until OnDestroy
 * releases it. _list and _listshop are filled in step, so index i in one matches index i in the
 * other.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;

public class ActivityRewardRecruitPanel : ActivityRewardPanelBase
{

    /// <summary>
    /// 预设体
    /// </summary>
    public GameObject ItemPref;

    /// <summary>
    /// Grid
    /// </summary>
    public UIGrid Grid;

    public UILabel timeleft;

    private List<ShopData> _listshop;

    private MsgActivityRewardProgress _msgdata;

    private int time;

    private float curtime;

    private List<ActivityRewardRecruitItem> _list = new List<ActivityRewardRecruitItem>();

    public override void Init(ActivityShowData activitydata)
    {
        base.Init(activitydata);

        MsgActivityRewardProgress curProgress = ProxyActivity.Instance.FindProgressesByActivityId(activitydata.ActivityId);
        if (curProgress != null)
        {
            _msgdata = curProgress;
            // Param1 is the remaining time when Init runs, and curtime marks when it was read;
            // with no progress found, both stay 0.
            time = _msgdata.Param1;
            curtime = Time.time;
        }
        if (ItemPref != null)
        {
            ItemPref.gameObject.SetActive(false);
        }
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

    }

    void Start()
    {
        _listshop = new List<ShopData>();
        // 当前请求的数据
        List<MsgReceiveShopListGoods> ListShopData = ProxyShopStore.Instance.ShopGoodsList;
        // 首页表内的商品
        List<ShopData> Dictshop = ProxyShopStore.Instance.GetShopIDListByHomePage(110);
        // 广播实时刷新礼包的状态
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)UpdateDataMsgId.SHOP_DAILY).ToString(), RefreRecruit); 

        // The order follows ListShopData, and a shop id that matches several home-page entries
        // adds each of them.
        for (int i = 0; i<ListShopData.Count;i++) {

            for (int j = 0; j < Dictshop.Count; j++)
            {
                if (ListShopData[i].ShopId == Dictshop[j].ShopID) {
                    _listshop.Add(Dictshop[j]);
                }
            }
        }

        for (int k = 0; k <_listshop.Count; k++)
        {
            var item =CreateItem(_listshop[k]);
            // Each item's buy button leads to onCallback here with that item's ShopData.
            item.onCallback = new Callback<ShopData>(onCallback);
            _list.Add(item);
        }

    }
    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)UpdateDataMsgId.SHOP_DAILY).ToString(), RefreRecruit);
    }
    void Update()
    {
        float a = Time.deltaTime;
        // Remaining time is time minus the whole seconds since Init. Example: time 3000 with 100.7
        // s elapsed gives 2900, which is at least 1440, so GetTimelimDesc is used; 900 would use
        // ParseDataToTimes, and anything below 0 shows 0.
        if (time - (int)(Time.time - curtime) < 0)
        {
            timeleft.text = UITools.ParseDataToTimes(0f,false);
        }
        else if (time - (int)(Time.time - curtime) < 60 * 24)
        {
            timeleft.text = UITools.ParseDataToTimes(time - (int)(Time.time - curtime), false);
        }
        else
        {
            timeleft.text = UITools.GetTimelimDesc(time - (int)(Time.time - curtime));
        }
    }

    private void onCallback(ShopData _shopdata)
    {
        // Once the activity progress is Task_Complete, a purchase is refused with a notice instead
        // of a request.
        if (_msgdata.State == AchievementType.Task_Complete)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("ACTIVITY_NEW_IS_CLOSE"));
            return;
        }
        if (_shopdata != null)
        {
            ReqShopBuyGoods reqdata = new ReqShopBuyGoods();
            reqdata.UserId = GameProData.Inst().player.me.playerID;
            reqdata.GoodsId = _shopdata.ShopID;
            reqdata.GoodsCount = 1;
            // The request is handed to NetSendShopBuyGoods, and the instance is not kept.
            NetSendShopBuyGoods GiftData = new NetSendShopBuyGoods(reqdata);
        }
    }
    private void RefreRecruit(MsgBase msg)
    {
        // Other message types on this channel are ignored.
        var curmsg=msg as MsgShopDailyData;
        if (curmsg != null)
        {
            for (int i = 0; i < _list.Count; i++)
            {
                // Relies on _list[i] having been made from _listshop[i] in Start.
                _list[i].RefreGiftState(_listshop[i].ShopID);
            }
        }
    }
    /// <summary>
    /// 创建Item
    /// </summary>
    /// <param name="dataitem">商品数据</param>
    public ActivityRewardRecruitItem CreateItem(ShopData dataitem)
    {

        ActivityRewardRecruitItem item = ((GameObject)GameObject.Instantiate(ItemPref.gameObject)).GetComponent<ActivityRewardRecruitItem>();

        // Filled before being parented under Grid.
        item.InitData(dataitem);
        item.transform.parent = Grid.transform;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);

        return item;
    }


}
