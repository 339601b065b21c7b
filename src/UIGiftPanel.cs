/*
 * A panel that shows a box's or gift's contents as a grid of RewardItem entries, with a price area
 * and an action button whose meaning depends on WarehouseUtility.conType. Init resets the button,
 * looks up shop data to show the price and discount, fills the grid from box or gift data, and may
 * require one entry to be picked before the button works. In shop mode the button sends a buy
 * request for one unit. In warehouse mode it uses the item with the selected entry's index, then
 * clears state and fires onCallback. A broadcast listener added in Start tints the button when a
 * shop daily message arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Combat;
using CSUI.Core;

public class UIGiftPanel : MonoBehaviour
{
    public UIGrid grid;
    private Uibase _itembase;
    private List<ShopGiftDataList> _giftlist;
    private List<Box> _boxlist;
	private ShopData _shopdata;
	
	private List<RewardItem> _Itemlist = new List<RewardItem>();

	public Callback onCallback;
	
	public GameObject priceRoot;
	public UILabel Btndes;
	public UISprite btn;
	public GameObject DiscountRoot;
	public UILabel DiscountPrice;
	public UILabel PriceLbl;
	
	public UIScrollView scr;
	
	public UILabel titleDefault;
    public UILabel titlechoose;
	
	private int index;

    // Use this for initialization
    private void Start()
    {
        // This key string must match the one in Destroy so the same listener is released.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort.Parse("7420")).ToString(), this.UpdateUIequipTips);
    }

    void Destroy()
    {
        // Unity calls OnDestroy on its own, not Destroy, so OnDestroy forwards here to release the
        // listener.
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort.Parse("7420")).ToString(), this.UpdateUIequipTips);
    }

    void OnDestroy()
    {
        Destroy();
    }
	
	public void Init(Uibase uibase)
    {
        _itembase = uibase;
        gameObject.SetActive(true);
        if (titleDefault != null)
        {
            titleDefault.gameObject.SetActive(true);
        }
        if (titlechoose != null)
        {
            titlechoose.gameObject.SetActive(false);
        }
		UIEventListener.Get (btn.gameObject).onClick = (a) =>
		{
			SendMessage();
		};
		btn.color = Color.white;
		// The button is re-enabled on every Init, because an earlier choose-one box may have
		// disabled it.
		btn.GetComponent<BoxCollider>().enabled = true;
		
		if(DiscountRoot != null){
			
			DiscountRoot.gameObject.SetActive (false);
			
		}
		// When the item has no shop entry, _shopdata is null and the shop branch below skips
		// its ShopID.
		ShopData sd = ProxyShopStore.Instance.GetShopDataByItemId (uibase.id);
		_shopdata = sd;
		if(sd != null)
		{
			PriceLbl.text=sd.BuyPrice.ToString();
			
			UISprite icon = gameObject.transform.Find("PriceRoot/icon").GetComponent<UISprite>();
			if(icon != null)
			{
				UITools.SetIconBg(_shopdata.BuyType, icon);
			}

			Vipprivilege vipPrivilege = ProxyVip.Instance.CurVipPData;
			// The discount row shows when the current price differs from the base price, or when a
			// VIP discount exists and the player's VIP level is above 9. For example, CurBuyPrice
			// 200 with a privilege discount of 85 shows Floor(200*85/100) = 170. Without a
			// privilege record, the plain current price shows.
			if(_shopdata.BuyPrice != _shopdata.CurBuyPrice || (_shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9))
			{
				DiscountRoot.gameObject.SetActive (true);
				if(_shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9 && vipPrivilege != null)
				{
					DiscountPrice.text = Mathf.Floor(_shopdata.CurBuyPrice * vipPrivilege.vipdiscount / 100).ToString();
				}
				else
				{
					DiscountPrice.text = _shopdata.CurBuyPrice.ToString();
				}
			}
			
		}
		if(Btndes!=null)
		{
			//读取商店数据，置灰，不可购买物品
			if(WarehouseUtility.conType==ContrastPanelType.SHOPTYPE)
			{
				// An item whose shop ID is in dailyList is shown as already being bought with a
				// black tint, but the button stays clickable.
				if(_shopdata != null && ProxyShopStore.Instance.dailyList.ContainsKey(_shopdata.ShopID))
				{
					btn.color=Color.black;
					Btndes.text=LanguageManager.GetText(LanguageKey.WINBLACKMARKET_BUYING);
				}
				else
				{
					btn.color=Color.white;
					Btndes.text=LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_BUY);
				}
				priceRoot.gameObject.SetActive (true);
			}
			else
			{
				Btndes.text=LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_OPEN);
				priceRoot.gameObject.SetActive (false);
			}
			
		}
        if (uibase.type == CUSTOMTYPE.BOX)
        {
            Item itemdata = XmlsManager.Inst.item.getDataById(_itembase.id);
            if (itemdata != null)
            {
                _boxlist = XmlsManager.Inst.box.getDataBybagId(itemdata.triggerParam[0]);
            }
            // Returns when the item has no data or no box list.
            if (itemdata == null || _boxlist == null)
            {
                return;
            }

            // Entries are pooled: all are hidden first, then only the shortfall is created. With 3
            // existing entries and 5 box rows, two are added.
            for (int i = 0; i < _Itemlist.Count; i++)
            {
                _Itemlist[i].gameObject.SetActive(false);
            }

            if (_boxlist.Count > _Itemlist.Count)
            {
                int num = _boxlist.Count - _Itemlist.Count;
                for (int i = 0; i < num; i++)
                {
                    CreateUI();
                }
            }

            for (int i = 0; i < _boxlist.Count; i++)
            {
                // Rows with item id 0 leave their entry hidden.
                if (_Itemlist[i] != null && _boxlist[i].itemid != 0)
                {
                    _Itemlist[i].Init(_boxlist[i].itemid, _boxlist[i].mincount);
                    _Itemlist[i].gameObject.SetActive(true);
                }
            }
			
			int category = itemdata.canuse;
			
			// canuse 3 marks a choose-one box. The button stays disabled until OnClick selects an
			// entry, and the choose title replaces the default title.
			if(category == 3)
			{
				btn.color = Color.black;
				btn.GetComponent<BoxCollider>().enabled = false;
				if (titleDefault != null)
				{
					titleDefault.gameObject.SetActive(false);
				}
				if (titlechoose != null)
				{
					titlechoose.gameObject.SetActive(true);
				}
			}

        }
        else if (uibase.type == CUSTOMTYPE.GIFT)
        {


            ShopGiftData giftdata = ProxyShopStore.Instance.GetShopGiftById(uibase.id);
            if (giftdata != null)
            {
                _giftlist = giftdata.list;
                // Uses the same pooling as the box branch, with ItemNum as the count. An unknown
                // gift id leaves earlier entries visible.
                for (int i = 0; i < _Itemlist.Count; i++)
                {
                    _Itemlist[i].gameObject.SetActive(false);
                }


                if (_giftlist.Count > _Itemlist.Count)
                {
                    int num = _giftlist.Count - _Itemlist.Count;
                    for (int i = 0; i < num; i++)
                    {
                        CreateUI();
                    }
                }


                for (int i = 0; i < _giftlist.Count; i++)
                {
                    if (_Itemlist[i] != null && _giftlist[i].ItemId != 0)
                    {
                        _Itemlist[i].Init(_giftlist[i].ItemId, _giftlist[i].ItemNum);
                        _Itemlist[i].gameObject.SetActive(true);
                    }
                }
            }
        }
        if (titleDefault != null)
        {
            if (uibase.type == CUSTOMTYPE.GIFT)
            {
                titleDefault.text = LanguageManager.GetText("NEWWINSHOP_BOX_DES");
            }
            else if (uibase.type == CUSTOMTYPE.BOX)
            {
                titleDefault.text = LanguageManager.GetText("NEWWINSHOP_GIFT_DES");
            }
        }
        grid.enabled = true;
    }
	
    private void CreateUI()
    {
        // Loads the prefab from Resources on each call; nothing is added if it is missing.
        GameObject imgRes = Resources.Load("Hud/RewardItem", typeof(GameObject)) as GameObject;
        if (imgRes != null)
        {
            imgRes = Instantiate(imgRes) as GameObject;
            grid.AddChild(imgRes.transform);
            imgRes.transform.localScale = new Vector3(1f, 1f, 1f);
            imgRes.transform.parent = grid.transform;
            RewardItem item = imgRes.GetComponent<RewardItem>();
            // A click on an entry reports that entry's id to OnClick.
            item.callback = OnClick;
            if (item != null)
            {
                item.gameObject.SetActive(false);
                UIDragScrollView dragscr = item.GetComponent<UIDragScrollView>();
                if (dragscr != null)
                {
                    dragscr.scrollView = scr;
                }
                _Itemlist.Add(item);
            }
        }
    }
	
	/// <summary>
	/// A conType other than shop or warehouse makes the button do nothing. Only the warehouse path
	/// clears state through OnCallback; a shop purchase leaves the panel's data in place.
	/// </summary>
	private void SendMessage()
	{
		if(WarehouseUtility.conType==ContrastPanelType.SHOPTYPE)
		{
			if(_shopdata!=null)
			{
                new NetSendShopBuyGoods(new Packet.ReqShopBuyGoods() { UserId = GameProData.Inst().player.me.playerID, GoodsId = _shopdata.ShopID, GoodsCount = 1 });
			}
		}
		else if(WarehouseUtility.conType==ContrastPanelType.WAREHOUNSETYPE)
		{
			// index is the grid position picked in OnClick, or 0 when nothing was picked.
			ProxyShopStore.Instance.UserItem(_itembase,1,index,0);
			OnCallback();
		}
	}

    protected void OnCallback()
    {
        // Drops the item, shop and list references before notifying the owner.
        _shopdata = null; 
        _itembase = null;
        if(_boxlist != null)
        {
            _boxlist = null;
        }
        if(_giftlist != null)
        {
            _giftlist = null;
        }
		if (onCallback != null)
		{
			onCallback();
		}
    }
	
	private void OnClick(int ID)
    {
		// Selection only applies to choose-one boxes (canuse 3); clicks on entries of other items
		// are ignored.
		Item itemdata = XmlsManager.Inst.item.getDataById(_itembase.id);
		if(itemdata != null)
		{
			int category = itemdata.canuse;
			if(category != 3)
				return;
		}
		else
		{
			return;
		}
		index = 0;
		// Highlights the entry whose id matches and records its index. If several match, the last
		// one wins. If none match, index stays 0 and the button is still enabled.
		for (int i = 0; i < _Itemlist.Count; i++)
        {
            if (_Itemlist[i].ui.id == ID)
            {
                _Itemlist[i].nlight.gameObject.SetActive(true);
				index = i;
            }
            else
            {
                _Itemlist[i].nlight.gameObject.SetActive(false);
            }
        }

		btn.color = Color.white;
		btn.transform.GetComponent<BoxCollider>().enabled = true;
	}
    
    private void UpdateUIequipTips(MsgBase msg)
    {
        // Any MsgShopDailyData on this key marks the button as buying, whichever item the message
        // concerns.
        MsgShopDailyData shopItem = msg as MsgShopDailyData;
        if (shopItem != null)
        {
			btn.color=Color.black;
			Btndes.text=LanguageManager.GetText(LanguageKey.WINBLACKMARKET_BUYING);
        }
    }
}
