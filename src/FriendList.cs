/*
 * Shows the friend list in a recycling scroll view that holds a fixed set of row objects.
 * ResetListView only raises a flag, and the next Update rebuilds the data and redraws once,
 * however many requests came in that frame. GetFriendData puts service entries first, then the
 * other friends sorted by the mode in WinFriend.currEFriendSort. The first redraw waits one frame,
 * creates the pooled rows and attaches the loop scroll component. Each later redraw resets the
 * scroll and fills the visible rows through Refresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class FriendList : ScrollDragListBase
{
    public GameObject mTemplate;
    public UIGrid mGird;

    /// <summary>
    /// Set by ResetListView and cleared by Update before the rebuild runs.
    /// </summary>
    private bool isResetListView = false;
    /// <summary>
    /// The number of row objects created once and then recycled.
    /// </summary>
    private int mMaxShowCount = 10;

    List<FriendData> mDataList = new List<FriendData>();
    /// <summary>
    /// Makes sure the pooled rows and the scroll component are created only once.
    /// </summary>
    private bool isFirstInit = true;


    void Start()
    {
        
    }
    void Update()
    {
        if (isResetListView)
        {
            isResetListView = false;
            GetFriendData();
            ResetList();
        }
    }

    public  void ResetListView()
    {
        isResetListView = true;
    }
    /// <summary>
    /// 改变UI数据（关注）
    /// </summary>
    public void ChangeFollowState(int friendid, int isFollow)
    {
        // Sends the change to every row and lets each FriendItem check the friend id.
        List<Transform> childs = mGird.GetChildList();
        for (int i = 0; i < childs.Count; i++)
        {
            FriendItem item = childs[i].gameObject.GetComponent<FriendItem>();
            if (item != null)
            {
                item.ChangeFollowState(friendid, isFollow);
            }
        }
    }
    /// <summary>
    /// 排序
    /// </summary>
    private void GetFriendData()
    {
        mDataList.Clear();
        WinFriend.EFriendSort sort = WinFriend.currEFriendSort;
        Dictionary<int, FriendData> dic = GameProData.Inst().mFriendManager.mFriendList;
        List<KeyValuePair<int, FriendData>> list = new List<KeyValuePair<int, FriendData>>(dic);
        // The sort mode is copied into a local before sorting, so one sort uses one mode. The
        // comparator returns negative when s1 should come first.
        list.Sort((KeyValuePair<int, FriendData> s1, KeyValuePair<int, FriendData> s2) => {
            // All: online entries come first, then newer addtime. Example: two online friends with
            // addtime 200 and 100 are ordered 200, then 100.
            if (sort == WinFriend.EFriendSort.All)
            {
                if (s1.Value.isOnline > s2.Value.isOnline)
                {
                    return -1;
                }
                else if (s1.Value.isOnline == s2.Value.isOnline)
                {
                    if (s1.Value.addtime > s2.Value.addtime)
                    {
                        return -1;
                    }
                    else
                    {
                        return s1.Value.addtime < s2.Value.addtime ? 1 : 0;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else if (sort == WinFriend.EFriendSort.Level)
            {
                // The other modes negate CompareTo, which orders them from the highest value down.
                return -s1.Value.level.CompareTo(s2.Value.level);
            }
            else if (sort == WinFriend.EFriendSort.Rank)
            {
                return -s1.Value.danGrading.CompareTo(s2.Value.danGrading);
            }
            else if (sort == WinFriend.EFriendSort.Pvp)
            {
                return -s1.Value.winCount.CompareTo(s2.Value.winCount);
            }
            else if (sort == WinFriend.EFriendSort.Pve)
            {
                return -s1.Value.star.CompareTo(s2.Value.star);
            }
            else if (sort == WinFriend.EFriendSort.Challenge)
            {
                return -s1.Value.maxScore.CompareTo(s2.Value.maxScore);
            }
            else
            {
                return 0;
            }
        });

        Dictionary<int, FriendData> dicService = GameProData.Inst().mFriendManager.mServiceFriendList;
        // Service entries go at the top in the order the service dictionary lists its keys, and
        // the loop below skips them so none appears twice.
        foreach (int serviceId in dicService.Keys)
        {
            FriendData data = dic[serviceId];
            mDataList.Add(data);
            
        }

        foreach (var item in list)
        {
            FriendData f = item.Value;
            if (dicService.ContainsKey(f.friendId))
            {
                continue;
            }
            mDataList.Add(f);
        }

        
    }



    public void ResetList()
    {
        // An empty list hides the grid; it is shown again when data comes back.
        if (mDataList.Count > 0)
        {
            mGird.gameObject.SetActive(true);
            StartCoroutine(UpdateView());
        }
        else
            mGird.gameObject.SetActive(false);
    }

    /// <summary>
    /// On the first pass this waits for InitList and repositions the grid before filling rows.
    /// Later passes fill the rows at once.
    /// </summary>
    IEnumerator UpdateView()
    {
        if (isFirstInit)
        {
            isFirstInit = false;
            yield return StartCoroutine(InitList());
            mGird.Reposition();
        }
        this.UpdateListView();
    }

    private void UpdateListView()
    {
        LoopScrollView_Seldador scroll = mGird.GetComponent<LoopScrollView_Seldador>();
        if (scroll != null)
        {
            scroll.mScrollView.ResetPosition();
            // Tells the scroll view how many records there are. Rows with no record left are not
            // refreshed.
            scroll.UpdateList(mDataList.Count, false);

            List<UIWidget> ItemList = scroll.GetList();
            for (int i = 0; i < ItemList.Count; i++)
            {
                GameObject go = ItemList[i].gameObject;

                if (i < mDataList.Count)
                    Refresh(i, go);
            }
        }
    }

    IEnumerator InitList()
    {
        // Waits one frame before the rows are created.
        yield return 0;
        for (int index = 0; index < mMaxShowCount; index++)
        {
            NGUITools.AddChild(mGird.gameObject, mTemplate);
        }
        LoopScrollView_Seldador view = mGird.gameObject.AddComponent<LoopScrollView_Seldador>();
        // The callback is passed by method name, and it fills a row when the scroll view recycles
        // it.
        view.Init(gameObject, "OnChangeItem");
    }

    private void OnChangeItem(GameObject go)
    {
        if (mDataList == null)
            return;

        // The row's GameObject name must be its numeric data index. A name past the end of the
        // list is ignored.
        int index = int.Parse(go.name);
        if (index >= mDataList.Count)
            return;

        Refresh(index, go);
    }


    private void Refresh(int Index, GameObject uiitem)
    {
        if (uiitem == null)
            return;

        if (Index < mDataList.Count)
        {
            FriendData item = mDataList[Index];
            if (item != null)
            {
                FriendItem FriendItem = uiitem.GetComponent<FriendItem>();
                // Index + 1 becomes the 1-based number shown on the row.
                FriendItem.InitItem(Index + 1, item);
            }
        }
    }
}
