/*
 * Drives the buy button of a consecutive-recharge offer. init shows the original and current
 * price, decides whether a discounted price is shown and wires the click. OnClick asks to buy one
 * unit of the stored shop item. OnUpdateRewardProgress recolours the button and enables or
 * disables it by task state. OnClick does nothing until init has stored the shop data.
 */
using UnityEngine;

/// <summary>
/// 连续充值时候的购买按钮做出的改变UI
/// </summary>
[System.Serializable]
public class ActivityContinuityPrice
{
    /// <summary>
    /// 原价
    /// </summary>
    public UILabel PriceLab;

    /// <summary>
    /// 折扣价格
    /// </summary>
    public UILabel DisCountPrice;

    public GameObject DiscountRoot;

    public UISprite Btnbg;

    public UILabel des;

    private ShopData _shopdata;

    /// <summary>
    /// Price shown in the discount label. It is set only when init takes the discount branch and
    /// stays 0 otherwise.
    /// </summary>
    private int _price_buy;

    /// <summary>
    /// 生成折扣价格UI
    /// </summary>
    public void init(ShopData shopdata, Uibase uibase)
    {
        if (shopdata != null)
        {
            _shopdata = shopdata;
            PriceLab.text = string.Format("[i][4b4b4b]{0}  {1}[-][/i]", LanguageManager.GetText("NEWWINSHOP_LABEL_ORIGINALPRICE"), (shopdata.BuyPrice));
            DisCountPrice.text = shopdata.CurBuyPrice.ToString();
            if (DiscountRoot != null)
            {
                DiscountRoot.gameObject.SetActive(false);
            }

            // Assignment rather than +=, so repeated init calls keep a single click handler.
            UIEventListener.Get(Btnbg.gameObject).onClick = OnClick;
            Vipprivilege pData = ProxyVip.Instance.CurVipPData;
            // The discount area is shown when the current price differs from the original, or when
            // the item has a VIP discount and the player's VIP level is above 9.
            if (_shopdata.BuyPrice != _shopdata.CurBuyPrice || (_shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9))
            {
                DiscountRoot.gameObject.SetActive(true);
                if (_shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9 && pData != null)
                {
                    // Example: a current price of 200 and a VIP rate of 85 give 200 * 85 / 100 =
                    // 170. The rate comes from the player's VIP privilege, while the check above
                    // reads the item's vipdiscount.
                    _price_buy = (int)Mathf.Floor(_shopdata.CurBuyPrice * pData.vipdiscount / 100);
                    DisCountPrice.text = string.Format("[i]{0}[/i]", _price_buy);
                }
                else
                {
                    DisCountPrice.text = string.Format("[i]{0}[/i]", _shopdata.CurBuyPrice);
                    _price_buy = _shopdata.CurBuyPrice;
                }

            }

        }
    }

    /// <summary>
    /// 购买
    /// </summary>
    private void OnClick(GameObject obj)
    {
        if (_shopdata != null)
        {
            ReqShopBuyGoods reqdata = new ReqShopBuyGoods();
            reqdata.UserId = GameProData.Inst().player.me.playerID;
            reqdata.GoodsId = _shopdata.ShopID;
            reqdata.GoodsCount = 1;
            new NetSendShopBuyGoods(reqdata);
        }
    }

    /// <summary>
    /// 更新进度
    /// </summary>
    public void OnUpdateRewardProgress(MsgActivityRewardProgress progressData)
    {
        if (des!=null)
        {
            // Set before the state checks; only the Task_Complete branch replaces it.
            des.text = LanguageManager.GetText("ACTIVITY_ACTIVITYCONTINUITY_BUY");
        }
        // Task_CanGet leaves the button as it is, and states not listed below change nothing
        // either.
        if (progressData.State == AchievementType.Task_CanGet)
	    {
			
        }
        else if (progressData.State == AchievementType.Task_Complete)
        {

            if (Btnbg != null)
            {
                Btnbg.color = Color.white;
                // With the collider off, the button takes no more clicks, so OnClick cannot run
                // again after completion.
                Btnbg.GetComponent<BoxCollider>().enabled = false;
                Btnbg.spriteName = "comm_1_btn_ygm_jc";
                if (des!=null)
                {
                    des.text = LanguageManager.GetText("WINBLACKMARKET_BUYING");
                }
                         
            }
            
        }
        else if (progressData.State == AchievementType.Task_UnOpen)
        {
            if (Btnbg != null)
            {
                // Not yet open: the button is darkened and not clickable, and Task_Runing below
                // restores white and the collider.
                Btnbg.color = Color.black;
                Btnbg.GetComponent<BoxCollider>().enabled = false;
                
            }
            
        }
        else if (progressData.State == AchievementType.Task_Runing)
        {
            if (Btnbg != null)
            {
                Btnbg.color = Color.white;
                Btnbg.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }
}
