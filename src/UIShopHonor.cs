/*
 * Runs the honor shop window, which lists every offer priced in honor currency and swaps between
 * that list and a details view. The list is rebuilt on Init and whenever UPDATE_HONOR_SHOP_DATA is
 * broadcast while the window is enabled. OnEnable and OnDisable add and release that listener in
 * pairs.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;

public class UIShopHonor : UIBaseWindow
{
    public HonorShopTab honorShopTab;
    public UIShopHonorRightPanel rightPanel;
    public UIDetailsPanel detailsPanel;
    void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.UPDATE_HONOR_SHOP_DATA.ToString(), OnUpdateHonorShopData);
    }

    void OnUpdateHonorShopData()
    {
        List<ShopData> data = ShowHornorGoodsList();
        rightPanel.InitShopItemList(data);

    }
    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.UPDATE_HONOR_SHOP_DATA.ToString(), OnUpdateHonorShopData);

    }

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinShopHonor;
        windowData.HudName = LanguageManager.GetText("WIN_HONOR_SHOP_HUD_NAME");
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        preWindowID = HudType.WinQulifyingRoot;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.TextureBg;
        Init();

    }


    /// <summary>
    /// Wires list clicks to the details view, and the details callback back to the list, before the
    /// first fill.
    /// </summary>
    private void Init()
    {
        rightPanel.onItemClick = ShowPopRoot;
        detailsPanel.onCallback = ShowNormalRoot;
        honorShopTab.Init();
        OnUpdateHonorShopData();

    }

    void ShowNormalRoot()
    {
        honorShopTab.gameObject.SetActive(true);
        detailsPanel.gameObject.SetActive(false);
        rightPanel.gameObject.SetActive(true);
        // Returning to the list keeps the weapon model hidden.
        UIModelManager.Instance.SetModelActive(false);
    }

    void ShowPopRoot(ShopData data)
    {
        // A null selection is ignored, so the list stays visible.
        if (data != null)
        {
            honorShopTab.gameObject.SetActive(false);
            detailsPanel.gameObject.SetActive(true);
            rightPanel.gameObject.SetActive(false);
            rightPanel.UIDetailsPanel.InitData(data);
        }
    }
    public override void ShowWindow()
    {
        base.ShowWindow();
        //当该商城隐藏武器模型，当无界面弹出时，显示武器模型
        UIModelManager.Instance.SetModelActive(false);
    }
    List<ShopData> ShowHornorGoodsList()
    {
        List<ShopData> list = new List<ShopData>();
        foreach (var item in ProxyShopStore.Instance.ShopList)
        {
            // BuyType 3 marks honor-priced offers, and entries with ItemID 0 are skipped; the
            // order follows the dictionary's enumeration.
            if (item.Value.BuyType == 3 && item.Value.ItemID != 0)
            {
                list.Add(item.Value);
            }
        }
        return list;

    }

}
