/*
 * Lists expired equipment. Each param element is a one-element array built by getPicId that holds
 * an item id or null. Show creates an ExpiredPanelItem under ListPanelRoot for each equipment id
 * that has server data. The close button closes the window; the other button closes it and opens
 * the warehouse hud.
 */
using System.Collections.Generic;
using UnityEngine;

public class TipsExpiredEqu : TipWinBase
{
    public GameObject CloseBtn;
    public GameObject CallbackBtn;
    public GameObject ExpiredItemPrefab;
    public Transform ListPanelRoot;//展示ScrollView

    //缓存数据
    private List<ExpiredPanelItem> ActivityPanels = new List<ExpiredPanelItem>();

    /// <summary>
    /// 装配物品是否过期接口
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public static void GeneratedData(ref object[] data, int itemID, int index)
    {
        object[] idList = getPicId(itemID);

        // Stores a nested array, so param becomes an object[] of object[].
        data[index] = idList;
    }

    public static object[] getPicId(int itemID)
    {
        // An id of 0 or less becomes a null entry, which Show skips.
        if (itemID > 0)
            return new object[] { itemID };
        else return new object[1];
    }

    public override void Show(object[] param, Callback oncallback)
    {
        ExpiredItemPrefab.SetActive(false);
        base.Show(param, oncallback);

        //创建过期物品列表
        for (int i = 0; i < param.Length; i++)
        {
            // Each element must be an array; null entries come from ids of 0 or less and are
            // skipped.
            object[] item = param[i] as object[];
            if (item[0] == null)
                continue;
            int itemid = (int)item[0];
            CreateExpiredItem(itemid);

        }

        gameObject.SetActive(true);
        UIEventListener.Get(CloseBtn).onClick = this.OnClick;
        UIEventListener.Get(CallbackBtn).onClick = OpenWinShop;
    }

    //装备类型Id判断，创建过期装备相关类型ui
    private void CreateExpiredItem(int itemId)
    {
        // The class is the id divided by 1000000; for example, 3012345 gives 3. Only the five
        // equipment classes below create rows.
        int itemClass = itemId / 1000000;
        switch (itemClass)
        {
            case (int)ItemClass.Head://装备类型
            case (int)ItemClass.Clothes://装备类型
            case (int)ItemClass.Foot://装备类型
            case (int)ItemClass.Jewelry://装备类型
            case (int)ItemClass.Weapon://装备类型
                CSEquipData data = ServerEquipData.Inst().GetCurClickEquipDataByBaseId(itemId);
                // Ids without server equipment data produce no row.
                if (data != null)
                {
                    ExpiredPanelItem activity = GameObject.Instantiate(ExpiredItemPrefab).GetComponent<ExpiredPanelItem>();
                    if (activity != null)
                    {
                        activity.InitShow(data, false);
                        ActivityPanels.Add(activity);
                        activity.transform.parent = ListPanelRoot.transform;
                        // Scale is reset after reparenting so the row keeps unit local scale under
                        // the list root.
                        activity.transform.localScale = new Vector3(1, 1, 1);
                        activity.gameObject.SetActive(true);
                    }
                }
                break;
        }
    }

    public override void Show(object[] param, Callback onClose, Callback<object> oncallback, Callback<object> cancelCallbackOneParam = null)
    {
        base.Show(param, onClose, oncallback, cancelCallbackOneParam);
        gameObject.SetActive(true);
        // This overload activates the window but unbinds both buttons.
        UIEventListener.Get(CloseBtn).onClick -= this.OnClick;
        UIEventListener.Get(CallbackBtn).onClick -= OpenWinShop;
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        Close(false);
        UIEventListener.Get(CloseBtn).onClick -= this.OnClick;
        UIEventListener.Get(CallbackBtn).onClick -= OpenWinShop;
    }

    /// <summary>
    /// 打开商城以续费
    /// </summary>
    public void OpenWinShop(GameObject go)
    {
        // Closing first runs onClose, so TipSystem moves on before the hud opens.
        Close(false);
        //打开商城界面
        HudManager.Instance.OpenHud(HudType.NewWinWarehouse, HudLoadType.Loader, true, false);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
        gameObject.SetActive(false);
    }
}
