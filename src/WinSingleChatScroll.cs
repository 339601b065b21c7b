/*
 * Shows the friend chat list. InitList creates the pooled items and attaches
 * LoopScrollView_Seldador to the grid. ResetList then starts UpdateView, which builds the pool
 * once and reports the total count to the loop view. Data is first bound to the visible items and
 * later to each item the loop view recycles. Refresh binds one FriendData to a FriendChatItem and
 * then calls OnRefreshEvent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// Friend chat list backed by a fixed pool of mMaxShowCount item objects that
/// LoopScrollView_Seldador recycles across the data.
/// </summary>
public class WinSingleChatScroll : TeamOperateBase
{
    public GameObject mTemplate;
    public UIGrid mGird;


    private List<FriendData> mDataList;

    public Callback<int> onCallback;
    /// <summary>
    /// Runs after every item has been configured, for extra per-item setup.
    /// </summary>
    public Callback<FriendChatItem> OnRefreshEvent;

    // 最大可显示数量
    private int mMaxShowCount = 10;

    public override void Init(List<FriendData> dataList)
    {
        // A null argument keeps the previous list rather than clearing it.
        if (dataList != null)
        {
            mDataList = dataList;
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

        // mDataList must already be set by Init, because Count is read here.
        if (mDataList.Count > 0)
        {
            this.StartCoroutine(UpdateView());
        }
        else
        {
            mGird.gameObject.SetActive(false);
        }


    }

    IEnumerator UpdateView()
    {
        
            // The pool is built only while the grid is empty, so later resets reuse the same child
            // objects.
            if (mGird.transform.childCount <= 0)
            {
                yield return this.StartCoroutine(InitList());
                mGird.Reposition();
            }

            UpdateListView();
        
    }


    void UpdateListView()
    {

            mGird.Reposition();

            LoopScrollView_Seldador mList = mGird.GetComponent<LoopScrollView_Seldador>();
            mList.mScrollView.ResetPosition();
            // Tells the loop view how many entries exist, so it can recycle the pooled items
            // across all of them.
            mList.UpdateList(mDataList.Count);

            int count = mGird.transform.childCount;
            // Binds data directly to the pooled items that have an entry. Items past the end of
            // the data keep their old content.
            for (int i = 0; i < count; ++i)
            {
                GameObject _item = mGird.transform.GetChild(i).gameObject;
                if (i < mDataList.Count)
                {
                    Refresh(i, _item);
                }
            }
        }
   
    IEnumerator InitList()
    {
        if (mGird.transform.childCount > 0)
        {
            yield break;
        }
        for (int i = 0; i < mMaxShowCount; i++)
        {
            GameObject obj = NGUITools.AddChild(mGird.gameObject, mTemplate) as GameObject;
            // Click forwarding is hooked only if onCallback is already set when the pool is built.
            // Setting it later does not reach the existing items.
            if (onCallback != null)
            {
                obj.GetComponent<FriendChatItem>().OnClickEvent += delegate(int playerId)
                {
                    onCallback(playerId);
                };
            }

        }

        LoopScrollView_Seldador _LSV_Seldador = mGird.gameObject.AddComponent<LoopScrollView_Seldador>();
        // The handler is passed by method name, so renaming OnChangeItem breaks recycling.
        _LSV_Seldador.Init(this.gameObject, "OnChangeItem");
    }


    void OnChangeItem(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // The item's name is read as its data index, and a name that is not a number makes
        // int.Parse throw. For example, an item named "13" with only 12 entries is ignored below.
        int index = int.Parse(go.name);
        if (mDataList == null)
        {
            return;
        }

        if (index >= mDataList.Count)
        {
            return;
        }

        Refresh(index, go);
    }

    private void Refresh(int Index, GameObject item)
    {


        if (item == null)
        {
            return;
        }
        if (Index < mDataList.Count)
        {
            FriendChatItem _item = item.GetComponent<FriendChatItem>();
            _item.Config(mDataList[Index]);

            if (OnRefreshEvent != null)
            {
                OnRefreshEvent(_item);
            }
        }

        
    }

}
