/*
 * Splits the honor shop offers into rows of three for the scroll list and forwards a clicked offer
 * to onItemClick when one is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIShopHonorRightPanel : MonoBehaviour {
    public UIShopListPanel scrollList;

    public UIDetailsPanel UIDetailsPanel;
    public Callback<ShopData> onItemClick;

    private const int ROWCOUNT = 3;

    ShopType type;

    void Start()
    {
        // The details panel starts hidden; UIShopHonor shows it after a click.
        UIDetailsPanel.gameObject.SetActive(false);
        type = ShopType.HornorShop;
    }

    public void InitShopItemList(List<ShopData> ShopList)
    {
        List<List<ShopData>> list = new List<List<ShopData>>();
        if (ShopList != null && ShopList.Count > 0)
        {
            int rowCount = ROWCOUNT;//计算总共需要几行
            // This is Count/3 rounded up: 7 offers give (7-1)/3+1 = 3 rows holding 3, 3 and 1
            // offers.
            int countlen = (ShopList.Count - 1) / rowCount + 1;//商品列表有多长
            for (int i = 0; i < countlen; i++)
            {
                List<ShopData> temp = null;
                {
                    temp = new List<ShopData>(); // 装商品id list
                    //装载一行元素，如果没装满的话，最后一行放不满是不会创建的
                    for (int j = 0; j < rowCount; j++)
                    {
                        int roltl = i * rowCount + j;
                        // Keeps the last row from reading past the end of the list.
                        if (roltl < ShopList.Count)
                        {
                            temp.Add(ShopList[roltl]);
                        }
                    }
                }
                if (temp != null || temp.Count > 0)
                {
                    list.Add(temp);
                }

            }
        }
        // A null or empty input still resets the scroll list, leaving it with no rows.
        if (scrollList != null)
        {
            scrollList.Init(list);
            scrollList.ResetList();
            scrollList.onCallback = OnClickItem;
        }
    }

    void OnClickItem(ShopData data)
    {
        if (data != null && onItemClick != null)
        {
            onItemClick(data);
        }
    }
}
