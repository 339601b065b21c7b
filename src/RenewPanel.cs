/*
 * Configures an item's detail panel for either the shop or the warehouse. UpdateUI resolves
 * display data for the id, resets buttons and badges, then shows price, discount, daily purchase
 * count, duration badges and the use, open or synthesize action, depending on the ShopData, the
 * item's CUSTOMTYPE and the panel type. In warehouse mode the id is first looked up as a server
 * equipment record, whose vXmlId names the display data. The id is kept so the UAV make button can
 * open the make panel for it. The enums below are the integer codes compared against ShopData and
 * equipment fields.
 */
using UnityEngine;

public class RenewPanel : MonoBehaviour {
    public UISprite buyType;
    public UILabel buyPrice;

    public GameObject Days7;
    public GameObject Days30;
    //discount 折扣
    public GameObject Renewdiscount;
    public UILabel disCount;

    public GameObject OkBtn;
    public GameObject SyntheticBtn;

    public UILabel Confirm;
    public GameObject btnGameobj;

    public GameObject uavMakeBtn;

    public UILabel daysLab;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="manager"></param>
    /// <param name="id"></param>
    /// <param name="paneltype">默认是商城类型，warehouse仓库类型</param>
    public void UpdateUI(NewShopManager manager, int id, ContrastPanelType paneltype = ContrastPanelType.SHOPTYPE, ShopData shopdata = null)
    {
        Uibase uiBase = new Uibase();
        CSEquipData equipdata = null;
        // Shop mode treats id as a display id; warehouse mode treats it as an equipment record id
        // and falls back to the id itself when no record exists.
        if (paneltype == ContrastPanelType.SHOPTYPE)
        {
            EquipTool.GetUIBaseByID(id, ref uiBase);
        }
        else
        {
            equipdata = ServerEquipData.Inst().GetCsEquipDataById(id);
            if (equipdata != null)
                EquipTool.GetUIBaseByID(equipdata.vXmlId, ref uiBase);
            else
                EquipTool.GetUIBaseByID(id, ref uiBase);
        }

        _itemId = id;

        //称号里 天数的限制
        Days7.gameObject.SetActive(false);
        // Badges, discount, confirm text and buttons are reset first, so a panel reused for
        // another item keeps none of the previous item's state.
        Days30.gameObject.SetActive(false);
        Renewdiscount.gameObject.SetActive(false);
        Confirm.gameObject.SetActive(false);
        OkBtn.gameObject.SetActive(true);
        btnGameobj.gameObject.SetActive(true);
       
        if (btnGameobj != null)
        {
            btnGameobj.transform.FindChild("title").GetComponent<UILabel>().text = LanguageManager.GetText("NEWWINSHOP_LABEL_CONFIRMBUY");
            btnGameobj.transform.FindChild("title").GetComponent<UILabel>().color = new Color(12f / 255, 60f / 255, 94f / 255);
        }
        
        // Blue in warehouse mode and yellow otherwise; warehouse consumables are set to blue again
        // further down.
        OkBtn.GetComponent<UISprite>().spriteName = paneltype == ContrastPanelType.WAREHOUNSETYPE ? "comm_1_btn_blue" : "comm_1_btn_yellow";
        if (shopdata != null)
        {
            // CanBuy 2 (ALLOWBUY_NOBUY) hides the action button; 0 and 1 keep it visible.
            OkBtn.gameObject.SetActive(shopdata.CanBuy == (int)AllowBuy.ALLOWBUY_NOBUY ? false : true);

            Uibase buyTypeBase = new Uibase();
            // BuyType is also looked up as a display id, and its sprite becomes the currency icon.
            EquipTool.GetUIBaseByID(shopdata.BuyType, ref buyTypeBase);

            buyType.spriteName = buyTypeBase.spriteid;
            buyType.atlas = UITools.UpdateAtlas(buyTypeBase.spriteid);
            buyType.MakePixelPerfect();
            buyType.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            buyPrice.text = shopdata.BuyPrice.ToString();
            // Applies only in shop mode, and only when the current price differs from the list
            // price.
            if (paneltype == ContrastPanelType.SHOPTYPE && shopdata.BuyPrice != shopdata.CurBuyPrice)
            {
                Renewdiscount.SetActive(true);
                // Shows the price ratio in tenths with one decimal: 80 out of 100 gives 8.0, and
                // 75 out of 100 gives 7.5.
                disCount.text = ((float)shopdata.CurBuyPrice / shopdata.BuyPrice * 10).ToString("F1");
                btnGameobj.transform.FindChild("title").GetComponent<UILabel>().text = LanguageManager.GetText("NEWWINSHOP_LABEL_ORIGINALPRICE") + shopdata.BuyPrice;
                buyPrice.text = shopdata.CurBuyPrice.ToString();
            }

           
           
            if (daysLab != null)
            {
                UITools.ParseDataToTimes(shopdata.ItemCount, daysLab);
            }

            if (shopdata.LimitType == (int)LimitType.LIMITTYPE_DAY)
            {
                ShopData limitType4ShopData = null;// 每日限购的物品数量 通过daylist里已购买的商品去拿
                if (ProxyShopStore.Instance.dailyList.ContainsKey(shopdata.ShopID))
                {
                    limitType4ShopData = ProxyShopStore.Instance.dailyList[shopdata.ShopID];
                    // Remaining purchases are the allowance minus the daily record's LimitParam;
                    // for example, 5 allowed and 2 recorded shows 3. With no daily record, the
                    // full LimitParam is shown.
                    btnGameobj.transform.FindChild("title").GetComponent<UILabel>().text = string.Format("{0}{1}", LanguageManager.GetText("NEWWINSHOP_LABEL_PURCHASECOUNT"), shopdata.LimitParam - limitType4ShopData.LimitParam);
                }
                else
                {
                    btnGameobj.transform.FindChild("title").GetComponent<UILabel>().text = string.Format("{0}{1}", LanguageManager.GetText("NEWWINSHOP_LABEL_PURCHASECOUNT"), shopdata.LimitParam);

                }
                
            }

        }
        else
        {
            OkBtn.gameObject.SetActive(false);//避免出现优惠专区已经过期的商品id为0 时候 还有购买按钮 
        }
        // In shop mode this branch changes nothing, because all of its work is warehouse-only.
        if (uiBase.type == CUSTOMTYPE.ITEM ||
            uiBase.type == CUSTOMTYPE.GIFT ||
            uiBase.type == CUSTOMTYPE.BOX ||
            uiBase.type == CUSTOMTYPE.DEBRIS||
            uiBase.type == CUSTOMTYPE.UAVEXPITEM ||
            uiBase.type == CUSTOMTYPE.UAVPICTURE ||
            uiBase.type == CUSTOMTYPE.UAVMAKEMATERIAL ||
            uiBase.type == CUSTOMTYPE.UAVREMODELMATERIAL||
             uiBase.type == CUSTOMTYPE.UAVSKILLMATERIAL||
             uiBase.type == CUSTOMTYPE.UAVADVANCEDMATERIAL
            )//如果是礼品或者回购里的物品   显示使用或者打开
        {
            if (paneltype == ContrastPanelType.WAREHOUNSETYPE)
            {
                btnGameobj.SetActive(false);
                Confirm.gameObject.SetActive(true);

                Item item = XmlsManager.Inst.item.getDataById(uiBase.id);

                if (item != null)
                {
                    // canuse 0 hides the button; an id with no item data leaves the visibility set
                    // earlier.
                    OkBtn.gameObject.SetActive(item.canuse == 0 ? false : true);
                }

                // UAV kinds in this list fall to default and keep whatever text Confirm last had.
                switch (uiBase.type)
                {
                    case CUSTOMTYPE.BOX:
                    case CUSTOMTYPE.GIFT:
                        Confirm.text = LanguageManager.GetText("NEWWINSHOP_LABEL_OPENBOX");
                        break;
                    case CUSTOMTYPE.ITEM:
                        Confirm.text = LanguageManager.GetText("NEWWINSHOP_LABEL_USEITEM");
                        break;
                    case CUSTOMTYPE.DEBRIS:
                        Confirm.text = LanguageManager.GetText("NEWWINSHOP_LABEL_SYNTHESIS");
                        break;
                    default:
                        break;
                }
                OkBtn.GetComponent<UISprite>().spriteName = "comm_1_btn_blue";
                Renewdiscount.SetActive(false);
            }
        }
        else
        {
            // For an equipment record, surplusTime -1 (Days.ForeverDays) hides the button; any
            // other remaining time turns the title into a pay prompt.
            if (equipdata != null)
            {
                if (equipdata.surplusTime != -1)
                {
                    btnGameobj.transform.FindChild("title").GetComponent<UILabel>().text = LanguageManager.GetText("NEWWINSHOP_LABEL_CONFIRMTOPAY");
                }
                else
                {
                    OkBtn.gameObject.SetActive(false);//避免出现优惠专区已经过期的商品id为0 时候 还有购买按钮
                }
            }
            if (uiBase.type != CUSTOMTYPE.DEBRIS && shopdata != null)
            {
                if (shopdata.CanBuy == (int)AllowBuy.ALLOWBUY_NOBUY)
                {
                    Days7.gameObject.SetActive(false);
                    Days30.gameObject.SetActive(false);
                }
                else
                {
                    // A permanent offer (ItemCount -1) shows the 30-day badge; any other duration
                    // shows the 7-day badge.
                    if (shopdata.ItemCount == (int)Days.ForeverDays)
                {
                    Days30.gameObject.SetActive(true);
                    Days7.gameObject.SetActive(false);
                }
                else
                {
                    Days30.gameObject.SetActive(false);
                    Days7.gameObject.SetActive(true);
                }
            }
                if (paneltype == ContrastPanelType.WAREHOUNSETYPE)
                {
                    // In warehouse mode, a permanent owned record or an offer marked owned hides
                    // both badges and the button, overriding the choices above.
                    if ((equipdata != null && equipdata.surplusTime == (int)Days.ForeverDays)
                        || shopdata.CanBuy == (int)AllowBuy.ALLOWBUY_OWNED)
                    {
                        Days7.gameObject.SetActive(false);
                        Days30.gameObject.SetActive(false);
                        OkBtn.gameObject.SetActive(false);
                    }
                }
            }
           
        }


        if (paneltype == ContrastPanelType.WAREHOUNSETYPE)//仓库升级界面添加按钮
        {
            // Only UAV blueprints get the make button; in shop mode its visibility is left
            // untouched.
            uavMakeBtn.SetActive(uiBase.type == CUSTOMTYPE.UAVPICTURE ? true : false);
        }


        
    }

    int _itemId;
    int _num;

    /// <summary>
    /// Opens the UAV make panel for the id last passed to UpdateUI.
    /// </summary>
    public void Invoke_OpenUavMakePanel()
    {
        WinUAV.Inst.UavMakeCtrl.InitMakePanel(_itemId);
    }
}

/// <summary>
/// ForeverDays (-1) marks permanence in both ShopData.ItemCount and equipment surplusTime.
/// </summary>
public enum Days
{
    OneDay = 1,
    TenDays = 10,
    ThirtyDays = 30,
    ForeverDays= -1
}
/// <summary>
/// Values compared against ShopData.CanBuy.
/// </summary>
public enum AllowBuy
{
    ALLOWBUY_OWNED=0,
    ALLOWBUY_CANBUY=1,
    ALLOWBUY_NOBUY=2
}
/// <summary>
/// Values compared against ShopData.LimitType; LIMITTYPE_DAY is explicitly 4, and the first three
/// take 0 to 2.
/// </summary>
public enum LimitType
{
    LIMITTYPE_NONE,
    LIMITTYPE_ACCOUNT,
    LIMITTYPE_PERSONAL,
    LIMITTYPE_DAY = 4,
}
