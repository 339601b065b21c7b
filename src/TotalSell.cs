/*
 * A selling summary panel lets the player toggle three sale groups. Each group is backed by a
 * gold/diamond pair in the array handed to Show. Start caches the transform and wires the buttons
 * named "1" to "3" to one click handler, hiding each selectState marker. Clicks are ignored until
 * Show has stored an array of at least six entries. Each toggle, or selectTotal, sets the flags,
 * shows or hides the markers and re-sums the totals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 汇总售卖
/// </summary>
public class TotalSell : BaseWin
{
	private int[] sellCount;
	/// <summary>
	/// Slot 0 is never read; slots 1 to 3 hold the toggle for the group with the same number.
	/// </summary>
	bool[] selectState = new bool[4];
	void Start()
	{
		m_selfTransform = transform;
		AddEventListener();
	}

	public TotalSell()
	{
	}


	// Update is called once per frame
	void Update()
	{

	}

	public void Show(int[] vSellCount)
	{
		// Three groups times two currencies need six entries; a shorter array is refused and any
		// earlier array stays in place.
		if (vSellCount.Length < 6)
		{
			Debug.LogError(">>>>>长度必须是对的 ");
			return;
		}

		sellCount = vSellCount;
	}

	public List<int> GetSelectType()
	{
		List<int> selectType = new List<int>();
		// With groups 1 and 3 selected this returns [1, 3].
		for (int i = 1; i < selectState.Length; i++)
		{
			if (selectState[i])
				selectType.Add(i);
		}
		return selectType;
	}

	public void selectTotal()
	{
		for (int i = 1; i < selectState.Length; i++)
		{
			selectState[i] = true;
			changeShowActive(m_selfTransform, i + "/selectState", true);
		}
		UpdateLabelShow();
	}

	#region 添加响应
	private void AddEventListener()
	{
		GameObject b1 = getGameObjForEvent(m_selfTransform, "1");
		UIEventListener.Get(b1).onClick = OnButtonClick;

		GameObject b2 = getGameObjForEvent(m_selfTransform, "2");
		UIEventListener.Get(b2).onClick = OnButtonClick;


		GameObject b3 = getGameObjForEvent(m_selfTransform, "3");
		UIEventListener.Get(b3).onClick = OnButtonClick;
		changeShowActive(m_selfTransform, "1/selectState", false);
		changeShowActive(m_selfTransform, "2/selectState", false);
		changeShowActive(m_selfTransform, "3/selectState", false);
	}

	void OnButtonClick(GameObject button)
	{
		if (sellCount == null || sellCount.Length < 6)
			return;

		// The button name doubles as the group index, so the buttons must be named with the digits
		// 1 to 3.
		int c = Convert.ToInt32(button.name);
		bool b = selectState[c];
		b = !b;

		selectState[c] = b;
		changeShowActive(button.name + "/selectState", b);
		UpdateLabelShow();
	}

	private void UpdateLabelShow()
	{
		int gold = 0;
		int diamod = 0;

		for (int i = 1; i < selectState.Length; i++)
		{
			if (selectState[i])
			{
				// Group i adds sellCount[(i-1)*2] to gold and sellCount[(i-1)*2+1] to diamonds. For example,
				// group 2 reads entries 2 and 3.
				gold += sellCount[(i - 1) * 2];
				diamod += sellCount[(i - 1) * 2 + 1];
			}
		}
	}
	#endregion
}
