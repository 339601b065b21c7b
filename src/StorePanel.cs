/*
 * Daily store page. Init collects the shop entries whose Page matches the daily sale type. Each
 * enable starts a coroutine that waits 0.1 seconds and, on first use, builds six recycled item
 * slots plus a LoopScrollView_Seldador. It then repositions the grid and sizes the looping list to
 * the collected data count. The scroll view reports recycled slots back through OnChangeItem by
 * method name.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class StorePanel : TeamOperateBase
{
    GameObject mTemplate;
    public UIGrid mGird;

    Dictionary<int, List<ShopData>> mDataList;

    int mMaxShowCount = 6;

    /// <summary>
    /// Init must run before the panel is enabled, because UpdateListView reads mDataList.Count.
    /// </summary>
    public override void Init()
    {
        mDataList = ShowDailyGoodsList(SaleType.DailySell);
        Debug.LogError("StorePanel-Init" + mDataList.Count);
        base.Init();
    }

    public override void OpenPanel()
    {
        base.OpenPanel();
    }

    void OnEnable()
    {
        StartCoroutine(UpdateView());
        Debug.LogError("OnEnable-Init");
    }

    Dictionary<int, List<ShopData>> ShowDailyGoodsList(SaleType saletype)
    {
        ShopType shoptype = ShopType.DailyShop;
        List<ShopData> shopList = new List<ShopData>();
        Dictionary<int, List<ShopData>> newShopList = new Dictionary<int, List<ShopData>>();
        foreach (KeyValuePair<int, ShopData> purchaseData in ProxyShopStore.Instance.ShopList)
        {
            if (shoptype == ShopType.DailyShop)
            {
                if (purchaseData.Value.Page == (int)saletype)
                {
                    shopList.Add(purchaseData.Value);
                }
            }
            else
            {
                continue;
            }
        }
        if (shopList.Count > 0)
        {
            int threeSize = 3;
            // subGroupCnt is the number of groups of three, rounded up: 7 entries give (7 - 1) / 3
            // + 1 = 3.
            int subGroupCnt = (shopList.Count - 1) / threeSize + 1;
            for (int i = 0; i < subGroupCnt; i++)
            {
                for (int j = 0; j < threeSize; j++)
                {
                    int orderNum = i * threeSize + j;
                }
            }
        }
        return newShopList;
    }

     void ResetList()
     {
     }
     void ResetList1()
     {
     }

    IEnumerator UpdateView()
    {

        yield return new WaitForSeconds(0.1f);
        // mTemplate doubles as the first-use flag, so the slots and the scroll component are
        // created once.
        if (mTemplate == null)
        {
            yield return StartCoroutine(InitList());
            mGird.Reposition();
        }
        mGird.Reposition();

        UpdateListView();
    }

    void UpdateListView()
    {
        LoopScrollView_Seldador view = mGird.GetComponent<LoopScrollView_Seldador>();
        view.mScrollView.ResetPosition();
        view.UpdateList(mDataList.Count, false);
        view.enabled = true;
        List<UIWidget> llist = view.GetList();
        for (int i = 0; i < llist.Count; i++)
        {
            GameObject go = llist[i].gameObject;
            if (i < mDataList.Count)
            {
            }
        }
    }

    IEnumerator InitList()
    {
        if (mTemplate != null)
        {
            yield break;
        }
        // Six copies of Hud/ItemCustom are added as grid children; then the looping component is
        // attached and told to call OnChangeItem on this object.
        mTemplate = Resources.Load("Hud/ItemCustom") as GameObject;
        for (int index = 0; index < mMaxShowCount; index++)
        {
            NGUITools.AddChild(mGird.gameObject, mTemplate);
        }
        LoopScrollView_Seldador view = mGird.gameObject.AddComponent<LoopScrollView_Seldador>();
        view.Init(gameObject, "OnChangeItem");
    }

    void OnChangeItem(GameObject go)
    {
        // Slot names must parse as integers. The parsed index is the data position, and indices
        // past the end are ignored.
        int index = int.Parse(go.name);
        if (index >= mDataList.Count)
        {
            return;
        }
    }

     
}
