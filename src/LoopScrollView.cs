using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll list that shows many entries with a few rows: the rows are the children of this
/// object (which has the UIGrid giving the cell size), each named by the index of the entry it
/// shows. As m_scrollView scrolls, rows that leave the view are moved to the other end, renamed and
/// handed to the item-change delegate to show their new entry.
/// </summary>
[RequireComponent(typeof(UIGrid))]
public class LoopScrollView : MonoBehaviour
{
    public UIScrollView m_scrollView;

    private bool horizontal;
    private int count;
    private int startIndex;
    private List<UIWidget> itemList;
    private Action<GameObject> onItemChange;
    private Action<GameObject, int> onItemClick;

    private UIGrid Grid
    {
        get { return GetComponent<UIGrid>(); }
    }

    public float CellHeight
    {
        get { return Grid.cellHeight; }
        set { Grid.cellHeight = value; }
    }

    public float CellWidth
    {
        get { return Grid.cellWidth; }
        set { Grid.cellWidth = value; }
    }

    /// <summary>
    /// horizontal: the rows go from left to right; else from top to bottom.
    /// </summary>
    public void Init(bool horizontal)
    {
        this.horizontal = horizontal;
        if (m_scrollView == null && transform.parent != null)
        {
            m_scrollView = transform.parent.GetComponent<UIScrollView>();
        }
        foreach (UIWidget w in GetItemList())
        {
            UIEventListener.Get(w.gameObject).onClick = OnClickItem;
        }
    }

    public void SetDelegate(Action<GameObject> onItemChange, Action<GameObject, int> onItemClick = null)
    {
        this.onItemChange = onItemChange;
        this.onItemClick = onItemClick;
    }

    /// <summary>
    /// The rows, in order (a UIWidget is added to a row that has none).
    /// </summary>
    public List<UIWidget> GetItemList()
    {
        if (itemList == null)
        {
            itemList = new List<UIWidget>();
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                UIWidget w = child.GetComponent<UIWidget>();
                if (w == null)
                {
                    w = child.gameObject.AddComponent<UIWidget>();
                }
                itemList.Add(w);
            }
        }
        return itemList;
    }

    public List<T> GetItemList<T>() where T : Component
    {
        List<T> list = new List<T>();
        foreach (UIWidget w in GetItemList())
        {
            list.Add(w.GetComponent<T>());
        }
        return list;
    }

    /// <summary>
    /// Shows count entries from the first: row i shows entry i; rows beyond count are hidden.
    /// </summary>
    public void UpdateListItem(int count)
    {
        this.count = count;
        startIndex = 0;
        List<UIWidget> rows = GetItemList();
        for (int i = 0; i < rows.Count; i++)
        {
            PlaceRow(rows[i], i);
            rows[i].gameObject.SetActive(i < count);
        }
        if (m_scrollView != null)
        {
            m_scrollView.ResetPosition();
        }
    }

    private void PlaceRow(UIWidget w, int index)
    {
        w.name = index.ToString();
        w.transform.localPosition = horizontal ? new Vector3(index * CellWidth, 0, 0) : new Vector3(0, -index * CellHeight, 0);
    }

    void LateUpdate()
    {
        List<UIWidget> rows = GetItemList();
        if (m_scrollView == null || rows.Count == 0 || count <= rows.Count)
        {
            return;
        }
        Vector2 offset = m_scrollView.panel.clipOffset;
        float scrolled = horizontal ? offset.x - transform.localPosition.x : transform.localPosition.y - offset.y;
        float cell = horizontal ? CellWidth : CellHeight;
        int first = cell > 0 ? Mathf.FloorToInt(scrolled / cell) : 0;
        first = Mathf.Clamp(first, 0, count - rows.Count);
        if (first == startIndex)
        {
            return;
        }
        startIndex = first;
        List<int> free = new List<int>();
        for (int i = first; i < first + rows.Count; i++)
        {
            free.Add(i);
        }
        List<UIWidget> moved = new List<UIWidget>();
        foreach (UIWidget w in rows)
        {
            int index = int.Parse(w.name);
            if (!free.Remove(index))
            {
                moved.Add(w);
            }
        }
        // Each row that left the view takes an entry that has come into view.
        for (int i = 0; i < moved.Count; i++)
        {
            PlaceRow(moved[i], free[i]);
            if (onItemChange != null)
            {
                onItemChange(moved[i].gameObject);
            }
        }
    }

    private void OnClickItem(GameObject go)
    {
        if (onItemClick != null)
        {
            onItemClick(go, int.Parse(go.name));
        }
    }
}

/// <summary>
/// The same list under its other name.
/// </summary>
public class LoopScrollView_ZX : LoopScrollView
{
}
