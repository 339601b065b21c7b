/*
 * Shows one tier row of the team reward list: the tier's small icon and name, plus the rewards for
 * the owning panel's current tab. Init stores the owning panel and the Dan row, then draws at
 * once. The tab (week or month) is read from the manager on every UpdateUI call. The row picks an
 * item layout or a weapon layout from the first reward in the list.
 */
using System.Collections.Generic;
using CSUI.Core;
using UnityEngine;

public class QualifyingTeamRewardItem : MonoBehaviour
{
    private QualifyingTeamRewardPanel _manager;
    private Dan _data;
    public UISprite IconSprite;
    public UILabel DuanNameLbl;

    public GameObject ItemRewardRoot;
    public GameObject WponRewardRoot;
    public List<QualifyingRewardGoodsItem> _goodsItems;
    public QualifyingRewardGoodsItem _goodsWponItems;
    private QualifyingRewardType _qualifyingRewardType;

    public void Init(QualifyingTeamRewardPanel manager, Dan data)
    {
        _manager = manager;
        _data = data;

        UpdateUI();
    }

    /// <summary>
    /// Rewards are drawn before the icon and name.
    /// </summary>
    public void UpdateUI()
    {
        UpdateRewardDisplay();
 
        if (_data != null)
        {
            UIAtlas curAtlas = UITools.UpdateAtlas(_data.danpic + "_small");
            if (curAtlas != null)
            {
                IconSprite.atlas = curAtlas;
                IconSprite.spriteName = _data.danpic + "_small";
            }
            IconSprite.gameObject.SetActive(true);

        }
        else
        {
            IconSprite.gameObject.SetActive(false);
        }

        DuanNameLbl.text = _data.danname; 
    }

    /// <summary>
    /// The week tab collects up to two rewards (weekitem1 and weekitem2) and the month tab collects
    /// one (monthitem1). A reward is added only when its id is above 0. Each reward's tooltip data
    /// is filled by EquipTool, and its count comes from the matching num field.
    /// </summary>
    private void UpdateRewardDisplay()
    {
        List<TipsUibase> increaseList = new List<TipsUibase>();
        
        if (_manager.TabType == QualifyingLeftPanelTabType.WeekReward)
        {
            ItemRewardRoot.SetActive(true);
            WponRewardRoot.SetActive(false);

            if (_data.weekitem1 > 0)
            {
                TipsUibase itemAdd1 = new TipsUibase();
                EquipTool.GetTipsUIBaseByID(_data.weekitem1, ref itemAdd1);
                itemAdd1.num = _data.weeknum1;
                increaseList.Add(itemAdd1);
            }

            if (_data.weekitem2 > 0)
            {
                TipsUibase itemAdd2 = new TipsUibase();
                EquipTool.GetTipsUIBaseByID(_data.weekitem2, ref itemAdd2);
                itemAdd2.num = _data.weeknum2;
                increaseList.Add(itemAdd2);
            }
        }
        else if (_manager.TabType == QualifyingLeftPanelTabType.MonthReward)
        {
            ItemRewardRoot.SetActive(false);
            WponRewardRoot.SetActive(true);

            if (_data.monthitem1 > 0)
            {
                TipsUibase itemAdd1 = new TipsUibase();
                EquipTool.GetTipsUIBaseByID(_data.monthitem1, ref itemAdd1);
                itemAdd1.num = _data.monthnum1;
                increaseList.Add(itemAdd1);
            }
        }

        // With no rewards, the roots stay as the tab set them and no goods slot is initialised.
        if (increaseList.Count == 0)
        {
            return;
        }

        // The first reward's weaponsoft value decides the layout for the whole row. A value of 8
        // fills the _goodsItems slots in order; anything else goes to the single weapon slot. The
        // roots are switched again here, overriding the tab-based choice above.
        if (increaseList[0].uibase.weaponsoft == 8)
        {
            _qualifyingRewardType = QualifyingRewardType.Item;

            for (int i = 0; i < increaseList.Count; ++i)
            {
                _goodsItems[i].Init(increaseList[i]);
            }

            ItemRewardRoot.gameObject.SetActive(true);
            WponRewardRoot.gameObject.SetActive(false);
        }
        else
        {
            _qualifyingRewardType = QualifyingRewardType.Wpon;

            for (int j = 0; j < increaseList.Count; ++j)
            {
                _goodsWponItems.Init(increaseList[j]);
            }
     
            ItemRewardRoot.gameObject.SetActive(false);
            WponRewardRoot.gameObject.SetActive(true);
        }        
    }
}
