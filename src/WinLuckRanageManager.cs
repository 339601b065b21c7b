/*
 * Runs the lottery window's side menu: a column of tab cells, one of which expands to list
 * sub-entries, plus four content panels of which Goto shows one. Start calls Init to hide panels
 * and advance a guide flag, then builds the menu. The menu layout depends on whether diamondData
 * has key 93. Tab clicks go to RaidModeClick, which switches panels, expands or collapses tabs and
 * restacks them. Sub-entry clicks go to RaidNodeClick, which marks the selection and refreshes the
 * active panel.
 */
using UnityEngine;
using CSUI.Core;
using System.Collections.Generic;

public class WinLuckRanageManager : UIBaseWindow {
    public WinLuckRanageCell LuckCellTypePbf;
    public WinLuckRanageCell LuckCellmodePfb;
    public UIScrollView menuList;
    private int mLuckModeType;
    private List<int> mSeleteMode;
    protected WinLuckRanageCell[] RoomCellType;
    protected List<WinLuckRanageCell> RoomCellMode;
    /// <summary>
    /// The currently expanded tab id, or -1 when none is expanded. Clicking the expanded tab again
    /// collapses all tabs.
    /// </summary>
    private int mSeleteType = -1;
    /// <summary>
    /// Also cleared in OnDisable, so after the window is disabled the first expansion uses the
    /// default animation too.
    /// </summary>
    private bool _initAnimate = true; //仅第一次播放动画效果

    public RanageArmsPanel RanageArmsPanel;
    public WinLuckRanagePanelManager WinLuckRanagePanelManager;
    public LuckSuperArmsPanel LuckSuperArmsPanel;
    public GashaponPanel GashaponPanel;

    public static int mSeleteTypeMode = 0;


    public override void InitWindowOnAwake() {
        // windowID and HudName are assigned before the base initialisation runs.
        windowID = HudType.WinLuckRangePanel;
        windowData.HudName = LanguageManager.GetText("WINLUCK_HUD_NAME");
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
        preWindowID = HudType.WinMainMenu;
        // Sets the shared WarehouseUtility.conType to the LUCKRANAGE value.
        WarehouseUtility.conType = ContrastPanelType.LUCKRANAGE;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.TextureBg;
        UIManager.GetInstance().SetUITxuBG("Txus/UITexs/comm_1_bg_lottery");
    }

    public override void ShowWindow() {
        base.ShowWindow();
        UIModelManager.Instance.SetModelActive(false);
    }

    /// <summary>
    /// Hides two panels and moves guide part 5's saved value from missing or 1 to 2; any other
    /// saved value is kept. It then broadcasts false for the lottery guide effect.
    /// </summary>
    public void Init() {
        this.RanageArmsPanel.gameObject.SetActive(false);
        this.WinLuckRanagePanelManager.gameObject.SetActive(false);

        if (!PlayerPrefs.HasKey(GuideManager.Inst.guidePartManager.GuidePartKey[5]) ||
              PlayerPrefs.GetInt(GuideManager.Inst.guidePartManager.GuidePartKey[5]) == 1) {
            PlayerPrefs.SetInt(GuideManager.Inst.guidePartManager.GuidePartKey[5], 2);
        }

        Broadcast.BroadcastMsg.Instance.Broadcast<bool>(GUIDE_MSG.GUIDE_SHOW_LUCKRANGE_EFFECT.ToString(), false);
    }

    void Start() {
        // Panels and guide state are set first, then the menu is built, and building the menu ends
        // by selecting a default tab.
        Init();
        InitdateShowLuckList();
    }

    void OnDisable() {
        _initAnimate = false;
    }

