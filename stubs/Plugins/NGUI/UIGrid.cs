// Replaces NGUI: UIGrid and UITable, laying the active children out in cells, rows and columns.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public delegate void OnReposition();

	public enum Arrangement
	{
		Horizontal,
		Vertical,
		CellSnap,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
		Horizontal,
		Vertical,
		Custom,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;

	bool mReposition = false;

	public bool repositionNow
	{
		set
		{
			if (value)
			{
				mReposition = true;
				enabled = true;
			}
		}
	}

	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
		}
		if (sorting != Sorting.None)
		{
			if (sorting == Sorting.Alphabetic) Sort(list, SortByName);
			else if (sorting == Sorting.Horizontal) Sort(list, SortHorizontal);
			else if (sorting == Sorting.Vertical) Sort(list, SortVertical);
			else if (onCustomSort != null) Sort(list, onCustomSort);
		}
		return list;
	}

	/// <summary>
	/// NGUI sorts with List.Sort, which is not stable, so children that compare equal can come out
	/// in a different order there.
	/// </summary>
	static void Sort(List<Transform> list, Comparison<Transform> comparison)
	{
		// A stable insertion sort, so equal children keep their order.
		for (int i = 1; i < list.Count; ++i)
		{
			Transform t = list[i];
			int j = i - 1;
			while (j >= 0 && comparison(list[j], t) > 0)
			{
				list[j + 1] = list[j];
				--j;
			}
			list[j + 1] = t;
		}
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index >= 0 && index < list.Count ? list[index] : null;
	}

	public void AddChild(Transform trans)
	{
		if (trans == null) return;
		trans.parent = transform;
		Reposition();
	}

	// The grid's sorting always applies when it lays out its children, so sort adds nothing here.
	public void AddChild(Transform trans, bool sort)
	{
		AddChild(trans);
	}

	// Takes the child out of the layout (it stays parented to the grid) and lays out the rest.
	public bool RemoveChild(Transform t)
	{
		List<Transform> list = GetChildList();
		if (!list.Remove(t)) return false;
		ResetPosition(list);
		return true;
	}

	/// <summary>
	/// Ordinal comparison puts upper case first, for example "B" before "a", whereas NGUI calls
	/// string.Compare without a comparison type, which is culture-sensitive and puts "a" first.
	/// </summary>
	static public int SortByName(Transform a, Transform b) { return string.Compare(a.name, b.name, StringComparison.Ordinal); }
	static public int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
	static public int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

	void Start()
	{
		Reposition();
		enabled = false;
	}

	void Update()
	{
		if (mReposition)
		{
			mReposition = false;
			Reposition();
		}
		enabled = false;
	}

	public void Reposition()
	{
		mReposition = false;
		ResetPosition(GetChildList());
	}

	void ResetPosition(List<Transform> list)
	{
		int x = 0;
		int y = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float depth = t.localPosition.z;
			Vector3 pos = (arrangement == Arrangement.Vertical) ?
				new Vector3(cellWidth * y, -cellHeight * x, depth) :
				new Vector3(cellWidth * x, -cellHeight * y, depth);
			if (arrangement == Arrangement.CellSnap)
			{
				Vector3 p = t.localPosition;
				pos = new Vector3(cellWidth > 0f ? Mathf.Round(p.x / cellWidth) * cellWidth : p.x,
					cellHeight > 0f ? Mathf.Round(p.y / cellHeight) * cellHeight : p.y, depth);
			}
			t.localPosition = pos;
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
		if (onReposition != null) onReposition();
	}
}

public class UITable : UIWidgetContainer
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;

	bool mReposition = false;

	public bool repositionNow
	{
		set
		{
			if (value)
			{
				mReposition = true;
				enabled = true;
			}
		}
	}

	void Start()
	{
		Reposition();
		enabled = false;
	}

	void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>
	/// Each child's size is the size of its widget; rows are as tall and columns as wide as their largest child.
	/// </summary>
	public void Reposition()
	{
		mReposition = false;
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		// A columns value of zero stacks every child in one column here, whereas NGUI treats zero
		// as no limit and lays all the children out in a single row.
		int cols = columns > 0 ? columns : 1;
		int rows = (list.Count + cols - 1) / cols;
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[Mathf.Max(rows, 1)];
		for (int i = 0; i < list.Count; ++i)
		{
			// A child with no UIWidget of its own gets size zero here, whereas NGUI measures the
			// bounds of all the widgets under each child.
			UIWidget w = list[i].GetComponent<UIWidget>();
			float wi = w != null ? w.width : 0f;
			float he = w != null ? w.height : 0f;
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], wi);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], he);
		}
		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; ++c)
			{
				Transform t = list[r * cols + c];
				t.localPosition = new Vector3(x + padding.x, y - padding.y, t.localPosition.z);
				x += colWidth[c] + padding.x * 2f;
			}
			y -= rowHeight[r] + padding.y * 2f;
		}
	}
}
