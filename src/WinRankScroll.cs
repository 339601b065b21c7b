/*
 * Drives the rank list's recycling scroll view. Init stores the data list, and ResetList then
 * hides the grid if the list is empty, or otherwise runs UpdateView. The first run fills the grid
 * with mMaxShowCount clones of mTemplate and attaches a LoopScrollView_Seldador that calls
 * OnChangeItem as items are recycled. Every run repositions the grid, resets the scroll, sets the
 * item count and binds the visible children through RankMemberItem.Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CSUI.Core;


public class WinRankScroll : TeamOperateBase
{
    [HideInInspector]
    public WinRankList2Manager rankManager;
    [HideInInspector]
    public GameObject mTemplate;
    public UIGrid mGird;
    private List<DataRank> mDataList;
    
    private int mMaxShowCount = 10;
    public Callback<ShopData> onCallback;

    public override void Init(List<DataRank> dataList)
    {
        // A null list keeps the previous one; ResetList reads mDataList.Count, so a list must have
        // been given at some point.
        if (dataList != null)
        {
            this.mDataList = dataList;
        }

        mGird.gameObject.SetActive(true);
        base.Init();
    }

    public override void OpenPanel()
    {
        base.OpenPanel();
    }

    public void ResetList()
    {
        if (mDataList.Count > 0)
        {
            StartCoroutine(UpdateView());
        }
        else
        {
            mGird.gameObject.SetActive(false);
        }
    }

    IEnumerator UpdateView()
    {
        // An empty grid marks the first run, when the pool and the loop view are created.
        if (mGird.transform.childCount <= 0)
        {
            yield return StartCoroutine(InitList());
            mGird.Reposition();
        }
        UpdateListView();
    }

    void UpdateListView()
    {
        mGird.Reposition();
        LoopScrollView_Seldador scrollView = mGird.GetComponent<LoopScrollView_Seldador>();
        scrollView.mScrollView.ResetPosition();
        scrollView.UpdateList(mDataList.Count);

        int childCount = mGird.transform.childCount;
        // Only children whose index is below the data count are bound; with 4 entries and 10
        // children, children 0 to 3 are bound and the rest are not touched here.
        for (int i = 0; i < childCount; i++)
        {
            GameObject child = mGird.transform.GetChild(i).gameObject;

            if (i < mDataList.Count)
            {
                Refresh(i, child);
            }
        }
    }

    IEnumerator InitList()
    {
        if (mGird.transform.childCount > 0)
        {
            yield break;
        }
        for (int index = 0; index < mMaxShowCount; index++)
        {
            NGUITools.AddChild(mGird.gameObject, mTemplate);
        }
        LoopScrollView_Seldador view = mGird.gameObject.AddComponent<LoopScrollView_Seldador>();

        view.Init(this.gameObject, "OnChangeItem");
    }

    void OnChangeItem(GameObject go)
    {

        if (go == null)
        {
            return;
        }

        // The recycled object's name is parsed as its data index, so int.Parse throws if a name is
        // not a number.
        int Index =  int.Parse(go.name);

        if (mDataList == null)
        {
            return;
        }

        if (Index >= mDataList.Count)
        {
            return;
        }
        Refresh(Index, go);
    }

    void Refresh(int Index, GameObject item)
    {
        if (item == null) return;
        if (Index < mDataList.Count)
        {
            // rankManager is passed so the item can report selection and open the popup.
            item.GetComponent<RankMemberItem>().Init(rankManager,mDataList[Index]);
        }

    }
}
