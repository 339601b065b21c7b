/*
 * Runs the list side of the warehouse window. Five category tabs built in InitListTab choose which
 * data WarehouseUtility returns. Tab 0 also builds a sub-menu from shop menu data, and tab 2
 * offers a drop-down that switches between all entries and cash coupons. The chosen data is split
 * into pairs and handed to wareListPanel, whose item choice is passed on through onCallback. While
 * enabled, the panel listens to three broadcast messages, shows use results and re-runs the
 * current tab so the list picks up new data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIWarehouseRightPanel : MonoBehaviour 
{
    /// <summary>
    /// 所有筛选页签列表
    /// </summary>
    private List<UIItemelement> _gridItemList;

    /// <summary>
    /// 数据列表
    /// </summary> 
    public UIwarehouseListPanel wareListPanel;
    public UIGrid GoodsType;
    /// <summary>
    /// 存储显示的商品类型标签
    /// </summary>
    public GameObject labGameobj;
    /// <summary>
    /// The window manager sets this; OnCallback forwards only non-null data, and only when this is
    /// set.
    /// </summary>
    public Callback<CSDataBase> onCallback;

    /// <summary>
    /// 筛选按钮
    /// </summary>
    public GameObject Tabfilter;
    /// <summary>
    /// 所有筛选页签列表
    /// </summary>
    public UIGrid menuGrid;
    public GameObject menuPerfab;

    public UIwarehouseNotic interactive;
    /// <summary>
    /// 交换tab
    /// </summary>
    [SerializeField]
    private GameObject TabBtn;//切换按钮
    [SerializeField]
    private GameObject TabPanel;//Tab列表展示根
    [SerializeField]
    private UIGrid TabGrid;//Tab列表展示grid
    [SerializeField]
    private GameObject TabItemPrefabs;//Tab列表展示预制件
    /// <summary>
    /// Index of the chosen drop-down entry. Every category tab click resets it to 0, so choosing
    /// entry 0 right after a tab change does nothing.
    /// </summary>
    private int _index = 0;//Tab当前主界面TabID

    /// <summary>
    /// Selected category tab, parsed from the clicked tab's object name, which InitListTab sets to
    /// 0 through 4.
    /// </summary>
    private int _tab = 0;
    /// <summary>
	/// 切换动画是否播放
	/// </summary>
	private bool tabAnim = false;

    private List<UIItemelement> _MenuTypeList;//所有类型
    /// <summary>
    /// Starts at 1 and flips between 1 and 0 on each filter click.
    /// </summary>
    private int tabState = 1;
    /// <summary>
    /// InitListTab runs before the buttons are wired and already selects tab 0, so the list is
    /// filled on start.
    /// </summary>
    void Start()
    {
        InitWinData();
        InitListTab();
        UIEventListener.Get(Tabfilter).onClick = delegate(GameObject a)
        {
            Invoke_filterTab();
        };
        UIEventListener.Get(TabPanel).onClick = delegate(GameObject obj)
        {
            ActiveTabPanel(false);
        };
        UIEventListener.Get(TabBtn).onClick = OnTabClick;

        //tab数据初始化
        string[] strs = new string[]{LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_TAB_ALL),
                                      LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_TAB_COUPON)};
        // Each entry's Index is its position: 0 for all, 1 for coupons. The parameter is empty,
        // and OnTabItemClick never parses it.
        int index = 0;
        foreach (string item in strs)
        {
            UIItemelement itemelement = ShopUtility.CreateTabItem(TabGrid, TabItemPrefabs.gameObject);
            itemelement.InitShow(item, OnTabItemClick);
            itemelement.InitData(index, string.Empty);
            index++;
        }

        //面板大小变化
        int height = index * 50 + 12;
        TabPanel.transform.FindChild("Background").GetComponent<UISprite>().height = height;
        // In Vietnamese the drop-down button stays hidden; OnClickItem keeps it hidden.
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            TabBtn.SetActive(false);
        }
       

    }

    /// <summary>
    /// 控制TabBtn显示状态
    /// </summary>
    /// <param name="obj"></param>
    void OnTabClick(GameObject obj)
    {
        // Toggles the panel from its current active state.
        ActiveTabPanel(!TabPanel.activeSelf);
    }

    /// <summary>
    /// 设置TabPanel显示状态
    /// </summary>
    /// <param name="active"></param>
    void ActiveTabPanel(bool active)
    {
        // Calls made during a running 0.2 second tween are dropped, so rapid clicks cannot stack
        // tweens. The flag clears in the tween's onFinished.
        if (tabAnim)
        {
            return;
        }
        tabAnim = true;

        if (active)
        {
            //打开 即TabPanel.SetActive(true)
            TabPanel.SetActive(true);

            // Each call adds a new TweenScale and removes it with DestroyImmediate when it
            // finishes, so tweens never pile up on the panel.
            TweenScale ts = TabPanel.AddComponent<TweenScale>();
            ts.from = Vector3.zero;
            ts.to = Vector3.one;
            ts.duration = 0.2f;
            EventDelegate.Add(ts.onFinished, () =>
            {
                tabAnim = false;
                DestroyImmediate(ts);
            });
        }
        else
        {
            //关闭
            TweenScale ts = TabPanel.AddComponent<TweenScale>();
            ts.from = Vector3.one;
            ts.to = Vector3.zero;
            ts.duration = 0.2f;
            EventDelegate.Add(ts.onFinished, () =>
            {
                tabAnim = false;
                // The panel is deactivated only after the shrink finishes, so the closing
                // animation stays visible.
                TabPanel.SetActive(false);
                DestroyImmediate(ts);
            });
        }
    }

    /// <summary>
    /// TabPanel点击事件
    /// </summary>
    /// <param name="obj"></param>
    void OnTabItemClick(GameObject obj)
    {
        UIItemelement itemelement = obj.GetComponent<UIItemelement>();
        if (itemelement != null)
        {
            //返回主界面
            if (_index != itemelement.Index)
            {
                _index = itemelement.Index;
                List<CSDataBase> listdata = null;
                string[] strlist = itemelement.Param.Split('|');

                // Filtering with id 2 also sets WarehouseUtility.tab to 2, so the item group draws
                // entries as items. Entry 0 shows all of this data; other entries keep only
                // CSEquipData of type CASHCOUPON.
                List<CSDataBase> tmplist = WarehouseUtility.filterCsequipDataindata(2);
                if (_index == 0)
                {
                    listdata = tmplist;
                }
                else
                {
                    listdata = new List<CSDataBase>();
                    int tmpcount = tmplist.Count;
                    for (int i = 0; i < tmpcount; i++)
                    {
                        CSEquipData tmpdata = tmplist[i] as CSEquipData;
                        if (tmpdata != null && tmpdata.type == CUSTOMTYPE.CASHCOUPON)
                        {
                            listdata.Add(tmpdata);
                        }
                    }
                }
                InitCsBaseItemList(listdata);
            }
            ActiveTabPanel(false);
        }
    }

    public void InitWinData()
    {
    }

    void OnEnable()
    {
        // Subscribed here and released in OnDisable, so replies are handled only while the panel
        // is active. 7230 and 7222 share one handler.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(7230.ToString(), UpdateUIItemTips);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(7222.ToString(), UpdateUIItemTips);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(7402.ToString(), UpdateUIequipTips);
    }
    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(7222.ToString(), UpdateUIItemTips);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(7230.ToString(), UpdateUIItemTips);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(7402.ToString(), UpdateUIequipTips);
    }

    void InitEvent()
    {

    }

    void InitListTab()
    {
        // Creates one tab view per label; TabfirstClick then sets the first tab's toggle and runs
        // its click.
        int TabLenth = 5;
        string[] strs = { LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_TAB_0),
                            LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_TAB_1),
						    LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_TAB_2),
                            LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_TAB_3),
                            LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_TAB_4) 
                        };

        _gridItemList = new List<UIItemelement>();
        _MenuTypeList = new List<UIItemelement>();

        UIItemelement item = null;
        for (int i = 0; i < TabLenth; ++i)
        {
            item = ShopUtility.CreateTabItem(GoodsType, labGameobj.gameObject);
            _gridItemList.Add(item);
        }
        GoodsType.enabled = true;
        for (int i = 0; i < _gridItemList.Count; i++)
        {
            _gridItemList[i].InitShow(strs[i], OnClickItem);
            _gridItemList[i].InitData(i, strs[i]);
            _gridItemList[i].gameObject.SetActive(true);
            // OnClickItem parses this name back into _tab, so it must stay the plain index.
            _gridItemList[i].name = string.Format("{0}", i);
        }
        TabfirstClick();
    }
    
    /// <summary>
    /// Sets the tab's toggle and calls its click handler directly, which rebuilds the list. The
    /// reply handlers call it with _tab to refresh the current tab.
    /// </summary>
    void TabfirstClick(int Index = 0)
    {
        _gridItemList[Index].GetComponent<UIToggle>().value = true;
        OnClickItem(_gridItemList[Index].gameObject);
    }

    /// <summary>
    /// Splits the data into groups of two, in order: 5 entries give (5 - 1) / 2 + 1 = 3 groups,
    /// [0,1], [2,3] and [4]. A null or empty list gives no groups, and the list panel is still
    /// reset with that empty list.
    /// </summary>
    private void InitCsBaseItemList(List<CSDataBase> dataList)
    {
        //把dataList按两个一组的方式分成tempList
        List<List<CSDataBase>> extraList = new List<List<CSDataBase>>();
        if (dataList != null && dataList.Count > 0)
        {
            int groupItemCount = 2;//每一组有2个item
            int groupIndex = (dataList.Count - 1) / groupItemCount + 1;
            for (int i = 0; i < groupIndex; i++)
            {
                List<CSDataBase> listData = null;
                listData = new List<CSDataBase>();
                for (int j = 0; j < groupItemCount; j++)
                {
                    int index = i * groupItemCount + j;
                    if (index < dataList.Count)
                    {
                        listData.Add(dataList[index]);
                    }
                }
                if (listData != null || listData.Count > 0)
                {

                    extraList.Add(listData);
                }
            }
        }

        if (wareListPanel != null)
        {
            // Each rebuild runs Init, then ResetList, then hooks up the callback.
            wareListPanel.Init(extraList);
            wareListPanel.ResetList();
            wareListPanel.onCallback = OnCallback;
        }
    }

    private void OnCallback(CSDataBase data)
    {
        if (data != null && onCallback != null)
        {
            onCallback(data);
        }
    }


    private void OnClickItem(GameObject go)
    {
        if (go == null)
        {
            Debug.LogError("Click item ,but item is Null!!");
            return;
        }
        // int.Parse throws if the name is not a number.
        _tab = int.Parse(go.name);
        // The filter button shows only on tab 0. The drop-down button shows only on tab 2, except
        // in Vietnamese, where it stays hidden.
        Tabfilter.gameObject.SetActive(_tab == 0);
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            TabBtn.SetActive(false);
        }
        else
        {
            TabBtn.gameObject.SetActive(_tab == 2);
        }
        // Every tab change resets the drop-down choice to its first entry.
        _index = 0;
        if (_tab > 0)
        {
            // Tabs 1 to 4 pass their number straight to the filter as its tab id.
            InitCsBaseItemList(WarehouseUtility.filterCsequipDataindata(_tab));
        }
        else
        {
            int MenuIndex = 0;
            List<MsgReceiveShopListMenu> tmpShopInfo = null;
            if (_tab == 0)
            {
                tmpShopInfo = ShopUtility.filterShopMenuTab(101);
                MenuIndex = tmpShopInfo.Count;
            }
        
            UIItemelement item = null;
            // Sub-menu views are pooled: all are hidden, more are created when the menu list is
            // longer, and only the first MenuIndex views are filled and shown.
            for (int i = 0; i < _MenuTypeList.Count; i++)
            {
                _MenuTypeList[i].gameObject.SetActive(false);
            }

            if (MenuIndex > _MenuTypeList.Count)
            {
                int addCreateTabNum = MenuIndex - _MenuTypeList.Count;
                for (int i = 0; i < addCreateTabNum; i++)
                {
                    item = ShopUtility.CreateTabItem(menuGrid, menuPerfab.gameObject);
                    _MenuTypeList.Add(item);
                }
            }

            menuGrid.enabled = true;
            for (int i = 0; i < MenuIndex; i++)
            {
                if (tmpShopInfo[i] != null)
                {
                    _MenuTypeList[i].gameObject.SetActive(true);
                    _MenuTypeList[i].InitShow(tmpShopInfo[i].menuName, OnClickItemShowList);
                    _MenuTypeList[i].InitData(tmpShopInfo[i].menuType, tmpShopInfo[i].menuParameter);
                }
            }
            //默认执行第一个菜单
            if (_MenuTypeList.Count > 0 && _MenuTypeList[0] != null)
            {
                OnClickItemShowList(_MenuTypeList[0].gameObject);
            }

        }               
    }

    /// <summary>
    /// Reads the element's pipe-separated parameter. Each part rebuilds the list in turn, so the
    /// list left on screen comes from the last part. A part equal to 101 shows filter 0; any other
    /// part lists weapons by the element's Index and its full parameter.
    /// </summary>
    private void OnClickItemShowList(GameObject obj)
    {
        if (obj == null)
        {
            Debug.LogError("Click item ,but item is Null!!");
        }

        UIItemelement element = obj.GetComponent<UIItemelement>();
        if (element != null)
        {
            List<CSDataBase> listdata = null;
            string[] strlist = element.Param.Split('|');
            for (int i = 0; i < strlist.Length; i++)
            {
                if (int.Parse(strlist[i]) == 101)
                {
                    listdata = WarehouseUtility.filterCsequipDataindata(0);
                }
                else
                {
                    listdata = WarehouseUtility.GetWeaponListByType(element.Index, element.Param);
                }
                InitCsBaseItemList(listdata);
            }

            //在越南语的情况下 在点击Tab次分类时  关闭规则提示界面
            if (LanguageManager.CurrentLanguage == Language.viVn)
            {
                if (interactive != null)
                {
                    interactive.btnClose();
                }
            }
        }
    }

    /// <summary>
    /// OnClick筛选
    /// </summary>
    void Invoke_filterTab()
    {
        // 1 - tabState turns 1 into 0 and 0 into 1.
        tabState = 1 - tabState;
        interactive.Show();
    }

    /// <summary>
    /// ErrorId 0 shows the gained rewards, queues a success text and re-runs the current tab. 2 and
    /// 4 queue a text, and 3 opens a dialog whose confirm calls SureExchangeDiamond. Any other
    /// value, or a message of another type, does nothing.
    /// </summary>
    private void UpdateUIItemTips(MsgBase msg)
    {
        MsgUseItemExData msgdata = msg as MsgUseItemExData;
        if (msgdata != null && msgdata.ErrorId == 0)
        {
            ShowResult(msgdata.List);
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_TIP_USESUCCESS));
            TabfirstClick(_tab);
        }
        else if (msgdata != null && msgdata.ErrorId == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVMAKEPANEDES_ERROR_5));
        }
        else if (msgdata != null && msgdata.ErrorId == 3)
        {
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA) },
                        SureExchangeDiamond, null);
        }
		else if(msgdata != null && msgdata.ErrorId==4)
		{	
			InfoQueue.I.Enqueue(LanguageManager.GetText("NEWWINWAREHOUSE_TIP_OPEN_WEAPONS_4"));          
		}
    }

	private void UpdateUIequipTips(MsgBase msg)
	{
		MsgShopBuyGoods msgdata = msg as MsgShopBuyGoods;
		// Result 0 re-runs the current tab; other results change nothing.
		if(msgdata.Result == 0)
		{
			TabfirstClick(_tab);
		}
	}

    private void SureExchangeDiamond(object obj)
    {
        UITools.ShowRecharge();
    }

    /// <summary>
    /// Entries with ItemId 0 add nothing, and the reward window opens only when at least one tip
    /// was built. param[0] is 0 and param[1] holds the tips.
    /// </summary>
    void ShowResult(List<UseItemExData> ranageDataList)
    {
        List<object> lst = new List<object>();
        UseItemExData item = null;
        for (int i = 0; i < ranageDataList.Count; i++)
        {
            item = ranageDataList[i];
            GetReward(ref lst, item);
        }
        if (lst.Count > 0)
        {
            object[] param = new object[2];
            param[0] = 0;
            param[1] = lst.ToArray();
            TipPropSubWin.ShowPropReward(param,null);
        }
    }

    void GetReward(ref List<object> lst,UseItemExData elem)
    {
        if (elem == null)
        {
            return;
        }
        TipsUibase item = null;
        if (elem.ItemId!=0)
        {
            item = GetRewardElem(elem.ItemId, elem.Itemnum);
            if(item!=null)
            {
                lst.Add(item);
            }
        }        
    }

    /// <summary>
    /// Fills a new tip from the item id through EquipTool and sets its num to the count; id 0 gives
    /// null.
    /// </summary>
    private TipsUibase GetRewardElem(int id, int count)
    {
        if (id != 0)
        {
            TipsUibase item = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(id, ref item);
            if (item != null)
            {
                item.num = count;
                return item;
            }

            else
                return null;

        }
        else return null;
    }
}