    /// <summary>
    /// 初始化对应游戏模式列表状态
    /// </summary>
    protected virtual void InitdateShowLuckList() {
        // The templates are hidden so that only clones appear. With key 93 present, three tabs get
        // ids 0, 1 and 2, and tab 0 is selected. Otherwise two tabs get ids 1 and 2, and tab 1 is
        // selected.
        LuckCellTypePbf.gameObject.SetActive(false);
        LuckCellmodePfb.gameObject.SetActive(false);
        int numtype = 3;
        if (ProxyLuckRanage.Instance.diamondData.ContainsKey(93)) {
            RoomCellType = new WinLuckRanageCell[numtype];
            RoomCellMode = new List<WinLuckRanageCell>();
            for (int i = 0; i < RoomCellType.Length; i++) {
                // Each tab's position is read fresh from the UIAdaption grid helper on menuList,
                // once per clone.
                Vector3 postemp = menuList.gameObject.GetComponent<UIAdaption.UIAdaption>().CalculateGridPosition();
                Transform gobj = Instantiate(LuckCellTypePbf.transform) as Transform;
                gobj.parent = menuList.transform;
                gobj.localScale = Vector3.one;
                gobj.localPosition = postemp;
                WinLuckRanageCell cell = gobj.GetComponent<WinLuckRanageCell>();
                cell.SetActive(true);
                string name = string.Empty;

                // Id 1 gets the TYPE1 label and id 0 the TYPE2 label, so label order does not
                // follow index order.
                if (i == 1) {
                    name = LanguageManager.GetText("WINLUCK_TYPE1_NAME");
                }
                else if (i == 0) {
                    name = LanguageManager.GetText("WINLUCK_TYPE2_NAME");
                }
                else if (i == 2) {
                    name = LanguageManager.GetText("WINLUCK_TYPE3_NAME");
                }
                else if (i == 3) {
                    name = LanguageManager.GetText("WINLUCK_TYPE4_NAME");
                }
                cell.InitType(i, name, string.Empty, RaidModeClick, this);
                RoomCellType[i] = cell;
                // Tab 1 gets one sub-entry per RanageCelllist record, and tab 0 one per
                // DiamondCelllist record. Sub-entry ids start at 1, so record j-1 gets id j.
                // InitMode receives the tab index, which picks its sprite set.
                if (i == 1) {
                    for (int j = 1; j <= ProxyLuckRanage.Instance.RanageCelllist.Count; j++) {
                        Transform item = GTool.CreateCloneItem(gobj, LuckCellmodePfb.transform);
                        WinLuckRanageCell celltemp = item.GetComponent<WinLuckRanageCell>();
                        celltemp.SetActive(true);
                        celltemp.InitMode(i, j, ProxyLuckRanage.Instance.RanageCelllist[j - 1].strName, string.Empty, RaidNodeClick, this);
                        cell.AddCell(celltemp);
                        RoomCellMode.Add(celltemp);
                    }
                }
                else if (i == 0) {
                    for (int j = 1; j <= ProxyLuckRanage.Instance.DiamondCelllist.Count; j++) {
                        Transform item = GTool.CreateCloneItem(gobj, LuckCellmodePfb.transform);
                        WinLuckRanageCell celltemp = item.GetComponent<WinLuckRanageCell>();
                        celltemp.SetActive(true);
                        celltemp.InitMode(i, j, ProxyLuckRanage.Instance.DiamondCelllist[j - 1].strName, string.Empty, RaidNodeClick, this);
                        cell.AddCell(celltemp);
                        RoomCellMode.Add(celltemp);
                    }
                }
            }
            // Selecting tab 0 here also selects sub-entry 1 through RaidModeClick.
            RaidModeClick(0);
        }
        else {
            // Without key 93, the diamond tab is left out, and i + 1 keeps the remaining tabs at
            // ids 1 and 2, so Goto still maps them to the same panels.
            RoomCellType = new WinLuckRanageCell[numtype - 1];
            RoomCellMode = new List<WinLuckRanageCell>();
            for (int i = 0; i < RoomCellType.Length; i++) {
                Vector3 postemp = menuList.gameObject.GetComponent<UIAdaption.UIAdaption>().CalculateGridPosition();
                Transform gobj = Instantiate(LuckCellTypePbf.transform) as Transform;
                gobj.parent = menuList.transform;
                gobj.localScale = Vector3.one;
                gobj.localPosition = postemp;
                WinLuckRanageCell cell = gobj.GetComponent<WinLuckRanageCell>();
                cell.SetActive(true);
                string name = string.Empty;
                if (i == 0) {
                    name = LanguageManager.GetText("WINLUCK_TYPE1_NAME");
                }
                else if (i == 1) {
                    name = LanguageManager.GetText("WINLUCK_TYPE3_NAME");
                }
                else if (i == 2) {
                    name = LanguageManager.GetText("WINLUCK_TYPE4_NAME");
                }
                cell.InitType(i + 1, name, string.Empty, RaidModeClick, this);
                RoomCellType[i] = cell;
                // Only the first tab, id 1, gets sub-entries. Here InitMode receives index 0, so
                // these entries use the index-0 sprites, including the viVn name-based icons.
                if (i == 0) {
                    for (int j = 1; j <= ProxyLuckRanage.Instance.RanageCelllist.Count; j++) {
                        Transform item = GTool.CreateCloneItem(gobj, LuckCellmodePfb.transform);
                        WinLuckRanageCell celltemp = item.GetComponent<WinLuckRanageCell>();
                        celltemp.SetActive(true);
                        celltemp.InitMode(i, j, ProxyLuckRanage.Instance.RanageCelllist[j - 1].strName, string.Empty, RaidNodeClick, this);
                        cell.AddCell(celltemp);
                        RoomCellMode.Add(celltemp);
                    }
                }
            }
            RaidModeClick(1);
        }
    }

