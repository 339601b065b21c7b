/*
 * Builds the list of rank rewards once. Init copies every Dan from the config, walks the copy in
 * reverse and instantiates a QualifyingRewardItem for each rank that has a first reward for this
 * panel's TabType (weekitem1 or monthitem1 not zero). Rows are stacked down the grid 57 units
 * apart.
 */
using System.Collections.Generic;

using UnityEngine;

public class QualifyingRewardPanel : QualifyingSubLeftPanelBase
{
    public QualifyingRewardItem _itemPref;

    public UIScrollView ScrollView;
    public UIGrid Grid;
    public QualifyingRewardType QualifyingRewardType;
    private List<QualifyingRewardItem> _items = new List<QualifyingRewardItem>();

    /// <summary>
    /// The prefab serves only as a template, so hiding it keeps it out of view while each clone is
    /// activated on its own.
    /// </summary>
    private void Awake()
    {
        _itemPref.gameObject.SetActive(false);
    }

    public override void Init(QualifyingLeftPanel manager)
    {
        base.Init(manager);

        // The rows are created only on the first Init, so later Init calls add no duplicates.
        if (_items == null || _items.Count == 0)
        {
            //创建段位item
            List<Dan> danList = new List<Dan>();
            foreach (var item in XmlsManager.Inst.dan.list)
            {
                danList.Add(item.Value);
            }

            //从段位列表的底部开始创建
            for (int i = danList.Count - 1; i >= 0; i--)
            {
                if (TabType == QualifyingLeftPanelTabType.WeekReward && danList[i].weekitem1 != 0)
                {
                    _items.Add(CreateItem(danList[i]));
                }
                else if (TabType == QualifyingLeftPanelTabType.MonthReward && danList[i].monthitem1 != 0)
                {
                    _items.Add(CreateItem(danList[i]));
                }

            }
        }

    }

    private QualifyingRewardItem CreateItem(Dan data)
    {
        QualifyingRewardItem item = ((GameObject)Instantiate(_itemPref.gameObject)).GetComponent<QualifyingRewardItem>();
        item.Init(this, data);
        item.transform.parent = Grid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        // _items.Count is read before the new item is added to the list, so rows land at y 0, -57,
        // -114 and so on.
        item.transform.localPosition = new Vector3(0, -57 * _items.Count, 0);

        item.gameObject.SetActive(true);
        return item;
    }

    public override void OpenPanel()
    {
        base.OpenPanel();
        // The base opens only while _open is false; setting it here turns repeat calls into no-ops
        // until ClosePanel clears it.
        if (_open) return;
        _open = true;

    }



}
