/*
 * One prop row in the pre-fight panel. Init stores the config item and fills name, text, icon,
 * price and currency; the owned-time widgets stay hidden until SetItemTime shows them.
 * Invoke_BuyItem sends a one-unit purchase using the shop entry UpdateUI found for the item.
 */
using UnityEngine;
using CSUI.Core;

public class FightBeforeEquipItem : HudItem 
{
	//图片
    public UISprite spriteImage;//道具
    //已装备判定图片
    public UISprite IsEquipImage;
    //外形 套装类型
    public UISprite ItemBuyType;
    //名称
    public UILabel Name;
    //使用说明
    public UILabel Des;
    //时间限制
    public UILabel Itemtime;
    //价格
    public UILabel ItemPrice;
    //时间图片
    public UISprite TimeImage;
    //数据类型
    private Item _itembase;
    //商城类型
    private ShopData _shopData;
    //所购买时间
    private int _time = 0;
    /// <summary>
    /// Each widget is null-checked, so a prefab may leave any of them unassigned.
    /// </summary>
    private void UpdateUI()
    {
        if (_itembase != null)
        {
            if (Name != null)
            {
                Name.text = _itembase.name;
            }
            if (Des != null)
            {
                Des.text = _itembase.description;
            }
            if (IsEquipImage != null)
            {
                IsEquipImage.gameObject.SetActive(false);
            }
            if (TimeImage != null)
            {
                TimeImage.gameObject.SetActive(false);
            }
            if (Itemtime != null)
            {
                Itemtime.gameObject.SetActive(false);
            }
            //设置图片
            if (spriteImage != null)
            {
                spriteImage.atlas = UITools.UpdateAtlas(_itembase.picid);
                spriteImage.spriteName = _itembase.picid;
                spriteImage.MakePixelPerfect();
            }
            //价格
            if (ItemPrice != null)
            {
                // This lookup is the only place _shopData is set, so a row whose item has no shop
                // entry cannot buy. The price reads as the buy price, a slash, then the formatted
                // item count.
                _shopData = ProxyShopStore.Instance.GetShopDataByItemId(_itembase.id);
                if (_shopData != null)
                {
                    ItemPrice.text = _shopData.BuyPrice + "/" + UITools.ParseDataToTimes(_shopData.ItemCount);
                }
            }
            if (ItemBuyType != null)
            {
                // buytype 1 shows the gold coin icon; any other value shows the diamond icon.
                ItemBuyType.spriteName = _itembase.buytype == 1 ? "comm_1_icon_goldcoin_s" : "comm_1_icon_diamond_s";
                ItemBuyType.MakePixelPerfect();
            }
        }
    }

    public void Init(Item itmebase)
    {
        _itembase = itmebase;
        UpdateUI();
    }

    /// <summary>
    /// 更新已有时间//已经装备
    /// </summary>
    /// <param name="time">时间</param>
    public void SetItemTime(int time)
    {
        // A time above zero shows the equipped and time icons; the time label and the row itself
        // are shown even when time is 0.
        _time = time;
        IsEquipImage.gameObject.SetActive(time > 0 ? true : false);
        TimeImage.gameObject.SetActive(time > 0 ? true : false);
        Itemtime.text = string.Format(LanguageManager.GetText("FIGHTBEFORE_LABEL_TIMELIMIT"), UITools.ParseDataToTimes(time));
        Itemtime.gameObject.SetActive(true);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    public void Invoke_BuyItem()
    {
        // Nothing is sent until UpdateUI has found a shop entry for this item.
        if (_shopData == null)
        {
            return;
        }
        ReqShopBuyGoods msg = new ReqShopBuyGoods();
        msg.UserId = GameProData.Inst().player.me.playerID;
        msg.GoodsId = _shopData.ShopID;
        msg.GoodsCount = 1;
        NetSendShopBuyGoods Req = new NetSendShopBuyGoods(msg);
    }
}
