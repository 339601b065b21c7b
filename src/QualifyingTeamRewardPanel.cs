/*
 * Builds the scrollable list of team reward tiers for the week or month tab from the teamdan
 * table. Rows are cloned from a hidden prefab and stacked under the grid. Init builds the list
 * only while it is still empty, so opening the panel again reuses the existing rows.
 */
using System.Collections.Generic;
using CSUI.Core;
using UnityEngine;

public class QualifyingTeamRewardPanel : QualifyingSubLeftPanelBase
{
    public QualifyingTeamRewardItem _itemPref;
    private List<QualifyingTeamRewardItem> _items = new List<QualifyingTeamRewardItem>();
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public QualifyingRewardType QualifyingRewardType;

    /// <summary>
    /// Hides the template so that only the clones made in CreateItem are visible.
    /// </summary>
    void Awake()
    {
        _itemPref.gameObject.SetActive(false);
    }

    public override void Init(QualifyingLeftPanel manager)
    {
        base.Init(manager);

        // Rows are built only on the first Init while _items is empty.
        if (_items == null || _items.Count == 0)
        {
            List<Dan> _list = new List<Dan>();
            foreach (KeyValuePair<int, Dan> teamDan in XmlsManager.Inst.teamdan.list)
            {
                _list.Add(teamDan.Value);
            }

            // Walks the table in reverse order. A tier is kept only if it has a first reward for
            // the current tab, so tiers without one get no row.
            for (int i = _list.Count - 1; i >= 0; --i)
            {
                if (TabType == QualifyingLeftPanelTabType.WeekReward && _list[i].weekitem1 != 0)
                {
                    _items.Add(CreateItem(_list[i]));
                }
                else if (TabType == QualifyingLeftPanelTabType.MonthReward && _list[i].monthitem1 != 0)
                {
                    _items.Add(CreateItem(_list[i]));
                }
            }
        }
    }

    /// <summary>
    /// CreateItem runs before its result is added to _items, so _items.Count is the new row's
    /// index. Rows land at y 0, -57, -114 and so on under the grid.
    /// </summary>
    private QualifyingTeamRewardItem CreateItem(Dan data)
    {
        QualifyingTeamRewardItem item = Instantiate(_itemPref.gameObject).GetComponent<QualifyingTeamRewardItem>();
        item.Init(this, data);
        item.transform.parent = Grid.transform;
        item.transform.localScale = new Vector3(1f,1f,1f);

        // 位置
        item.transform.localPosition = new Vector3(0, -57 * _items.Count, 0);
        item.gameObject.SetActive(true);

        return item;
    }
    public override void OpenPanel()
    {
        base.OpenPanel();

        if (_open)
        {
            return;
        }

        _open = true;

    }
}
