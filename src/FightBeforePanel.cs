/*
 * Pre-fight window that hosts the weapons panel and the loadout container. Start initialises the
 * container and wires the callbacks: an item click goes to the weapons panel, an equipment click
 * becomes a gun-group request at the slot the weapons panel returns, and a chosen group goes back
 * to the container. ShowWindow records the window shown before it as the container's
 * PreWindowType, which picks the member icons shown.
 */
using UnityEngine;
using CSUI.Core;

public class FightBeforePanel : UIBaseWindow
{
    public WeaponsPanel mWeaponsPanel = null;
    public FightBeforeContainerPanel mFightBeforeContainerPanel = null;
    private UIAnimation _anim = null;
    private UIWidget _gridWidget = null;

    void Start()
    {
        //初始化信息
        mFightBeforeContainerPanel.Init();
        mFightBeforeContainerPanel.onCallback = ShowBarInfo;
        mFightBeforeContainerPanel.onEquipCallback = BuyItem;
        mWeaponsPanel.onCallback = savePlayerChooseWeaponsGroup;
    }

    public override void InitWindowOnAwake()
    {
        windowID = HudType.FightBefore;
        windowData.HudName = LanguageManager.GetText("FIGHT_HUD_NAME");
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }
    /// <summary>
    /// Returns to the main menu and hides other windows while this one is shown.
    /// </summary>
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        preWindowID = HudType.WinMainMenu;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.TextureBg;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        if (UIManager.GetInstance().curShownNormalWindow != null)
        {
            // Set only when a normal window is showing; otherwise PreWindowType keeps its earlier
            // value.
            mFightBeforeContainerPanel.PreWindowType = UIManager.GetInstance().curShownNormalWindow.GetID;
            Debug.Log(" ShowWindow >> " + mFightBeforeContainerPanel.PreWindowType);

        }
        UIModelManager.Instance.SetModelActive(true);
        // Moves the preview model so it sits beside the panel.
        UIModelManager.Instance.ToPositionAndScale(-0.58f, +0.04f, 1.00f, 0.5f);
    }
    private void ShowBarInfo(int ItemId)
    {
        mWeaponsPanel.NotifyItemClick(ItemId);
    }

    private void savePlayerChooseWeaponsGroup(int group)
    {
        mFightBeforeContainerPanel.savePlayerChooseWeaponsGroup(group);
    }

    /// <summary>
    /// 点击武器购买
    /// 选中装备背包服务器数据
    /// </summary>
    /// <param name="item"></param>
    private void BuyItem(CSEquipData item)
    {
        // Only skin, equipment and UAV items are sent, at the slot the weapons panel gives for the
        // item.
        if (item.type == CUSTOMTYPE.SKIN || item.type == CUSTOMTYPE.EQUIP || item.type == CUSTOMTYPE.UAV)
        {
            int pos = 0;
            pos = mWeaponsPanel.GetPos(item);
            NetSendGunGroupData Req = new NetSendGunGroupData(pos, item.ServerId);
        }
    }

    public static void ShowWindowAndBackSqe(HudType preWindowID)
    {
    }
}