    /// <summary>
    /// 点击进入对应页签
    /// </summary>
    /// <param name="TypeId">Type identifier.</param>
    public void GoToType(int TypeId) {
        // Ids of 0 or below are ignored, so tab id 0 is not reachable through this method.
        if (TypeId > 0) {
            RaidModeClick(TypeId);
        }
    }

    /// <summary>
    /// 点击对应开始界面，来到对应游戏信息界面
    /// </summary>
    /// <param name="type">Type.</param>
    protected void RaidModeClick(int type) {
        // Clicking the expanded tab collapses every tab and restacks them down from tab 0's y,
        // CellHeight apart. For example, with CellHeight 80 and tab 0 at y 0, the tabs sit at 0,
        // -80 and -160. The visible panel is left as it was.
        if (mSeleteType == type) {
            mSeleteType = -1;
            float mTempheith = 0;
            for (int i = 0; i < RoomCellType.Length; i++) {
                RoomCellType[i].AniSpreadCell(false);
                RoomCellType[i].RefreshSeleteType(false);
                mTempheith = RoomCellType[0].transform.localPosition.y;
                Vector3 postemp = new Vector3(RoomCellType[i].transform.localPosition.x, mTempheith - RoomCellType[i].CellHeight * (i), 0);
                RoomCellType[i].AniMoveCell(postemp);
            }
        }
        else {
            // Panels switch first, so RaidNodeClick at the end sees the new panel as active.
            Goto(type);
            mSeleteType = type;
            //仅第一次播放动画效果
            bool tempTypeAni = _initAnimate;
            // The flag is read and then cleared, so only the very first expansion passes 0 as
            // AniSpreadCell's second argument; later calls use its default.
            _initAnimate = false;
            // Starts past the last index, so if no tab matches, none is pushed down. Tabs before
            // the match are placed before it is found, which works because only tabs after it
            // move.
            int TypeCellLen = RoomCellType.Length;
            for (int i = 0; i < RoomCellType.Length; i++) {
                if (RoomCellType[i].Type == type) {
                    if (tempTypeAni) {
                        RoomCellType[i].AniSpreadCell(true, 0);
                        RoomCellType[i].RefreshSeleteType(true);
                    }
                    else {
                        RoomCellType[i].AniSpreadCell(true);
                        RoomCellType[i].RefreshSeleteType(true);
                    }
                    TypeCellLen = i;
                }
                else {
                    if (tempTypeAni) {
                        RoomCellType[i].AniSpreadCell(false, 0);
                        RoomCellType[i].RefreshSeleteType(false);
                    }
                    else {
                        RoomCellType[i].AniSpreadCell(false);
                        RoomCellType[i].RefreshSeleteType(false);
                    }
                }
                float mTempheith = RoomCellType[0].transform.localPosition.y;
                Vector3 postemp = new Vector3(RoomCellType[i].transform.localPosition.x, mTempheith - RoomCellType[i].CellHeight * (i), 0);
                // Tabs below the expanded one drop by its AniRootHeight. For example, tab 2 at
                // -160 under a 200-high expanded list moves to -360.
                if (i > TypeCellLen) {
                    postemp.y -= RoomCellType[TypeCellLen].AniRootHeight;
                }
                RoomCellType[i].AniMoveCell(postemp);
            }
            // Every tab switch resets the selection to sub-entry 1.
            RaidNodeClick(1);
        }
    }

