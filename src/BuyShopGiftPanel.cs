/*
 * Lists the contents of a gift item in a grid and forwards a row's click as an item id through
 * CallBack. Row objects are pooled and reused between calls. Init looks up the gift by the item id
 * and hides every pooled row. It then creates only the rows still missing, and fills and shows one
 * row per gift entry.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;

// <summary>
// B 区详细信息面板上控制面板
// 商店，仓库二级界面使用为同一个界面
// </summary>
public class BuyShopGiftPanel : MonoBehaviour
{
    private Uibase _itembase;
    public GameObject ItemPref;
    public UIGrid grid;
    public GameObject RightPanel;

    /// <summary>
    /// Pool of row instances; it grows to the largest gift shown and never shrinks.
    /// </summary>
    private List<ShopGiftListItem> _Itemlist = new List<ShopGiftListItem>();

    private List<ShopGiftDataList> _list;

    private ShopGiftListItem go;
    Uibase ui = new Uibase();

    public Callback<int> CallBack;

    public void Init(Uibase uibase)
    {
        _itembase = uibase;
        gameObject.SetActive(true);

        _list = new List<ShopGiftDataList>();


        ItemPref.SetActive(false);
        ShopGiftData shopdata = ProxyShopStore.Instance.GetShopGiftById(uibase.id);

        if (shopdata != null)
        {
            // If no gift data is found, the panel is still shown and earlier rows keep their
            // state.
            _list = shopdata.list;

            //隐藏所有物品
            for (int i = 0; i < _Itemlist.Count; i++)
            {
                _Itemlist[i].gameObject.SetActive(false);
            }
            //如果数目大于目前的物品缓存列表则新建不足个数的物品
            if (_list.Count > _Itemlist.Count)
            {
                // Only the shortfall is created: with 3 pooled rows and 5 entries, 2 are added.
                int go_count = _list.Count - _Itemlist.Count;
                for (int i = 0; i < go_count; i++)
                {
                    go = ((GameObject)Instantiate(ItemPref.gameObject)).GetComponent<ShopGiftListItem>();
                    go.transform.parent = grid.transform;
                    go.CallBack = new Callback<int>(ItemCallBack);
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    _Itemlist.Add(go);
                }
            }

            //重新赋新的值
            for (int i = 0; i < _list.Count; i++)
            {
                // Entries with ItemId 0 are skipped, so their rows stay hidden from the loop
                // above.
                if (_Itemlist[i] != null && _list[i].ItemId != 0 && ui != null)
                {
                    _Itemlist[i].Init(_list[i].ItemId, _list[i]);
                    _Itemlist[i].gameObject.SetActive(true);
                    _Itemlist[i].name = i.ToString();
                }

                grid.enabled = true;
            }
        }
    }

    /// <summary>
    /// Rows call this with their item id through the callback set when they were created.
    /// </summary>
    public void ItemCallBack(int ItemID)
    {
        if (null != CallBack)
            CallBack(ItemID);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }
}
