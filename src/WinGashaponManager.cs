/*
 * Builds a window that lists pool records as collapsible groups, one GashaponItem per type with
 * one GashaponCell per record, and shows the selected record in GashaponPanel. ShowWindow builds
 * the list once from ProxyLuckRanage data. Group clicks, cell clicks and GoTo deep links all pass
 * through OnItemClick and OnCellClick. Those two methods track the current group and cell and
 * refresh the panel. The two dictionaries map type to group and subType to cell so that deep links
 * can find them.
 */
using UnityEngine;
using CSUI.Core;
using System.Collections.Generic;

public class WinGashaponManager : UIBaseWindow {
    [SerializeField]
    private UIScrollView ScrollView;
    [SerializeField]
    private UITable Table;
    [SerializeField]
    private GameObject GashaponItem;
    [SerializeField]
    private GameObject GashaponCell;
    [SerializeField]
    private GashaponPanel GashaponPanel;

    /// <summary>
    /// Makes InitList run only once per window instance, so later ShowWindow calls reuse the list
    /// already built.
    /// </summary>
    private bool _isInit = false;
    private GashaponItem _curItem;
    private GashaponCell _curCell;
    /// <summary>
    /// Groups are keyed by pool type, but cells are keyed by subType alone. Add throws if two
    /// records share a subType, even under different types.
    /// </summary>
    private Dictionary<int, GashaponItem> _itemDic = new Dictionary<int, GashaponItem>();
    private Dictionary<int, GashaponCell> _cellDic = new Dictionary<int, GashaponCell>();

    public override void InitWindowOnAwake() {
        base.InitWindowOnAwake();
        windowID = HudType.WinGashapon;
        windowData.HudName = LanguageManager.GetText("WINGASHAPON_HUD_NAME");
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
        preWindowID = HudType.WinMainMenu;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.TextureBg;
        UIManager.GetInstance().SetUITxuBG("Txus/UITexs/comm_1_bg_lottery");
    }

    public override void ShowWindow() {
        base.ShowWindow();
        UIModelManager.Instance.SetModelActive(false);

        InitList();
    }

    private void InitList() {
        if (_isInit)
            return;
        _isInit = true;
        _itemDic.Clear();
        _cellDic.Clear();

        // Groups are built in this fixed id order, and the first id that has data becomes the
        // initially selected group.
        List <int> types = new List<int>();
        types.Add(92);
        types.Add(91);
        types.Add(90);

        bool isFirstItem = true;
        for (int i = 0, len = types.Count; i < len; ++i) {
            int type = types[i];
            List<msgRanageServerData> dataList = ProxyLuckRanage.Instance.GetGashponList(type);
            // A type with a null or empty record list gets no group at all.
            if (dataList == null || dataList.Count <= 0)
                continue;

            //Item
            var item_go = Instantiate(GashaponItem) as GameObject;
            item_go.SetActive(true);
            item_go.transform.SetParent(Table.transform, false);

            string itemIcon = string.Empty;
            string itemTypeName = string.Empty;
            // An id that matches none of the cases gets an empty icon and an empty name.
            switch ((GashaponType)type) {
                case GashaponType.Normal:
                itemIcon = "comm_1_tab_nd_lottery";
                itemTypeName = LanguageManager.GetText("WINLUCK_TYPE4_NAME");
                break;
                case GashaponType.Yiyuan:
                itemIcon = "comm_1_tab_yy_lottery";
                itemTypeName = LanguageManager.GetText("WINLUCK_TYPE5_NAME");
                break;
                case GashaponType.ZYCurrency:
                itemIcon = "comm_1_tab_ndpm_lottery";
                itemTypeName = LanguageManager.GetText("WINLUCK_TYPE6_NAME");
                break;
            }
            GashaponItem item = item_go.GetComponent<GashaponItem>();
            item.Config(type, itemIcon, itemTypeName, OnItemClick);
            item.Check(false);
            item.Centent.SetActive(false);
            _itemDic.Add(type, item);

            UIGrid grid = item.Grid.GetComponent<UIGrid>();

            for (int j = 0, len_j = dataList.Count; j < len_j; ++j) {
                msgRanageServerData serData = dataList[j];

                //Cell
                var cell_go = Instantiate(GashaponCell) as GameObject;
                cell_go.SetActive(true);
                cell_go.transform.SetParent(grid.transform, false);
                // The object name joins type and subType; for example, type 91 with subType 3
                // gives "91_3".
                cell_go.name = type + "_" + serData.subType;

                GashaponCell cell = cell_go.GetComponent<GashaponCell>();
                cell.Config(serData, OnCellClick);
                _cellDic.Add(serData.subType, cell);

                //显示
                if (isFirstItem) {
                    isFirstItem = false;
                    item.Show();
                    OnItemClick(item);
                    OnCellClick(cell);
                }
            }

            // Each grid is repositioned after all its cells are added, and the table and scroll
            // view are reset once, after every group.
            grid.Reposition();
        }

        Table.Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// Expects at least three parameters: index 1 is the pool type and index 2 the subType, while
    /// index 0 is not read. int.Parse throws on non-numeric text. Ids that are not found are
    /// ignored. The cell click runs after the group click, so the requested cell replaces the
    /// group's default.
    /// </summary>
    public override void GoTo(string[] paramss) {
        if (paramss.Length < 3)
            return;

        int type = int.Parse(paramss[1]);
        int subType = int.Parse(paramss[2]);

        if (_itemDic.ContainsKey(type)) {
            _itemDic[type].Show();
            OnItemClick(_itemDic[type]);
        }

        if (_cellDic.ContainsKey(subType))
            OnCellClick(_cellDic[subType]);
    }

    /// <summary>
    /// Unchecks and collapses the previous group only when a different group is clicked. It then
    /// selects the first cell found while enumerating _cellDic whose record type matches the
    /// group's type.
    /// </summary>
    private void OnItemClick(GashaponItem item) {
        if (_curItem != null && _curItem != item) {
            _curItem.Check(false);
            _curItem.Hide();
        }
        _curItem = item;
        _curItem.Check(true);

        if (_cellDic.Count != 0) {
            foreach (var cell in _cellDic.Values) {
                if (cell.Data.type == item.Type) {
                    OnCellClick(cell);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Fetches the record again from ProxyLuckRanage by type and subType, rather than using the
    /// cell's own data object, and passes that result to GashaponPanel.Refresh.
    /// </summary>
    private void OnCellClick(GashaponCell cell) {
        if (_curCell != null)
            _curCell.Check(false);
        _curCell = cell;
        _curCell.Check(true);

        msgRanageServerData data = ProxyLuckRanage.Instance.GetGashpon(_curCell.Data.type, _curCell.Data.subType);
        GashaponPanel.Refresh(data);
    }
}
