/*
 * Test harness for the same looping grid. It fills 100 integers and shows them in six recycled
 * slots. An on-screen button swaps the data for the 20 values 100 to 119 and refreshes the list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Test : TeamOperateBase
{
    GameObject mTemplate;
    public UIGrid mGird;
    List<int> mDataList;

    int mMaxShowCount = 6;
    public override void Init()
    {
        mDataList = new List<int>();
        for (int i = 0; i < 100; i++)
        {
            mDataList.Add(i);
        }
        Debug.LogError("StorePanel-Init" + mDataList.Count);
        base.Init();
    }

    public override void OpenPanel()
    {
        base.OpenPanel();
    }
    void OnEnable()
    {
        StartCoroutine(UpdateView());
    }
    

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 100, 100), "reset list data"))
        {
            ResetList();
        }
    }

    void ResetList()
    {
        // Clearing and refilling the same list keeps the reference that the view callbacks read.
        mDataList.Clear();
        for (int i = 100; i < 120; i++)
        {
            mDataList.Add(i);
        }
        UpdateListView();
    }


    /// <summary>
    /// Unlike the store page, there is no initial delay: slots are built on first enable, the grid
    /// is repositioned, then the labels are written.
    /// </summary>
    IEnumerator UpdateView()
    {
        if (mTemplate == null)
        {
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
        List<UIWidget> llist = view.GetList();
        // Only slots whose position is inside the data get a label; with 20 items and six slots,
        // all six are filled.
        for (int i = 0; i < llist.Count; i++)
        {
            GameObject go = llist[i].gameObject;
            if (i < mDataList.Count)
            {
                go.GetComponentInChildren<UILabel>().text = mDataList[i].ToString();
            }
        }
    }

    IEnumerator InitList()
    {
        if (mTemplate != null)
        {
            yield break;
        }
        mTemplate = Resources.Load("Hud/ItemCustom") as GameObject;
        for (int index = 0; index < mMaxShowCount; index++)
        {
            NGUITools.AddChild(mGird.gameObject, mTemplate);
        }
        LoopScrollView_Seldador view = mGird.gameObject.AddComponent<LoopScrollView_Seldador>();
        view.Init(gameObject, "OnChangeItem");
    }

    /// <summary>
    /// Called for recycled slots; the slot's name is the data index whose value it shows.
    /// </summary>
    void OnChangeItem(GameObject go)
    {
        int index = int.Parse(go.name);
        if (index >= mDataList.Count)
        {
            return;
        }
        go.GetComponentInChildren<UILabel>().text = mDataList[index].ToString();
    }
}
