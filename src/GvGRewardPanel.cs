/*
 * Builds the GvG reward browser, with a grid of ranking tabs and a second grid listing the rewards
 * of the chosen tab. Start hides both templates, wires the close button and creates one tab for
 * each entry in the static mMsgGvGRewardList, so that list has to be filled before the panel
 * starts. Clicking a tab moves the highlight to it and rebuilds the reward grid from that tab's
 * entry. The first tab is selected automatically while the list is built.
 */
using UnityEngine;
using System.Collections.Generic;


public class GvGRewardPanel : MonoBehaviour
{

    public GameObject CloseButton;

    public UIScrollView uiScrollView;
    public UIGrid uiGrid;
    public GameObject TagItem;

    public UIGrid rewardGrid;
    public GameObject rewardItem;


    public GvGTagItem currGvGTagItem;

    /// <summary>
    /// Static so the data can be set before the panel object exists; if it is still null, Start
    /// builds no tabs and the reward grid stays empty.
    /// </summary>
    public static MsgGvGRewardList mMsgGvGRewardList;


    void Start()
    {
        TagItem.SetActive(false);
        rewardItem.SetActive(false);

        UIEventListener.Get(CloseButton).onClick = CloseButtonOnClick;

        currGvGTagItem = null;

        ShowGvGRewardList();
    }

    void Update()
    {

    }

    void ShowGvGRewardList()
    {
        if (mMsgGvGRewardList != null)
        {
            foreach (MsgGvGRewardData data in mMsgGvGRewardList.ListData)
            {
                GameObject item = NGUITools.AddChild(uiGrid.gameObject, TagItem);
                item.SetActive(true);

                UIEventListener.Get(item).onClick = TagItemButtonOnClick;

                GvGTagItem giple_giple = item.GetComponent<GvGTagItem>();

                giple_giple.RewardId = data.RewardId;
                giple_giple.idata = data;

                giple_giple.NameLabel.text = data.Name;

                giple_giple.SelectBg.SetActive(false);

                // Any ranking up to 3, including zero or negative values, hides the name and shows
                // the rank icon, but only rankings 1, 2 and 3 set a cup sprite.
                if (data.Ranking <= 3)
                {
                    giple_giple.NameLabel.text = string.Empty;
                    giple_giple.RankIcon.gameObject.SetActive(true);

                    if (data.Ranking == 1)
                    {
                        giple_giple.RankIcon.spriteName = "comm_1_icon_goldcup";
                    }
                    else if (data.Ranking == 2)
                    {
                        giple_giple.RankIcon.spriteName = "comm_1_icon_silvercup";
                    }
                    else if (data.Ranking == 3)
                    {
                        giple_giple.RankIcon.spriteName = "comm_1_icon_coppercup";
                    }
                }
                else
                {
                    giple_giple.RankIcon.gameObject.SetActive(false);
                }

                // Only the first tab is clicked here; after that currGvGTagItem is set, so later
                // entries start unselected.
                if (currGvGTagItem == null)
                {
                    TagItemButtonOnClick(item);
                }
            }
        }

        uiGrid.Reposition();
    }

    private void CloseButtonOnClick(GameObject button)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The previous tab is un-highlighted before the new one is highlighted, so at most one tab is
    /// highlighted. Clicking the same tab again keeps it highlighted and rebuilds its rewards.
    /// </summary>
    private void TagItemButtonOnClick(GameObject button)
    {
        if (currGvGTagItem != null)
        {
            currGvGTagItem.SelectBg.SetActive(false);
        }

        GvGTagItem tagItem = button.GetComponent<GvGTagItem>();

        tagItem.SelectBg.SetActive(true);

        currGvGTagItem = tagItem;

        RefreshRewards(tagItem.idata);
    }

    void RefreshRewards(MsgGvGRewardData idata)
    {
        // Children are detached before Destroy, which Unity defers to the end of the frame, so the
        // Reposition call below does not lay out the old items.
        List<Transform> rewardList = rewardGrid.GetChildList();
        rewardGrid.transform.DetachChildren();
        for (int i = 0; i < rewardList.Count; i++)
        {
            rewardList[i].gameObject.SetActive(false);
            UnityEngine.Object.DestroyObject(rewardList[i].gameObject);
        }

        // Each entry has two fixed reward slots, and a slot is shown only when its id is above
        // zero; an entry with both ids at zero leaves the grid empty.
        if (idata.rewardid0 > 0)
        {
            GameObject trutag = NGUITools.AddChild(rewardGrid.gameObject, rewardItem);
            trutag.SetActive(true);

            Uibase im = new Uibase();
            EquipTool.GetUIBaseByID(idata.rewardid0, ref im);

            GvGRewardItem e = trutag.GetComponent<GvGRewardItem>();
            e.Init(im, idata.rewardnum0);
        }
        if (idata.rewardid1 > 0)
        {
            GameObject trutag = NGUITools.AddChild(rewardGrid.gameObject, rewardItem);
            trutag.SetActive(true);

            Uibase im = new Uibase();
            EquipTool.GetUIBaseByID(idata.rewardid1, ref im);

            GvGRewardItem e = trutag.GetComponent<GvGRewardItem>();
            e.Init(im, idata.rewardnum1);
        }
        rewardGrid.Reposition();
    }
}
