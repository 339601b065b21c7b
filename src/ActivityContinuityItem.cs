/*
 * Shop reward cell for the continuity activity. InitData fills the base RewardItem display and the
 * price widget from a ShopData entry. InitRewardData feeds the price widget the reward progress
 * found for an activity reward id. Pressing the cell opens the warehouse window on this item.
 */
using UnityEngine;
using Broadcast;

public class ActivityContinuityItem : RewardItem
{
    private Uibase _uibase;

    private ShopData _shopdata;
    private MsgActivityRewardProgress _progressData;
    public ActivityContinuityPrice price = new ActivityContinuityPrice();

    void Start()
    {
        UIEventListener.Get(gameObject).onPress = LongClick;
    }

    public void InitData(ShopData data)
    {
        // A null ShopData leaves the cell unchanged.
        if (data != null)
        {
            _shopdata = data;
            Uibase info = new Uibase();
            _uibase = info;
            EquipTool.GetUIBaseByID(data.ItemID, ref info);

            Init(info, data.ItemCount);

            price.init(data,info);
        }

    }

    public void InitRewardData(ActivityRewardData data)
    {
        _progressData = ProxyActivity.Instance.FindActivityRewardProgress(data.Id);

        // The progress is pushed only when ProxyActivity has an entry for this reward id.
        if (_progressData != null)
        {
            price.OnUpdateRewardProgress(_progressData);
        }
    }
    void LongClick(GameObject obj, bool isPress)
    {
        // Runs whatever isPress is. It marks the warehouse as opened from the activity, opens it
        // with the activity window as the caller, and shows this item's pop-up and model. The
        // model is hidden for UAV items.
        WarehouseUtility.IsactivityOpen = true;

        HudType type = HudType.winActivityNew; 

        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinWarehouse, type, null);

        UIWarehouseManager _warehouseManager = CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.NewWinWarehouse) as UIWarehouseManager;
        if (_warehouseManager != null)
        {
            _warehouseManager.ShowPopRoot(_uibase);
            _warehouseManager.windowData.HudName = LanguageManager.GetText("LOGIN_RETURN");
            // 隐藏当前选择货箱对应的模型
            UIModelManager.Instance.UpdateModel(_uibase.id, EquipformType.Form1);
            UIModelManager.Instance.SetModelActive(_uibase.type == CUSTOMTYPE.UAV ? false : true);
        }
    }
}
