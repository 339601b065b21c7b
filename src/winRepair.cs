/*
 * A window that lays out repair item slots in a grid and wires gold, diamond and close buttons.
 * Start caches the transform and finds the three buttons by name. ShowWinByType then creates
 * MAX_COUNT slot instances, fills them for the given type and turns the UIGrid on. Only type 3
 * produces data, a single entry from the player's equipment ID list, and slots left over are
 * hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public  class winRepair:BaseWin {

    public  int goldRepair;
    public  int diamondRepair;
    private List<Transform> _gridItemList;
    private const int MAX_COUNT = 3;
    public Transform repairItem;
    public UIGrid itemContain;
    void Start()
    {
        m_selfTransform = this.transform;
        // addEventListener searches under m_selfTransform, so the transform must be cached first.
        addEventListener();
    }

    void Update() {
    
    }

    public  void ShowWinByType( int nType)
    {
        InitGridItem();
        InitShow(nType);
    }

    private void InitGridItem()
    {

        // Each call starts a fresh list and makes three new instances; instances from earlier
        // calls are not removed here.
        _gridItemList = new List<Transform>();

        for (int i = 0; i < MAX_COUNT; i++)
        {
            CreateGridItem();
        }
    }


    private void CreateGridItem()
    {
        // Clones the repairItem prefab under the grid and resets scale and position, leaving
        // layout to the grid.
        Transform trans = (Transform)GameObject.Instantiate(this.repairItem);
        trans.parent = itemContain.transform;
        trans.localScale = new Vector3(1, 1, 1);
        trans.localPosition = new Vector3(0, 0, 0);
        // Assignment replaces any click handler already on the slot instead of adding one.
        UIEventListener.Get(trans.gameObject).onClick = OnItemClick;
        _gridItemList.Add(trans);
    }

    private void OnItemClick(GameObject button)
    {
    }

    private void InitShow(int nType)
    {

        ShowTotalList(nType);
        itemContain.GetComponent<UIGrid>().enabled = true;
    }

    //显示总列表
    private void ShowTotalList(int nType)
    {
        int[] items = null;
        if (nType == 3)
        {
            List<int> equips = GameProData.Inst().equipList.getEquipsIDlist();
            // Type 3 shows only the element at index 3 of the equipment ID list.
            items = new int[] { equips[3] };
        }
        if (items == null)
        {
            return;
        }

        int itemIndex = 0;
        Transform item = null;
        int totalGridCount = _gridItemList.Count;

        for (int index = 0; index < items.Length; ++index)
        {
            // IDs of zero or less are skipped and take no slot, so itemIndex counts only shown
            // items.
            if (items[index]<=0)
            {
                continue;
            }
            if (itemIndex < totalGridCount)
            {
                item = _gridItemList[itemIndex];
            }
            else
            {
                // Grows the pool when items outnumber slots; the new slot is appended exactly at
                // itemIndex.
                CreateGridItem();
                item = _gridItemList[itemIndex];
            }
            item.gameObject.SetActive(true);
            // index is the position in the data array, not the slot position.
            updateItemShow(index, items[index], item);
            itemIndex++;
        }
        // With one valid item itemIndex ends at 1, so slots 1 and 2 of the three are hidden.
        SetGridItemActive(itemIndex);
    }

    //隐藏总列表没用到的物品框(根据需求进行修改)
    private void SetGridItemActive(int length)
    {
        for (int i = length; i < _gridItemList.Count; i++)
        {
            _gridItemList[i].gameObject.SetActive(false);
        }
    }


    //刷新物品状态
    private void updateItemShow(int index, int dataid, Transform transform)
    {
    }

    //事件监听
    private void addEventListener()
    {
        GameObject diamondObject = getGameObjForEvent(m_selfTransform, "DiamondButton");
        UIEventListener.Get(diamondObject).onClick = ButtonClick;

        GameObject goldObject = getGameObjForEvent(m_selfTransform, "GoldButton");
        UIEventListener.Get(goldObject).onClick = ButtonClick;

        GameObject closedButtonObject = getGameObjForEvent(m_selfTransform, "CloseButton");
        UIEventListener.Get(closedButtonObject).onClick = ButtonClick;
    }

    private void ButtonClick(GameObject button)
    {
        Debug.Log("GameObject " + button.name);
        // Dispatch is by GameObject name, which must match the names looked up in
        // addEventListener.
        switch (button.name)
        {
            case "GoldButton":
                 Debug.Log("11111goldbutton");
                break;
            case "DiamondButton":
                Debug.Log("DiamondButton");
                break;
            case "CloseButton":
                Debug.Log("CloseButton");
                // Close destroys the whole window object, slots included.
                Destroy(gameObject);
                break;
        }
    }
}
