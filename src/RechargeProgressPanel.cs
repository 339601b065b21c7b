/*
 * Builds the segmented recharge progress bar. It creates one RechargeProgressPanelItem per day
 * counted by the mission of the last recharge task, and the grid lays them out in cells as wide as
 * a segment's background plus 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class RechargeProgressPanel : MonoBehaviour
{
    public GameObject ItemPref;
    public UIGrid Grid;

    //缓存所有的item
    private List<RechargeProgressPanelItem> _items;
    public void Init()
    {
        ItemPref.gameObject.SetActive(false);
        CreateItems();
    }

    public void CreateItems()
    {
        bool hadItem = false;
        _items = new List<RechargeProgressPanelItem>();
        List<DataTask> datalist = ProxyTask.Instance.GetTaskRechargeDataList();
        if (datalist != null && datalist.Count > 0)
        {
            int len = datalist.Count;
            // The last task's mission sets the segment count through data2. A null or empty list
            // builds nothing, but the grid is still repositioned.
            var misson = XmlsManager.Inst.mission.getDataById(datalist[len - 1].id);

            for (int i = 0; i < misson.data2; i++)
            {
                var item = CreateItem(i, datalist, misson);
                if (item != null)
                {
                    item.transform.localPosition = new Vector3(_items.Count, 0, 0);
                    _items.Add(item);
                    hadItem = true;
                }
            }

            if (_items.Count != 0)
            {
                // The width is read after the item's Init has already resized its background.
                Grid.cellWidth = _items[0].BacSprite.width+2;
            }
        }
        Grid.repositionNow = true;
    }

    public RechargeProgressPanelItem CreateItem(int Index, List<DataTask> datalist, Mission misson)
    {
        var item = ((GameObject)GameObject.Instantiate(ItemPref.gameObject)).GetComponent<RechargeProgressPanelItem>();
        item.Init(this, Index, datalist, misson);
        item.transform.parent = Grid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.gameObject.SetActive(true);
        return item;
    }
}
