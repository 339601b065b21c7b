/*
 * Shows warehouse rows in a looping scroll grid, each row being a UIWarehousePanelItemGroup fed
 * one inner list of records. Init stores the data and ResetList draws it. The first draw builds a
 * fixed pool of row objects from a prefab, and later draws only reset the scroll and refill
 * visible rows. When the loop view recycles a row, OnChangeItem maps the row's name to a data
 * index. Clicking a cell updates the shared preview model and passes the record to onCallback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIwarehouseListPanel : TeamOperateBase
{
    GameObject mTemplate;
    public UIGrid mGird;
    List<List<CSDataBase>> mDataList;
    /// <summary>
    /// Sets the number of pooled row objects, not the number of data rows: InitList's loop runs for
    /// index 0 to 5 and adds six rows.
    /// </summary>
    int mMaxShowCount = 6;

    public Callback<CSDataBase> onCallback;

    bool _setActive = true;
    public bool SetActive
    {
        set
        {
            _setActive = value;
        }
    }


    public override void Init(List<List<CSDataBase>> dataList)
    {
        // A null argument keeps the list from an earlier Init.
        if (dataList != null)
            mDataList = dataList;
        
        mGird.gameObject.SetActive(true);
        base.Init();
    }

    public override void OpenPanel()
    {
        base.OpenPanel();
    }

    public void ResetList()
    {
        // An empty list hides the grid instead of building rows.
        if (mDataList.Count > 0)
            StartCoroutine(UpdateView());
        else
            mGird.gameObject.SetActive(false);
    }

    IEnumerator UpdateView()
    {
        if (mTemplate == null)
        {
            // Waits for the pool to be built, so Reposition lays out the new children.
            yield return StartCoroutine(InitList());
            mGird.Reposition();
        }

        UpdateListView();
    }

    void UpdateListView()
    {
        LoopScrollView_Seldador view = mGird.GetComponent<LoopScrollView_Seldador>();
        view.mScrollView.ResetPosition();
        view.UpdateList(mDataList.Count, false);

        List<UIWidget> items = view.GetList();
        for (int i = 0; i < items.Count; i++)
        {
            GameObject item = items[i].gameObject;
            // When there are more pooled rows than data rows, the extra rows are left untouched.
            if (i < mDataList.Count)
                Refresh(i, item);
        }
    }

    IEnumerator InitList()
    {
        if (mTemplate != null)
            yield break;
        mTemplate = Resources.Load("Hud/GroupCustom") as GameObject;
        int index = 0;
        while (index++ < mMaxShowCount)
        {
            NGUITools.AddChild(mGird.gameObject, mTemplate);
        }

        LoopScrollView_Seldador view = mGird.gameObject.AddComponent<LoopScrollView_Seldador>();
        // The method named here is OnChangeItem below.
        view.Init(gameObject, "OnChangeItem");
    }

    void OnChangeItem(GameObject go)
    {
        if (mDataList == null)
            return;

        // Row objects must be named with their integer data index, or int.Parse throws.
        int Index = int.Parse(go.name);

        if (Index >= mDataList.Count)
            return;

        Refresh(Index, go);
    }

    void Refresh(int Index, GameObject item)
    {
        if (item == null)
            return;

        if (Index < mDataList.Count)
        {
            UIWarehousePanelItemGroup itemGrou = item.GetComponent<UIWarehousePanelItemGroup>();
                          
            if (itemGrou != null)
            {
                List<CSDataBase> dataList = mDataList[Index];
                if (dataList != null)
                { 
                    // Only a false flag is pushed to the group; a true flag leaves the group's
                    // setting as it is.
                    if (!_setActive)
                        itemGrou.SetActive = false; 

                    itemGrou.InitData(dataList, OnClickItem);
                }
            }
        }
    }

    void OnClickItem(GameObject go)
    {
        if (go == null)
        {
            Debug.LogError("Click item ,but item is Null!!");
            return;
        }

        UIWarehouseDetailsItem itemGrid = go.GetComponent<UIWarehouseDetailsItem>();

        if (itemGrid != null && onCallback != null)
        {
            CSEquipData data = itemGrid.basedata as CSEquipData;

            if (null != data)
            {
                if (data.type == CUSTOMTYPE.EQUIP)
                {
                    Combat.Enum.WponSoft tempType = (Combat.Enum.WponSoft)data.weaponsoft;
                    // Armor and helmet equipment keeps the current preview model, and UAV records
                    // hide the model.
                    if ((tempType != Combat.Enum.WponSoft.Armor) && (tempType != Combat.Enum.WponSoft.Helmet))
                    {
                        UIModelManager.Instance.UpdateModel(data.vXmlId, EquipformType.Form1);
                    }
                }
                UIModelManager.Instance.SetModelActive(data.type != CUSTOMTYPE.UAV ? true : false);
            }
            onCallback(itemGrid.basedata);
        }
    }
}
