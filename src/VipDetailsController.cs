/*
 * Fills the VIP details panel for one privilege level. It shows up to ten description lines, split
 * from a single string, and up to ten reward items taken from the level's shop gift. Both lists
 * reuse ten instances cloned from template objects on the first Refresh. Later calls only fill
 * those instances and toggle them, then reposition the grids and scroll their views back to the
 * start. The notice button opens the VIP notice panel through the winVip singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class VipDetailsController : MonoBehaviour {

	[SerializeField]
	private UILabel Title;
	[SerializeField]
	private GameObject NoticeBtn;

	[SerializeField]
	private UIGrid DescGrid;
	[SerializeField]
	private GameObject DescCell;

	[SerializeField]
	private UIGrid RewardGrid;
	[SerializeField]
	private GameObject RewardItem;

	/// <summary>
	/// Privilege data from the last Refresh. It may be null, in which case nothing is redrawn.
	/// </summary>
	private Vipprivilege _data;

	/// <summary>
	/// Pooled description cells, created once and reused on every refresh.
	/// </summary>
	private List<GameObject> descList=new List<GameObject>();

	private List<GameObject> rewardList=new List<GameObject>();

		

	// Use this for initialization
	void Start () {
		UIEventListener.Get(NoticeBtn).onClick=OnNoticeClick;
	}

	public void Refresh(Vipprivilege data)
	{
		_data=data;

		// With null data the UI keeps whatever it showed last.
		if(_data==null)
		{
			return;
		}

		LoadDesc();
		LoadReward();
		
	}

	private void LoadDesc()
	{
		int maxDesCount=10;
		// The pool is built only when it is empty. With a fixed maxDesCount of 10, descriptions
		// beyond the tenth are not shown.
		if(descList==null||descList.Count<=0)
		{
			for(int i=0;i<maxDesCount;i++)
			{
				GameObject item=Instantiate(DescCell)as GameObject;

				item.SetActive(true);
				// Passing false keeps the clone's local transform relative to the grid instead of
				// preserving its world position.
				item.transform.SetParent(DescGrid.transform,false);

                descList.Add(item);
			}
		}

		// Descriptions are stored as one string separated by '|'. For example, "a|b|c" shows three
		// cells and hides the other seven.
		string[] descs=_data.des.Split('|');

		for(int i=0;i<maxDesCount;i++)
		{
			GameObject obj=descList[i];
			if(i<descs.Length)
            {
                obj.SetActive(true);
				obj.transform.Find("Label").GetComponent<UILabel>().text=descs[i];
			}
			else
			{
				obj.SetActive(false);
			}
		}

		

		// The template itself is hidden so that only the pooled clones appear in the grid.
		DescCell.SetActive(false);
		
		DescGrid.Reposition();

		// Scrolls the enclosing scroll view back to the start after the layout changes.
		DescGrid.transform.GetComponentInParent<UIScrollView>().ResetPosition();

	}

	private void LoadReward()
	{
		int maxRewardCount=10;
		if(rewardList==null||rewardList.Count<=0)
        {
			for(int i=0;i<maxRewardCount;i++)
			{
                GameObject item = Instantiate(RewardItem) as GameObject;
				item.SetActive(true);
				item.transform.SetParent(RewardGrid.transform,false);
				rewardList.Add(item);
			}
		}

		// A missing gift record leaves max at 0, so every reward slot is hidden.
		ShopGiftData shopGiftData=ProxyShopStore.Instance.GetShopGiftById(_data.vipgift);
		int max=0;
		if(shopGiftData!=null)
		{
			max=shopGiftData.list.Count;
		}
        for (int i = 0; i < maxRewardCount; i++)
        {
            bool isActive = false;
            GameObject item = rewardList[i];
            if (i < max)
			{
                ShopGiftDataList data = shopGiftData.list[i];
                // Gift entries with an item id of 0 or less leave their slot hidden, and the
                // remaining items do not move up to fill the gap.
                if (data.ItemId > 0)
                {
                    RewardItem rItem = item.GetComponent<RewardItem>();
                    rItem.Init(data.ItemId, data.ItemNum);

                    isActive = true;
                }
            }

            item.SetActive(isActive);
        }

		RewardGrid.Reposition();
		RewardGrid.transform.GetComponentInParent<UIScrollView>().ResetPosition();
	}


	private void OnNoticeClick(GameObject obj)
	{
		winVip.Inst.NoticeCtrl.Show(WinVipNoticePanel.NoticeType.vip);
	}
}
