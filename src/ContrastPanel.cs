/*
 * Pop-up window that compares a chosen weapon or drone against others from the shop or the
 * warehouse. Init stores the base item and its id, fills the list from the source picked by
 * WarehouseUtility.conType, and seeds ContrastAttributePanel. Taps in either list then reach
 * RefreshContrast or OnCallback, which look up the tapped item's UI config and refresh the
 * attribute panel. A broadcast listener added in ShowWindow rebuilds the list after a successful
 * message, reusing the _uibase and baseId kept by Init, so Init must have run before that message
 * arrives.
 */
using CSUI.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

    /*
     * name : ContrastPanel
     * 
     */
public class ContrastPanel : UIBaseWindow
{
    /// <summary>
    /// Message id whose string form is the broadcast key for the message handled by OnDataUpdate.
    /// </summary>
    private const ushort GunGroupDataSuccessMsgId = 7304;

    //右侧可替换的视图
    public ContrastAttributePanel ContrastAttributePanel = null;
    public UIShopListPanel scrollList = null;   //改变基础数据用
    public UIwarehouseListPanel wareListPanel = null;  //改变基础数据用
    public GameObject closeBtn;

    /// <summary>
    /// Id of the item being compared against; taps on an item carrying this same id are ignored.
    /// </summary>
    private int baseId = 0;
    private Uibase _uibase;
    /// <summary>
    /// Static, so the PVE or PVP choice is shared by every instance; InitWindowOnAwake resets it to
    /// PVE each time the window is shown.
    /// </summary>
    public static AttributeType atType;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.UIContrastPanel;
        windowData.windowType = UIWindowType.PopUp;
        base.InitWindowOnAwake();
        atType = AttributeType.PVE;
        // Assigning onClick replaces any earlier handler, so calling InitWindowOnAwake again from
        // ShowWindow does not stack close handlers.
        UIEventListener.Get(closeBtn).onClick = (GameObject a) =>
        {
            closeHud();
        };
    }

    public override void ShowWindow()
    {
        InitWindowOnAwake();
        base.ShowWindow();
        // OnDestroy releases a callback built from the same method and instance; C# delegates with
        // the same target and method compare equal.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(GunGroupDataSuccessMsgId.ToString(), new Broadcast.Callback<MsgBase>(this.OnDataUpdate));
    }

    private void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(GunGroupDataSuccessMsgId.ToString(), new Broadcast.Callback<MsgBase>(this.OnDataUpdate));
    }
    private void closeHud()
    {
        UIManager.GetInstance().HideWindow(HudType.UIContrastPanel, null);
    }
    /// <summary>
    /// 重载-传入 /武器数据 /比较id
    /// </summary>
    public void Init(Uibase uibase, Equipui ui, int Id = 0)
    {
        // The list is built before the attribute panel is seeded, and baseId and _uibase are
        // stored last for later taps and rebuilds.
        BasedataInit(uibase, Id);
        ContrastAttributePanel.Init(ui, Id);
        baseId = Id;
        _uibase = uibase;
    }

    /// <summary>
    /// 重载-传入 /武器数据 /比较id
    /// </summary>
    public void Init(Uibase uibase, Uavui ui, int Id = 0)
    {
        BasedataInit(uibase, Id);
        ContrastAttributePanel.Init(ui, Id, AttributeType.PVE);
        baseId = Id;
        _uibase = uibase;
    }

    /// <summary>
    /// uibase must not be null, since its type and weaponsoft choose the source list; drones use
    /// fixed filter arguments instead of the weaponsoft filter.
    /// </summary>
    private void BasedataInit(Uibase uibase, int Id)
    {

        if (WarehouseUtility.conType == ContrastPanelType.SHOPTYPE)
        {
            if (uibase.type != CUSTOMTYPE.UAV)
            {
                List<ShopData> shopList = ShopUtility.filterShopListDataBySoft((Combat.Enum.WponSoft)uibase.weaponsoft);
                this.InitShopItemList(shopList);
            }
            else
            {
                List<ShopData> shopList = ShopUtility.filterShopListData(106);
                this.InitShopItemList(shopList);
            }
        }
        else
        {
            if (uibase.type != CUSTOMTYPE.UAV)
            {
                List<CSDataBase> dataList = WarehouseUtility.GetWeaponListByWeaponSoft((Combat.Enum.WponSoft)uibase.weaponsoft);
                this.InitCsBaseItemList(dataList);
            }
            else
            {
                List<CSDataBase> dataList = WarehouseUtility.filterCsequipDataindata(1);
                this.InitCsBaseItemList(dataList);
            }
        }
    }

    /// <summary>
    /// Splits the flat list into pairs for a two-per-row scroll list: Count 5 gives (5 - 1) / 2 + 1
    /// = 3 groups, [0,1], [2,3] and [4]; a null or empty list gives no groups but still resets the
    /// scroll list.
    /// </summary>
    private void InitShopItemList(List<ShopData> ShopList)
    {
        /*整理源数据，改变的是优化分组数据*/
        List<List<ShopData>> _List = new List<List<ShopData>>();
        if (ShopList != null && ShopList.Count > 0)
        {
            int lines = 2;
            int numberOfGroups = (ShopList.Count - 1) / lines + 1;
            for (int i = 0; i < numberOfGroups; ++i)
            {
                List<ShopData> items = null;
                items = new List<ShopData>();
                for (int j = 0; j < lines; ++j)
                {
                    int index = i * lines + j;
                    if (index < ShopList.Count)
                    {
                        items.Add(ShopList[index]);
                    }
                }
                if (items != null || items.Count > 0)
                {
                    _List.Add(items);
                }
            }
        }
        if (scrollList != null)
        {
            scrollList.MaxLimit = 2;
            scrollList.Init(_List);
            scrollList.ResetList();
            scrollList.onCallback = OnClickItem;
        }
    }
    private void OnClickItem(ShopData data)
    {
        if (data == null)
        {
            Debug.LogError("Click item ,but item is Null!!");
            return;
        }
        RefreshContrast(data.ItemID);
    }
    /// <summary>
    /// Same pairing as InitShopItemList, applied to warehouse records, and the warehouse panel also
    /// gets SetActive set to false.
    /// </summary>
    private void InitCsBaseItemList(List<CSDataBase> dataList)
    {
        List<List<CSDataBase>> _List = new List<List<CSDataBase>>();
        if (dataList != null && dataList.Count > 0)
        {
            int lines = 2;
            int numberOfGroups = (dataList.Count - 1) / lines + 1;
            for (int i = 0; i < numberOfGroups; ++i)
            {
                List<CSDataBase> items = null;
                items = new List<CSDataBase>();

                for (int j = 0; j < lines; ++j)
                {
                    int index = i * lines + j;
                    if (index < dataList.Count)
                    {
                        items.Add(dataList[index]);
                    }
                }
                if (items != null || items.Count > 0)
                {
                    _List.Add(items);
                }
            }
        }
        if (wareListPanel != null)
        {
            wareListPanel.Init(_List);
            wareListPanel.ResetList();
            wareListPanel.SetActive = false;
            wareListPanel.onCallback = OnCallback;
        }
    }
    /// <summary>
    /// Warehouse taps arrive as CSDataBase, and only CSEquipData records are handled, skipping one
    /// whose ServerId equals baseId. Equipment goes through Equipui by vXmlId. Anything else is
    /// treated as a drone, resolved from its container's uiid, and the current atType mode is
    /// applied again after the refresh.
    /// </summary>
    private void OnCallback(CSDataBase data)
    {
        if (data != null)
        {
            CSEquipData cs = data as CSEquipData;
            if (cs != null)
            {
                if (cs.ServerId == baseId) { return; }
                if (cs.type == CUSTOMTYPE.EQUIP)
                {
                    Equipui ui = EquipTool.GetEquipuiDataByEquip(cs.vXmlId);
                    if (ui != null)
                    {
                        ContrastAttributePanel.Refresh(ui, cs.ServerId);
                    }
                }
                else
                {
                    Uavcontainer cd = XmlsManager.Inst.UavContainerData.GetDataByID(cs.vXmlId);
                    if (cd != null)
                    {
                        Uavui uIui = XmlsManager.Inst.uavui.GetDataByID(cd.uiid);

                        if (uIui != null)
                        {
                            ContrastAttributePanel.Refresh(uIui, cs.ServerId, atType);
                            if (atType == AttributeType.PVE)
                            {
                                ContrastAttributePanel.Invoke_Pve();
                            }
                            else
                            {
                                ContrastAttributePanel.Invoke_Pvp();
                            }
                        }
                    }                  
                }
            }
        }
    }

    /// <summary>
    /// Shop taps pass an item id. The base item's type, looked up from baseId, decides whether
    /// ContrastId is read as equipment or as a drone container, and the panel is refreshed with id
    /// 0.
    /// </summary>
    private void RefreshContrast(int ContrastId)
    {
        if (ContrastId != baseId)
        {
            Uibase baseuibase = new Uibase();
            EquipTool.GetUIBaseByID(baseId, ref baseuibase);
            if (baseuibase.type == CUSTOMTYPE.EQUIP)
            {
                Equipui ui = EquipTool.GetEquipuiDataByEquip(ContrastId);
                if (ui != null)
                {
                    ContrastAttributePanel.Refresh(ui, 0);
                }
            }
            else
            {
                Uavcontainer cd = XmlsManager.Inst.UavContainerData.GetDataByID(ContrastId);
                if (cd != null)
                {
                    Uavui uIui = XmlsManager.Inst.uavui.GetDataByID(cd.uiid);

                    if (uIui != null)
                    {
                        ContrastAttributePanel.Refresh(uIui, 0, AttributeType.PVE);
                    }
                }                
            }
        }
    }


    /// <summary>
    /// Only an ErrorId of 0 rebuilds the list, using the values kept by the last Init.
    /// </summary>
    private void OnDataUpdate(MsgBase msg)
    {
        MsgGunGroupDartaSuccess _GunGroupDartaSuccess = msg as MsgGunGroupDartaSuccess;
        if (_GunGroupDartaSuccess.ErrorId == 0)
        {
            BasedataInit(_uibase, baseId);
        }
    }
}
