/*
 * Panel listing a match's rank brackets and the rewards for the selected bracket. Init rebuilds
 * the bracket items as toggles in one group and turns the first one on. Turning a toggle on
 * triggers OnSelectRankItem, which rebuilds the reward grid from that bracket's ids and counts.
 * Hiding moves the panel far off-screen instead of deactivating it.
 */
using UnityEngine;
using CSUI.Core;

public class WinESRewardsList : MonoBehaviour
{

    public UIButton btnClose;
    public UIGrid gridRankItemList;
    public UIGrid gridRewardList;
    public GameObject prefabRankItem;
    public GameObject prefabRewardItem;

    /// <summary>
    /// 标识显示是哪个比赛
    /// </summary>
    public int matchId = 0;
    ESMatchRewardInfoNode[] rewards;

    public UIVisibleCtl visibleCtl;

    public int groupRank = 15;//排名列表分组

    public void Init(int matchId, ESMatchRewardInfoNode[] rewards)
    {
        this.matchId = matchId;
        this.rewards = rewards;

        // The close handler is added only once, even when Init is called again for another match.
        if (btnClose.onClick.Count == 0)
        {
            btnClose.onClick.Add(new EventDelegate(OnClick_Close));
        }

        ////销毁排名item
        var rankItemChildList = gridRankItemList.GetChildList();
        // Children are detached before destruction so the Reposition below does not lay out items
        // still awaiting Unity's deferred destroy.
        gridRankItemList.transform.DetachChildren();
        for (int i = 0; i < rankItemChildList.Count; i++)
        {
            rankItemChildList[i].gameObject.SetActive(false);
            GameObject.DestroyObject(rankItemChildList[i].gameObject);
        }


        for (int i = 0; i < rewards.Length; i++)
        {
            var rankInfo = rewards[i];
            var go = NGUITools.AddChild(gridRankItemList.gameObject, prefabRankItem);
            var item = go.GetComponent<ItemESRank>();
            item.Init(rankInfo);

            UIToggle toggle = go.GetComponent<UIToggle>();
            toggle.onChange.Add(new EventDelegate(OnSelectRankItem));
            // A shared group number makes the bracket toggles mutually exclusive.
            toggle.group = groupRank;
            // Setting the first toggle on selects the first bracket and builds its reward list
            // through OnSelectRankItem.
            if (i == 0)
                toggle.value = true;
        }
        gridRankItemList.Reposition();
    }

    void OnClick_Close()
    {

        SetVisible(false);
    }

    void OnSelectRankItem()
    {
        // Fires for the toggle turning off as well; only the one turning on rebuilds the reward
        // list.
        if (UIToggle.current.value)
        {
            ////清除奖励列表
            #region 销毁
            var rewardItemChildList = gridRewardList.GetChildList();
            gridRewardList.transform.DetachChildren();
            for (int i = 0; i < rewardItemChildList.Count; i++)
            {
                rewardItemChildList[i].gameObject.SetActive(false);
                GameObject.DestroyObject(rewardItemChildList[i].gameObject);
            }
            #endregion
            ////加载排名对应的奖励列表
            var itemES = UIToggle.current.GetComponent<ItemESRank>();
            var reward = itemES.reward;
            // itemIds and itemCounts are read as parallel arrays by index; an id of 0 or less is
            // treated as an empty slot and gets no item.
            for (int i = 0; i < reward.itemIds.Length; i++)
            {
                int id = reward.itemIds[i];
                int cnt = reward.itemCounts[i];
                if (id > 0)
                {
                    var go = NGUITools.AddChild(gridRewardList.gameObject, prefabRewardItem);
                    go.name = i.ToString();
                    var item = go.GetComponent<ESRewardItemNew>();

                    Uibase out_uiBase = new Uibase();
                    EquipTool.GetUIBaseByID(id, ref out_uiBase);
                    item.Init(out_uiBase, cnt);
                }
            }


        }
        // The grid is marked for repositioning on every call, including when a toggle turns off.
        gridRewardList.repositionNow = true;
    }


    /// <summary>
    /// 设置面板隐藏显示
    /// </summary>
    public void SetVisible(bool visible)
    {
        if (visible)
        {
            gameObject.SetActive(true);
            GameUtility.SetTargetMinPanel(gameObject);
            transform.localPosition = Vector3.zero;
        }
        else
        {
            // The panel stays active and is only moved 10000 units to the right; showing it again
            // reactivates it and resets its position.
            transform.localPosition = Vector3.right * 10000;
        }
    }
}
