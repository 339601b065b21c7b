/*
 * One purchasable gift in the recruit activity list. InitData fills the icon and count from the
 * item id, shows the original price and, when it differs, the current price, and sets the currency
 * icon. RefreGiftState then colours and labels the buy button depending on whether the shop id is
 * in the daily purchase list. Clicking buy hands the stored ShopData to onCallback, and pressing
 * the item itself opens the shop window with a model preview.
 */
using UnityEngine;
/// <summary>
/// 老兵回归index类型。
/// </summary>
public class ActivityRewardRecruitItem : RewardItem
{
    /// <summary>
    /// 价格
    /// </summary>
    public UILabel PriceLbl;

    /// <summary>
    /// 折扣价格
    /// </summary>
    public UILabel DiscountPrice;

    /// <summary>
    /// 购买类型图标
    /// </summary>
    public UISprite BuyTypeIcon;

    /// <summary>
    /// 折扣根节点
    /// </summary>
    public GameObject DiscountRoot;
    /// <summary>
    /// 商品数据
    /// </summary>
    private ShopData _shopdata;

    /// <summary>
    /// 委托，传回ShopData商品信息
    /// </summary>
    public Callback<ShopData> onCallback;

    public GameObject BuyBtn;

    private Uibase _uibase;
    void Start()
    {
        // onPress fires on both press and release, and LongPress does not read isPress, so it runs
        // for each.
        UIEventListener.Get(this.gameObject).onPress = LongPress;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public virtual void InitData(ShopData data)
    {
        if (data != null)
        {
            _shopdata = data;

            Uibase uibase = new Uibase();
            // 根据ItemId取得uibase。
            EquipTool.GetUIBaseByID(data.ItemID, ref uibase);
            // The base Init receives the resolved display data and the stock count. The same
            // Uibase is kept for the model preview in LongPress.
            Init(uibase, data.ItemCount);
            _uibase = uibase;
            if (DiscountRoot != null)
            {
                DiscountRoot.gameObject.SetActive(false);
            }
            PriceLbl.text = data.BuyPrice.ToString();

            // Example: BuyPrice 100 and CurBuyPrice 80 show 100 and 80 with the discount area
            // visible, while equal prices leave it hidden.
            if (data.CurBuyPrice != data.BuyPrice)
            {
                DiscountPrice.gameObject.SetActive(true);
                DiscountPrice.text = data.CurBuyPrice.ToString();
                DiscountRoot.gameObject.SetActive(true);
            }
            Uibase BuyTypeIconInfo = new Uibase();
            // The currency icon is looked up the same way as items, using BuyType as the id.
            EquipTool.GetUIBaseByID(data.BuyType, ref BuyTypeIconInfo);
            if (BuyTypeIcon != null)
            {
                BuyTypeIcon.spriteName = BuyTypeIconInfo.spriteid;
                BuyTypeIcon.atlas = UITools.UpdateAtlas(BuyTypeIconInfo.spriteid);
                BuyTypeIcon.MakePixelPerfect();
            }
            RefreGiftState(_shopdata.ShopID);
        }
    }

    public void RefreGiftState(int ShopId)
    {

        if (BuyBtn != null)
        {
            // Assignment replaces any earlier handler, so repeated refreshes do not stack
            // callbacks.
            UIEventListener.Get(BuyBtn).onClick = (GameObject a) => { SendMessage(); };
            // Shop ids present in dailyList get a darkened background and the bought text; all
            // others get white and the buy text.
            if (ProxyShopStore.Instance.dailyList.ContainsKey(ShopId))
            {
                BuyBtn.transform.FindChild("Background").GetComponent<UISprite>().color = Color.black;
                BuyBtn.GetComponent<UILabel>().text = LanguageManager.GetText(LanguageKey.WINBLACKMARKET_BUYING);
            }
            else
            {
                BuyBtn.transform.FindChild("Background").GetComponent<UISprite>().color = Color.white;
                BuyBtn.GetComponent<UILabel>().text = LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_BUY);
            }
        }


    }

    void LongPress(GameObject obj, bool isPress)
    {
        WarehouseUtility.IsactivityOpen = true;
        HudType hudType = HudType.winActivityNew;
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinShop, hudType, null);
        var win = CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.NewWinShop) as UIShopManager;
        if (win != null)
        {
            win.ShowPopRoot(_shopdata);
            win.windowData.HudName = LanguageManager.GetText("LOGIN_RETURN");

            UIModelManager.Instance.UpdateModel(_uibase.id, EquipformType.Form1);
            // The model is hidden for UAV items and shown for all other types.
            UIModelManager.Instance.SetModelActive((_uibase.type == CUSTOMTYPE.UAV) ? false : true);
        }

    }

    private void SendMessage()
    {
        if (onCallback != null)
        {
            onCallback(_shopdata);
        }
    }
}
