/*
 * Recycles a fixed pool of child widgets under a UIGrid to show a longer list in a scroll view.
 * Awake caches the grid's cell size and axis, Init collects the children, and UpdateList sets how
 * many data entries exist. In LateUpdate, when only one end of the pool is visible, the widget at
 * the hidden end moves one cell past the visible end, is renamed to the next data index and is
 * sent to the receiver through SendMessage so it can refill itself.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIGrid))]
public class LoopScrollView_Seldador : MonoBehaviour
{
    public UIScrollView mScrollView;
    private GameObject mReceiver;
    private string mFunctionName;
    /// <summary>
    /// x and y hold cell width and height; z is 1 for a horizontal grid and w is 1 for a vertical
    /// one, so only one axis of the move offset is non-zero.
    /// </summary>
    private Vector4 mPosParam;
    private Transform mCachedTransform;
    private int mStartIndex = 0;
    private int mMaxCount = 0;
    private float cellWidth;
    private float cellHeight;
    private bool isResetList;

    private List<UIWidget> mItemList = new List<UIWidget>();

    /// <summary>
    /// Requires Awake to have run, since it reads mCachedTransform and the cached cell size.
    /// </summary>
    public void Init(GameObject go,string functionName="OnChangeItem")
    {
        mReceiver = go;
        mFunctionName = functionName;
        mItemList.Clear();
        for (int i = 0;i < mCachedTransform.childCount;++i)
        {
            Transform child = mCachedTransform.GetChild(i);
            UIWidget w = child.GetComponent<UIWidget>();
            if (w == null)
            {
                w = child.gameObject.AddComponent<UIWidget>();
            }
            // Each widget's name is its data index; LateUpdate parses these names back into
            // integers.
            w.name = mItemList.Count.ToString();
            w.SetRect(0, 0, cellWidth, cellHeight);
            mItemList.Add(w);
			
        }
    }

    public void UpdateList(int count, bool isShopHandle = false)
    {
        isResetList = false;
		if(isShopHandle){
			ResetItemList ();	
		}
        mStartIndex = 0;
        mMaxCount = count;
        for (int i = 0;i < mItemList.Count;++i)
        {
            UIWidget w = mItemList[i];
            w.name = i.ToString();
            w.Invalidate(true);
            // Widgets at or beyond count are hidden, so a list shorter than the pool shows only
            // count rows.
            w.gameObject.SetActive(i < count);
        }
		
        mScrollView.ResetPosition();
    }

    public void ResetItemList()
    {
        
        mScrollView.ResetPosition();
        mItemList.Clear();
        for (int i = 0; i < mCachedTransform.childCount; ++i)
        {
            Transform child = mCachedTransform.GetChild(i);
            UIWidget w = child.GetComponent<UIWidget>();
            if (w == null)
            {
                w = child.gameObject.AddComponent<UIWidget>();
            }

            w.name = mItemList.Count.ToString();
            w.SetRect(0, 0, cellWidth, cellHeight);
            w.transform.gameObject.SetActive(true);
           w.transform.localPosition = Vector3.zero;

        }
        UIGrid gridTem = GetComponent<UIGrid>();
        gridTem.sorting = UIGrid.Sorting.Custom;
        // Sorting is switched to Custom for one Reposition that uses Sort, then turned off again.
        gridTem.onCustomSort = Sort;
        gridTem.Reposition();
        gridTem.sorting = UIGrid.Sorting.None;
        for (int i=0;i< mCachedTransform.childCount;i++)
        {
          Transform child = mCachedTransform.GetChild(i);
            UIWidget w = child.GetComponent<UIWidget>();
            w.transform.localPosition = Vector3.zero;
            mItemList.Add(w);
        }
        gridTem.Reposition();
    }

    private int Sort(Transform a,Transform b)
    {
        int index = int.Parse(a.name);
        int bint = int.Parse(b.name);
        // Returns 1 when a's number is smaller, so this comparer orders higher numbers first.
        if (index < bint)
            return 1;
        else if (index == bint)
            return 0;
        else
            return -1;
    }
    public List<UIWidget> GetList()
    {
        return mItemList;
    }

    void SendMsg(GameObject go)
    {
        mReceiver.SendMessage(mFunctionName, go, SendMessageOptions.DontRequireReceiver);
    }

    void Awake()
    {
        mCachedTransform = transform;
        mScrollView = mCachedTransform.parent.GetComponent<UIScrollView>();

        UIGrid grid = GetComponent<UIGrid>();
        cellWidth = grid.cellWidth;
        cellHeight = grid.cellHeight;

        mPosParam = new Vector4(cellWidth, cellHeight, (grid.arrangement == UIGrid.Arrangement.Horizontal ? 1 : 0), (grid.arrangement == UIGrid.Arrangement.Vertical ? 1 : 0));
    }

    void LateUpdate()
    {
        // Fewer than two widgets leave nothing to recycle, and when both ends are visible or both
        // hidden nothing moves.
        if (mItemList.Count <= 1)
        {
            return;
        }
        int idx = -1;
        int bidx = -1;
        int dir = 0;
        bool left = mItemList[0].isVisible;
        bool right = mItemList[mItemList.Count-1].isVisible;
        if (left == right)
            return;
        if (left)
        {
            //右边已经看不见,左边还能看到
            idx = mItemList.Count - 1;
            bidx = 0;
            dir = 1;
        }
        else if(right)
        {
            //左边已经看不见了,右边还能看到
            idx = 0;
            bidx = mItemList.Count - 1;
            dir = -1;
        }
        int index = int.Parse(mItemList[idx].gameObject.name);
        int BIndex = int.Parse(mItemList[bidx].gameObject.name);
        //超过显示范围,不再刷新
        if (BIndex <= mStartIndex||BIndex >=mMaxCount-1)
        {
            mScrollView.restrictWithinPanel = true;
            return;
        }
        mScrollView.restrictWithinPanel = false;
        
        UIWidget w = mItemList[idx];       
        // Example: a vertical grid with cellHeight 100 and dir 1 gives v = (0, 100, 0), one cell
        // from the widget at bidx.
        Vector3 v = new Vector3(dir * mPosParam.x * mPosParam.z, dir * mPosParam.y * mPosParam.w, 0);
        w.cachedTransform.localPosition = mItemList[bidx].cachedTransform.localPosition + v;
        mItemList.RemoveAt(idx);
        // After RemoveAt, Insert at bidx puts the widget first when bidx is 0, or last when bidx
        // was the old last index.
        mItemList.Insert(bidx, w);
        // Example: with widgets named 5 to 9 and only the first visible, widget 9 moves next to
        // widget 5 and is renamed 4.
        w.name = (index > BIndex ? (BIndex - 1) : (BIndex + 1)).ToString();
        SendMsg(w.gameObject);
    }
}
