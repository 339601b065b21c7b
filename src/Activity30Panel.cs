/*
 * Builds and drives the monthly sign-in calendar. ShowDailyItemList creates one
 * ActivityDailyDataInfo cell per day of YearMonth, using the checkins table and the per-day states
 * from CalculateDailyItemList. It also sets the claim buttons. After a claim reply arrives through
 * the broadcast listener, OnGetLandingPrize recomputes the states and greys out the claimed cell.
 * It collects rewards into the parallel props/nums lists through RewardItem, shows the reward tip,
 * and then clears those lists.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Broadcast;
using CSUI.Core;

public class Activity30Panel : ActivityPanelBase
{
    /// <summary>
    /// 预制体
    /// </summary>
    public GameObject DailyItemPrefab;

    /// <summary>
    /// UI展板
    /// </summary>
    public GameObject ItemInfoPanel;

    //天数
    public UILabel Daily;

    //连续签到定义的天数
    private int ContinuousRegistration = 0;

    /// <summary>
    /// Filled in step with vCheckManageList (one entry per created cell), so both lists can be
    /// indexed by the same claim index in OnGetLandingPrize.
    /// </summary>
    private List<ActivityDailyDataInfo> vItemManagerList = new List<ActivityDailyDataInfo>();
    private List<Checkins> vCheckManageList = new List<Checkins>();
    // 领取按钮
    public GameObject mBtn;

    //双倍领取按钮
    public GameObject DoubleBtn;

    //领取按钮的sp图片
    public UISprite btnsp;

    //双倍领取按钮的sp图片
    public UISprite DoubuleBtnSp;

    public UIGrid DailyGrid;

    public UIGrid WireframeGrid;

    //道具表
    private List<int> props = new List<int>();
    //道具数量
    private List<int> nums = new List<int>();



    /// <summary>
    /// The template prefab is hidden so that only its clones appear in the grid. The double-reward
    /// button is shown only when OpenAdvertise equals 1.
    /// </summary>
    void Start()
    {
        DailyItemPrefab.SetActive(false);
        ShowDailyItemList();
        DoubleBtn.SetActive(GameStaticData.OpenAdvertise == 1); 

        // The key is the message enum converted to UInt16 and then to a string. OnDestroy must
        // build the same key to release this listener.
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MessageName.GetActivityDailyMsg).ToString(), OnGetLandingPrize);
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MessageName.GetActivityDailyMsg).ToString(), OnGetLandingPrize);
    }
    //计算本月连续签到
    private int[] CalculateDailyItemList(ref int daysign)
    {
        List<int> result = new List<int>();

        // Walks the days up to DailyFlag. Each earlier signed day adds a 0 entry and increments
        // daysign; earlier unsigned days add nothing. The last index is treated as today and adds
        // one entry of 0 or 1.
        for (int i = 0; i < GameStaticData.DailyFlag; i++)
        {
         
            if (i < GameStaticData.DailyFlag - 1)
            {
                if (GameStaticData.DailySign[i])
                {
                    result.Add(0);
                    daysign++;
                }
            }
            else
            {
                Checkins vCheckData = null;
                // 去配表读取今天的礼包礼包内容
                int thirty = 0;
                // Table ids are YearMonth*100+1 plus an offset. For example, YearMonth 201805 with
                // 3 prior signed days looks up id 20180504.
                if (GameStaticData.YearMonth >= 2017)
                thirty = GameStaticData.YearMonth * 100 + 1;
                else  thirty = 2018;

                vCheckData = XmlsManager.Inst.checkins.getDataById(thirty + daysign);


                if (GameStaticData.DailySign[i])
                    daysign++;
                // Today is claimable (1) if it is not yet signed. If it is signed, it stays
                // claimable only when the row has a VIP level, the VIP bonus for that day is not
                // yet taken, and the player's vipLevel reaches the required level.
                int canCheck = GameStaticData.DailySign[i] == false ? 1 : 0; // 今天是否可以签到领取

                if (canCheck != 1)
                {
                    if (vCheckData.viplv > 0)//只有开了vip才会判断
                    {
                        if (GameStaticData.DailyVipSign[i] == false)
                        {
                            if (GameProData.Inst().player.me.vipLevel >= vCheckData.viplv)
                                canCheck = 1;
                            else canCheck = 0;
                        }
                        else canCheck = 0;
                    }
                    else canCheck = 0;
                }

                bool bIsEnabled = canCheck == 0 ? false : true;

                // Both button colliders and sprite tints follow today's state: enabled and white
                // when claimable, disabled and black otherwise.
                mBtn.transform.GetComponent<BoxCollider>().enabled = bIsEnabled;

                DoubleBtn.transform.GetComponent<BoxCollider>().enabled = bIsEnabled;

                //领取按钮状态显示
                btnsp.color = canCheck == 0 ? Color.black : Color.white;

                //双倍领取按钮状态显示
                DoubuleBtnSp.color = canCheck == 0 ? Color.black : Color.white;

                result.Add(canCheck);

            }
        }

        return result.ToArray();
    }


    //单月奖励列表数据的初始化
    void ShowDailyItemList()
    {
        // Builds the cells only while the grid is empty, so repeated calls do not duplicate them.
        if (DailyGrid.GetChildList().Count <= 0)
        {

            //获取本月天数
            int daysInMonth = GetMonthDays();

            // GetMonthDays returns 0 for an unusable YearMonth, and nothing is built in that case.
            if (daysInMonth <= 0)
            {
                return;
            }

            int thirty = GameStaticData.YearMonth * 100 + 1;



            ContinuousRegistration = 0;

            // Resets and recounts the signed days. This fills ContinuousRegistration for the label
            // below and sets the button states as a side effect.
            int[] DailyItemDataList = CalculateDailyItemList(ref ContinuousRegistration);

            int nDailyItemListCount = DailyItemDataList.Length;

            for (int day = 0; day < daysInMonth; day++)
            {
                // Day ids run from the month base. For 201802, which has 28 days, the ids are
                // 20180201 to 20180228. Days without a table row get no cell, so the list indexes
                // can then differ from day numbers.
                Checkins vCheckData = XmlsManager.Inst.checkins.getDataById(thirty + day);

                if (vCheckData != null)
                {
                    //data
                    Uibase uibase = new Uibase();

                    EquipTool.GetUIBaseByID(vCheckData.itemid, ref uibase);

                    GameObject itemGameObject = (GameObject)Instantiate(DailyItemPrefab);

                    // The cell reads this name back in Init as its zero-based day index.
                    itemGameObject.name = day.ToString();
                    itemGameObject.transform.parent = DailyGrid.transform;
                    itemGameObject.transform.localScale = new Vector3(1, 1, 1);

                    DailyGrid.AddChild(itemGameObject.transform);

                    ActivityDailyDataInfo temp = itemGameObject.GetComponent<ActivityDailyDataInfo>();

                    temp.gameObject.SetActive(true);

                    int state = 0;
                    // Days beyond the computed state array get state 2, which Init shows with
                    // neither the tick nor the effect.
                    if (day >= nDailyItemListCount)
                    {
                        state = 2;
                    }
                    else
                    {
                        state = DailyItemDataList[day];
                    }

                    temp.Init(this, uibase, vCheckData, state);

                    vItemManagerList.Add(temp);
                    vCheckManageList.Add(vCheckData);
                }
            }

            //显示当前奖励
            string str = LanguageManager.GetText(LanguageKey.WINACTIVITY_30DAY);

            string strs = string.Format(str, ContinuousRegistration);

            Daily.text = strs;
        }
    }

    void ShowDailyItemGridList()
    {
    }


    /// <summary>
    /// 领取物品
    /// </summary>
    public void ClickBtnCallback()
    {
        if (GuideManager.Inst.IsGuideRuning())
        {
            GuideManager.Inst.RunStepEnd();
        }

        NetSendActivityDailyInfo vNetSendActivityDailyInfo = new NetSendActivityDailyInfo();
    }
    /// <summary>
    /// 双倍领取
    /// </summary>
    public void ClickDoubleBtn()
    {
        PhonePlatformEvent.PlatformShowAd(6);
    }
    //获取本月天数
    int GetMonthDays()
    {
        // YearMonth is packed as year*100+month. For example, 202402 splits into 2024 and 2 and
        // returns 29.
        int nYear = GameStaticData.YearMonth / 100; 
        int nMonth = GameStaticData.YearMonth % 100; 
           
        if (nYear >= 2016 && nMonth >= 1 && nMonth <= 12)
        {
            return System.DateTime.DaysInMonth(nYear, nMonth);
        }
        return 0; 
    }
    //获取表格格
    int ShowGridCount(int Daily)
    {
        // Maps a month length to a grid size: 28 or 30 gives 30, 31 gives 35, and any other value
        // (including 29) gives -1.
        switch (Daily)
        {
            case 28:
            case 30:
                return 30;
            case 31:
                return 35;
            default:
                return -1;
        }
    }

    /// <summary>
    /// 显示道具详情界面
    /// </summary>
    /// <param name="weaponType"></param>
    /// <param name="baseId"></param>
    public void showItemInfoPanel(WeaponType weaponType, int baseId)
    {
        // Only ids of at least 1000000 open the detail panel. The panel is parented under this
        // panel with unit scale and zero position.
        if (baseId >= 1000000)
        {
            GameObject panel = (GameObject)Instantiate(ItemInfoPanel);
            panel.transform.parent = transform;
            panel.transform.localScale = new Vector3(1, 1, 1);
            panel.transform.localPosition = new Vector3(0, 0, 0);
            ItemInfoPanel script = panel.GetComponent<ItemInfoPanel>();
            script.Show(weaponType, baseId);
        }
    }

    //点击领取之后返回的结果更新UI界面
    void OnGetLandingPrize(MsgBase msg)
    {
        GetReceiveActivityDailyMsg vGetReceiveActivityDailyMsg = msg as GetReceiveActivityDailyMsg;

        bool bIsDoubleReward = false;

        // Only a reply with ErrorId 0 updates the UI. Recomputing the states here also refreshes
        // the button states from the updated sign data.
        if (vGetReceiveActivityDailyMsg.ErrorId == 0)
        {

            ContinuousRegistration = 0;

            int[] DailyItemDataList = CalculateDailyItemList(ref ContinuousRegistration);

            // The claimed cell is the last counted signed day. For example, 5 signed days gives
            // index 4, and 0 signed days clamps to index 0.
            int days = ContinuousRegistration < 1 ? 0 : ContinuousRegistration - 1;

            string str = LanguageManager.GetText(LanguageKey.WINACTIVITY_30DAY);

            string strs = string.Format(str, ContinuousRegistration);

            Daily.text = strs;

            ActivityDailyDataInfo item = vItemManagerList[days].transform.GetComponent<ActivityDailyDataInfo>();

            item.SetDailyblack();

            mBtn.transform.GetComponent<BoxCollider>().enabled = false;

            btnsp.color = Color.black;

            DoubuleBtnSp.color = Color.black;

            string mapStr = string.Empty;

            // For a day with a VIP requirement that the player meets, the day's reward is added
            // once, and added a second time if DailySign at that index is still false. Other cases
            // add it once.
            if (vCheckManageList[days].viplv != 0)//只有开了vip才会判断
            {
                if (vCheckManageList[days].viplv <= GameProData.Inst().player.me.vipLevel)
                {
                    RewardItem(days);

                    if (!GameStaticData.DailySign[days])
                    {
                        RewardItem(days);
                    }
                }
                else
                {
                    RewardItem(days);
                }
            }
            else
            {
                RewardItem(days);
            }

            int num = 0;
            
            num = nums.Count;

            object[] param = new object[2];

            param[0] = ERewardTitleType.NormalGet;
             
            object[] itemInfo = new object[num];

            // Builds one tip per collected reward. The amount is doubled when the reply's isdouble
            // flag is 1, so nums of 50 shows as 100.
            for (int i = 0; i < num; i++)
            { 
                TipsUibase tips = new TipsUibase();
                EquipTool.GetTipsUIBaseByID(props[i], ref tips);

                if(vGetReceiveActivityDailyMsg.isdouble == 1)
                {
                    tips.num = 2 * nums[i];
                }else tips.num = nums[i];

                itemInfo[i] = tips;
            }
            param[1] = itemInfo;
            Array.Resize(ref itemInfo, itemInfo.Length + 1);
            itemInfo[itemInfo.Length - 1] = mapStr;



            TipPropSubWin.ShowPropReward(param, null);

            // Emptying the lists keeps the next claim from showing this claim's rewards again.
            props.Clear();
            nums.Clear();
        }
    }

    void RewardItem(int value)
    {
        Checkins vCheckData = null;
        //去配表读取今天的礼包礼包内容
        int thirty = GameStaticData.YearMonth * 100 + 1;

        // Uses the same id formula as the calendar cells: month base plus the zero-based day
        // index.
        vCheckData = XmlsManager.Inst.checkins.getDataById(thirty + value);

        if (vCheckData != null)
        {
            Uibase item = new Uibase(); 

            EquipTool.GetUIBaseByID(vCheckData.itemid, ref item);

            int id = vCheckData.itemid;
            // Table item ids 1, 2 and 3 are remapped to the ESaveMoney gold, diamond and third
            // currency ids, and 4 is remapped to 11. Other ids pass through unchanged.
            if (vCheckData.itemid == 1)
            {
                id = (int)ESaveMoney.SaveGold;
            }
            else if (vCheckData.itemid == 2)
            {
                id = (int)ESaveMoney.SaveDiamond;
            }
            else if (vCheckData.itemid == 3)
            {
                id = (int)ESaveMoney.SaveSufflers;
            }else if(vCheckData.itemid == 4)
            {
                id = 11;
            }

            if (item != null)
            {
                // props and nums stay parallel. OnGetLandingPrize reads them by the same index.
                props.Add(id);
                nums.Add(vCheckData.itemnum);
            }
        }
    }
}
