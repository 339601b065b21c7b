/*
 * Builds the purchase options for an item. InitData reads the shop's server list, splits its
 * MenuExplain into shop ids and fills one pooled BuyPriceItem per id, while InitDataForHonor shows
 * a single option for the given data. Both can show an Obtain button that routes through
 * Invoke_Obtain to another window or a platform call. Item callbacks are forwarded through
 * onCallback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSUI;
using CSUI.Core;

[System.Serializable]
public class UIBuyPart
{
    public GameObject Root;
    public BuyPriceItem itemPrefab;
    public UIGrid Grid;
    private List<BuyPriceItem> _itemList = new List<BuyPriceItem>();

    private int[] _shopIds;

    private ShopData _shopdata;

    private Uibase _uibase;//_uibase.type

    public Callback onCallback;

    public GameObject Obtain;

    public void InitData(ShopData shopdata, Uibase equip)
    {
        _uibase = equip;
        if (Obtain != null)//默认不显示
        {
            Obtain.SetActive(false);
        }
        // Obtain is shown only when source is set, is not "0", and CanBuy is 2.
        if (shopdata.source != null && !shopdata.source.Equals("0") && shopdata.CanBuy == 2 && Obtain != null)//默认不显示
        {
            Obtain.SetActive(true);
            UIEventListener.Get(Obtain).onClick = (GameObject go) =>

            {
                Invoke_Obtain();
            };
        }


        if (shopdata != null)
        {
            _shopdata = shopdata;
        }
        MsgReceiveShopListGoods msg = ProxyShopStore.Instance.GetServerShopListByShopId(shopdata.ShopID);
        // Ids are '|'-separated integers, so "3|7" gives {3, 7}; a non-numeric token makes
        // int.Parse throw.
        string[] t = msg.MenuExplain.Split('|');//表格读出来的id字段
        _shopIds = new int[t.Length];
        for (int i = 0; i < t.Length; i++)
        {
            _shopIds[i] = int.Parse(t[i]);
        }

        clear();
        // The pool only grows: with 2 existing items and 5 ids, 3 are created, and any extra items
        // stay hidden by clear().
        if (_shopIds.Length > _itemList.Count)
        {
            int num = _shopIds.Length - _itemList.Count;
            for (int i = 0; i < num; i++)
            {
                BuyPriceItem item = CreateTabItem(Grid, itemPrefab);
                _itemList.Add(item);
            }
        }

        for (int i = 0; i < _shopIds.Length; i++)
        {
            ShopData tempShopData = ProxyShopStore.Instance.GetShopDataByShopId(_shopIds[i]);
            _itemList[i].InitData(tempShopData, equip);
            _itemList[i].gameObject.SetActive(true);
            // Each item's callback goes through OnCallback, which reads onCallback at call time,
            // so a later change to onCallback still reaches every item.
            _itemList[i].onCallback = OnCallback;
        }
        Grid.enabled = true;
    }

    //名军或者战功
    public void InitDataForHonor(ShopData data, Uibase equip)
    {
        clear();
        _uibase = equip;
        _shopdata = data;
        if (Obtain != null)//默认不显示
        {
            Obtain.SetActive(false);
        }
        if (data.source != null && !data.source.Equals("0") && data.CanBuy == 2 && Obtain != null)//默认不显示
        {
            Obtain.SetActive(true);
            UIEventListener.Get(Obtain).onClick = (GameObject go) =>

            {
                Invoke_Obtain();
            };
        }
        // Reuses the first pooled item and creates it only when the pool is empty.
        if (_itemList.Count == 0)
        {
            BuyPriceItem item = CreateTabItem(Grid, itemPrefab);
            _itemList.Add(item);
        }

        _itemList[0].InitData(data, equip);
        _itemList[0].gameObject.SetActive(true);
        Grid.enabled = true;
    }

    public void clear()
    {

        for (int i = 0; i < _itemList.Count; i++)
        {
            _itemList[i].gameObject.SetActive(false);
        }
    }
    protected void OnCallback()
    {
        if (onCallback != null)
        {
            onCallback();
        }
    }

    private BuyPriceItem CreateTabItem(UIGrid grid, BuyPriceItem labGameobj)
    {
        // Instantiates the itemPrefab field under the grid with unit scale.
        BuyPriceItem item = GameObject.Instantiate(itemPrefab) as BuyPriceItem;
        item.transform.parent = grid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.gameObject.SetActive(true);
        return item;
    }

    private void Invoke_Obtain()
    {
        if (_shopdata != null)
        {
            // Any source containing "wx" is passed whole to the platform call, and nothing else
            // runs.
            if (_shopdata.source != string.Empty && _shopdata.source.Contains("wx"))
            {
                Debug.LogError("value" + "-------" + _shopdata.source);

                PhonePlatformEvent.PlatformOpenWXLaunchMini(_shopdata.source);

                return;
            }

            string[] values = _shopdata.source.Split('|');

            if (values.Length <= 0)
            {
                return;
            }

            // The first '|' token has to match a HudType name exactly; the full token array is
            // then passed to the opened window's GoTo.
            if (Enum.IsDefined(typeof(HudType), values[0]))
            {
                HudType callType = (HudType)Enum.Parse(typeof(HudType), values[0]);

                // The model view stays active for every type except UAV.
                UIModelManager.Instance.SetModelActive((_uibase.type == CUSTOMTYPE.UAV) ? false : true);

                CSUI.Core.UIManager.GetInstance().ShowWindow(callType, HudType.NewWinShop, null);

                UIBaseWindow baseWindow = UIManager.GetInstance().GetGameWindowScript<UIBaseWindow>(callType);

                if (baseWindow != null)
                {
                    baseWindow.GoTo(values);
                }
            }
        }
    }
}
