/*
 * Builds the PvE raid battle report. When the fight result arrives, it sorts participants by raid
 * damage, highest first, numbers their ranks, and shows the local player's rank and damage. It
 * then adds one grid item for each tc reward held by the raid data manager. Coin and diamond
 * labels are filled from the reward list by prop id. Load clones the report prefab under a given
 * root.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFightBatllePveReport : UIFightBatlleReport
{
    public UILabel raidTxtMyRank;
    public UILabel raidTxtMyDmg;
    public UILabel raidTxtCoin;
    public UILabel raidTxtDiamond;

    public UIGrid tcGrid;
    public GameObject tcItemPrefab;

    public UIFightBatllePveReport()
    {

    }

    public override void Init()
    {
        base.Init();
    }
    //展示奖励
    protected override void ShowReward(List<RewardPropData> rewardPropDatalist) 
    {
        // Both labels start at +0, so a reward missing from the list still shows zero. If the same
        // prop id appears twice, the later entry's count wins.
        this.raidTxtCoin.text = "+0";
        this.raidTxtDiamond.text = "+0";

        for (int i = 0; i < rewardPropDatalist.Count; i++)
        {
            RewardPropData rewardPropData = rewardPropDatalist[i];
            if (rewardPropData.propId == 1)
            {
                this.raidTxtCoin.text = "+" + rewardPropData.num;
            }
            else if (rewardPropData.propId == 2)
            {
                this.raidTxtDiamond.text = "+" + rewardPropData.num;
            }
        }
    }

    protected override void ShowFightResult(List<DataFightInfo> listInfo)
    {
        base.ShowFightResult(listInfo);

        //我在第几，累积伤害是多少
        listInfo.Sort(SortFightInfo);

        // The sort runs in place after the base call, so the caller's list is reordered and ranks
        // follow that order.
        DataFightInfo myFightInfo = null;

        for (int i = 0;i < listInfo.Count; i++)
        {
            DataFightInfo curFightInfo = listInfo[i];

            if (curFightInfo != null)
            {
                // Rank is the sorted index plus one, so damages 500, 300, 300 give ranks 1, 2, 3
                // and ties get separate ranks. A null entry still uses up a rank number.
                curFightInfo.Rank = i + 1;

                if (curFightInfo.IsMine())
                {
                    myFightInfo = curFightInfo;
                }
            }
        }

        // If no entry belongs to the local player, both labels keep their previous text.
        if (myFightInfo != null)
        { 
            this.raidTxtMyRank.text = myFightInfo.Rank.ToString();
            this.raidTxtMyDmg.text = myFightInfo.dmgInRaid.ToString();
        }

        //tc奖励
        ShowTCReward(GameProData.Inst().raidDataManager.tcRewards);
    }

    private void ShowTCReward(List<ItemReward> tcRewards)
    {
        for (int i = 0; i < tcRewards.Count; i++)
        {
            ItemReward data = tcRewards[i];
            GameObject goItem = NGUITools.AddChild(this.tcGrid.gameObject, this.tcItemPrefab);
            goItem.SetActive(true);
            TipPropItem cmp = goItem.GetComponent<TipPropItem>();

            TipsUibase itemData = new TipsUibase();

            EquipTool.GetTipsUIBaseByID(data.id, ref itemData);
            itemData.num = data.count;
            UITools.ParseDataToTimes(itemData.num, itemData.type);
            cmp.SetData(itemData, i);
        }

        // The grid is laid out once, after every reward item has been added.
        this.tcGrid.repositionNow = true;
        this.tcGrid.Reposition();
    }

    public override int SortFightInfo(DataFightInfo a, DataFightInfo b)
    {
        // Returning a negative value puts a first, so larger dmgInRaid sorts earlier, and equal
        // damage compares as 0.
        if (a.dmgInRaid > b.dmgInRaid)
        {
            return -1;
        }

        if (a.dmgInRaid < b.dmgInRaid)
        {
            return 1;
        }

        return 0;
    }

    public static GameObject Load(GameObject root)
    {
        GameObject ui = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightBatllePveReport", typeof(GameObject)) as GameObject;
        ui = Object.Instantiate(ui) as GameObject;
        ui.transform.parent = root.transform;
        ExpandTools.Reset(ui.transform);
        return ui;
    }
}