    protected void RaidNodeClick(int raidid) {
        // Sub-entries under different tabs share ids starting at 1, so each tab's entry with this
        // id is marked selected.
        for (int i = 0; i < RoomCellMode.Count; i++) {
            if (RoomCellMode[i].Type == raidid) {
                RoomCellMode[i].RefreshSelete(true);
            }
            else {
                RoomCellMode[i].RefreshSelete(false);
            }
        }

        // The checks are ordered, so at most one panel is refreshed. While RanageArmsPanel or
        // GashaponPanel is the shown panel, nothing is refreshed.
        if (LuckSuperArmsPanel.gameObject.activeSelf) {
            LuckSuperArmsPanel.InitList(raidid);
        }
        else if (WinLuckRanagePanelManager.gameObject.activeSelf) {
            WinLuckRanagePanelManager.Refresh(raidid);
        }
        else if (GashaponPanel.gameObject.activeSelf) {
        }
    }

    /// <summary>
    /// Maps tab id to panel: 1 shows the super-arms panel, 0 the lottery panel manager, 2 the arms
    /// pool and 3 the gashapon panel. Each branch sets all four panels, and any other id changes
    /// nothing.
    /// </summary>
    private void Goto(int modelist) {
        if (modelist == 1) {
            RanageArmsPanel.gameObject.SetActive(false);
            WinLuckRanagePanelManager.gameObject.SetActive(false);
            LuckSuperArmsPanel.gameObject.SetActive(true);
            GashaponPanel.gameObject.SetActive(false);
        }
        else if (modelist == 0) {
            RanageArmsPanel.gameObject.SetActive(false);
            LuckSuperArmsPanel.gameObject.SetActive(false);
            WinLuckRanagePanelManager.gameObject.SetActive(true);
            GashaponPanel.gameObject.SetActive(false);
        }
        else if (modelist == 2) { //武器池
            RanageArmsPanel.gameObject.SetActive(true);
            WinLuckRanagePanelManager.gameObject.SetActive(false);
            LuckSuperArmsPanel.gameObject.SetActive(false);
            GashaponPanel.gameObject.SetActive(false);
        }
        else if (modelist == 3) { //扭蛋抽卡
            RanageArmsPanel.gameObject.SetActive(false);
            WinLuckRanagePanelManager.gameObject.SetActive(false);
            LuckSuperArmsPanel.gameObject.SetActive(false);
            GashaponPanel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// True only when RanageArmsPanel, WinLuckRanagePanelManager and LuckSuperArmsPanel all report
    /// isClick; GashaponPanel is not checked.
    /// </summary>
    public bool IsCellClick() {
        if (RanageArmsPanel.isClick && WinLuckRanagePanelManager.isClick && LuckSuperArmsPanel.isClick)
            return true;
        else
            return false;
    }
}
