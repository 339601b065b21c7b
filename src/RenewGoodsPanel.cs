/*
 * Shows the renewal choices for one shop item. OpenPanel stores the chosen ShopData, then
 * ShowPanel scans ProxyShopStore.Instance.ShopList for entries with the same ItemID on this
 * panel's shop page. It fills one pooled row per match and marks the first match as selected. Rows
 * live in _gridItemList as a reusable pool, while _itemList holds only the rows filled in the
 * current pass, which Sort orders by CurBuyPrice and moves under Table. Clicked rows report their
 * ShopID back through CurSelectRenewId, and pooled rows left unfilled are hidden after each pass.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RenewGoodsPanel :MonoBehaviour {

    const int MAXITEMNUM = 5;

    public GameObject RenewItemPrefab;
    public UITable Table;
    public GameObject OkBtn;
    public GameObject CancelBtn;
    public GameObject CloseBtn;

    public ShopType type = ShopType.StoreShop;

    /// <summary>
    /// Rows filled in the current ShowPanel pass; cleared at the start of each pass and reordered
    /// by Sort.
    /// </summary>
    List<Transform> _itemList = new List<Transform>();
    /// <summary>
    /// Pool of every row ever created; it only grows, and OnDestroy destroys each entry.
    /// </summary>
    List<Transform> _gridItemList = new List<Transform>();

    ShopData _shopData;

    /// <summary>
    /// Number of matches found by the last ShowPanel pass, which is also the index of the next
    /// pooled row to reuse.
    /// </summary>
    int curCount;
    int itemCount;

    /// <summary>
    /// ShopID of the selected renewal entry; 0 until ShowPanel selects its first match, and
    /// overwritten when a RenewItem is clicked.
    /// </summary>
    int curSelectRenewId=0;
    public int CurSelectRenewId
    {
        get
        {
            return curSelectRenewId;
        }
        set
        {
            curSelectRenewId = value;
        }
    }
	
    //引导图标  
    public GameObject cloneGuideIcon;
    /// <summary>
    /// Instance made once by CreateGuideIocn and reused on later calls.
    /// </summary>
    Transform saveGuideIcon;

	void Awake () {
        // Handlers are attached once here and removed in OnDestroy.
        BindBtn();
	}

    /// <summary>
    /// 打开面板
    /// </summary>
    /// <param name="shopData"></param>
    public void OpenPanel(ShopData shopData)
    {
        // Runs before _shopData is replaced; it only tops up the row pool and reads no shop data.
        InitShowPanel();
        _shopData = shopData;
        // Falls back to the store page when no type was set, because ShowPanel matches entries by
        // type.
        if (type == ShopType.None)
            type = ShopType.StoreShop;
        ShowPanel();
        gameObject.SetActive(true);
    }

    /// <summary>
    ///  初始化显示面板
    /// </summary>
    ///
    void InitShowPanel()
    {
        // The list grows inside the loop, so the upper bound shrinks as i rises: starting empty,
        // i=0 (0<5), i=1 (1<4) and i=2 (2<3) each create a row, and i=3 (3<2) stops, giving three
        // rows; once three exist, later calls create none.
        for (int i = _gridItemList.Count; i < MAXITEMNUM - _gridItemList.Count; i++)//第一次打开面板，默认进行创建MAXITEMNUM 3个理论上最多个item显示
        {
            CreateRenewItem();
        }
    }
    /// <summary>
    /// 显示面板
    /// </summary>
    void ShowPanel()
    {
        // Count, selection and the visible list are rebuilt from scratch on every pass.
        curCount = 0;
        curSelectRenewId = 0;
        _itemList.Clear();
        //显示续费列表
        foreach (var item in ProxyShopStore.Instance.ShopList.Values)
        {
            //当前物品id相同并且是该商店类型对应的界面类型（ShopType. gearshow shop...）   商店store；武器armory； 裁缝军团craft；
            if (_shopData != null && item.ItemID == _shopData.ItemID && type == (ShopType)(item.Page / 100))
            {
                // Reached only for entries whose ItemID equals the opened item and whose Page
                // divided by 100 equals the panel's ShopType value; for example, Page 203 gives 2
                // by integer division.
                RenewItem obj =null ;

                // Pooled rows are reused in order; past the pool's end, CreateRenewItem adds a new
                // row, which also enlarges the pool for later opens.
                if (curCount < _gridItemList.Count)
                {
                    //如果该组item中没有达到需显示的数目，则重用该item
                    Transform itemTrans = _gridItemList[curCount];
                    obj = itemTrans.GetComponent<RenewItem>();
                    InitRenewItem(obj, item);
                }
                else
                {
                    obj = CreateRenewItem();
                    InitRenewItem(obj, item);
                }
                // The first match in ShopList enumeration order is selected before Sort reorders
                // by price, so the pre-selected row need not be the cheapest.
                if (curCount == 0)
                {
                    obj.GetComponent<UIToggle>().startsActive = true;
                    obj.GetComponent<UIToggle>().Set(true);
                    curSelectRenewId = item.ShopID;
                }
                else
                {
                    obj.GetComponent<UIToggle>().Set(false);
                }
                curCount++;
            }
        }
        Sort();
        HideNeedLessItem();
        Table.repositionNow = true;
    }

    /// <summary>
    /// 创建一个RenwItem
    /// </summary>
    /// <returns></returns>
    RenewItem CreateRenewItem()
    {
        // New rows start inactive under the panel itself; InitRenewItem activates them and Sort
        // moves them under Table.
        GameObject obj = Instantiate(RenewItemPrefab) as GameObject;
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(false);
        _gridItemList.Add(obj.transform);
        return obj.GetComponent<RenewItem>();
    }

    /// <summary>
    /// 根据自定义规则排序
    /// </summary>
    void Sort()
    {
        // Orders from lowest to highest CurBuyPrice; OrderBy keeps equal prices in their insertion
        // order.
        _itemList = _itemList.OrderBy(c => c.GetComponent<RenewItem>().data.CurBuyPrice).ToList();
        foreach (var item in _itemList)
        {
            item.parent = Table.transform;
            item.localPosition = Vector3.zero;
            item.localScale = Vector3.one;
        }
    }


    /// <summary>
    /// 初始化显示RenewItem的内容
    /// </summary>
    /// <param name="item"></param>
    /// <param name="data"></param>
    void InitRenewItem(RenewItem item, ShopData data)
    {
        item.gameObject.SetActive(true);
        // Back-reference that RenewItem.RenewItemClick uses to report its shopId.
        item.Panel = this;
        item.shopId = data.ShopID;
        Uibase uiBase = new Uibase();
        //读出商品数据
        EquipTool.GetUIBaseByID(data.ItemID, ref uiBase);
        // The duration text is built from the entry's ItemCount and the weaponsoft value of the
        // Uibase looked up by ItemID.
        UITools.ParseDataToTimes(item.TimeLabel, data.ItemCount, uiBase.weaponsoft);  //左侧实际使用的时间文本：在该商品的默认购买时长上乘以该商品的折扣率得出实际可使用的购买时长
        // Pads the duration text to five characters ending in '=': two characters get two spaces
        // plus '=', three get one space, four get none, and longer text is left unpadded.
        if (item.TimeLabel.text.Length == 2)
        {
            item.TimeLabel.text += "  =";
        }
        else if (item.TimeLabel.text.Length == 3)
        {
            item.TimeLabel.text += " =";
        }
        else if (item.TimeLabel.text.Length == 4)
        {
            item.TimeLabel.text += "=";
        }
        item.data = data;
        item.PriceLabel.text = data.CurBuyPrice.ToString(); //实际价格  根据该商品的折扣率计算得出实际花费的钱（原钱数乘以折扣率）左侧的原本商品 只显示原本商品的时间
        // BuyType 1, 2 and 3 choose the gold, diamond and honor icons; any other value leaves the
        // sprite unchanged, which on a reused row means the previous entry's icon.
        if (data.BuyType == 2)
        {
            item.CoinSprite.spriteName = "comm_1_icon_diamond_s";
            item.CoinSprite.SetDimensions(26, 26);
        }
        else if (data.BuyType == 1)
        {
            item.CoinSprite.spriteName = "comm_1_icon_goldcoin_s";
            item.CoinSprite.SetDimensions(26, 26);
        }
        else if (data.BuyType == 3)
        {
            item.CoinSprite.spriteName = "comm_1_icon_honor";//只有荣誉币不一样，小一些，调整位置和大小
            item.CoinSprite.SetDimensions(26, 30);
        }
        // Puts the coin icon left of the price by the label's printed width; for example, a
        // 40-pixel-wide price places it at x=-40, y=2.
        item.CoinSprite.transform.localPosition = new Vector3((-1) * item.PriceLabel.printedSize.x, 2, 0);
        Table.Reposition();
        _itemList.Add(item.transform);
    }
    /// <summary>
    /// 隐藏每组商品item中某些不需要显示的item
    /// </summary>
    void HideNeedLessItem()
    {
        // Rows at index curCount and beyond were not filled this pass, so they are deactivated.
        if (curCount < _gridItemList.Count) //如果该组商品的item数目小于当前显示的数目，需要隐藏部分Item。
        {
            for (int i = curCount; i < _gridItemList.Count; i++)
            {
                Transform trans = _gridItemList[i];
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Close and Cancel both just hide the panel; OkBtn gets no handler here.
    /// </summary>
    void BindBtn()
    {
        UIEventListener.Get(CloseBtn).onClick += ClosePanel;
        UIEventListener.Get(CancelBtn).onClick += ClosePanel;
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    /// <param name="btn"></param>
    public void ClosePanel(GameObject btn)
    {
        gameObject.SetActive(false);
    }
    void OnDestroy()
    {
        foreach (var item in _gridItemList)
        {
            Destroy(item.gameObject);
        }
        UIEventListener.Get(CloseBtn).onClick -= ClosePanel;
        UIEventListener.Get(CancelBtn).onClick -= ClosePanel;
    }

    /// <summary>
    /// Places the guide icon at the origin under OkBtn and adds it to GameProData's guide icon list
    /// on every call.
    /// </summary>
    public void CreateGuideIocn()
    {
        Transform t_parent = OkBtn.transform;
        if (t_parent != null)
        {

            if (saveGuideIcon == null)
            {
                saveGuideIcon = Instantiate(cloneGuideIcon.transform) as Transform;
            }

            saveGuideIcon.parent = t_parent;

            saveGuideIcon.localScale = new Vector3(1f, 1f, 1f);
            saveGuideIcon.localPosition = new Vector3(0f, 0f, 0f);//当UI移动的动画播放完了再设置位置会比较准
            GameProData.Inst().guideIconList.Add(saveGuideIcon);
        }
        else
        {
            Debug.Log("RenewGoodsPanel CreateGuideIocn error  ");
        }
    }
}
