/*
 * One row of the rank reward list. QualifyingRewardPanel hands it a Dan entry through Init, which
 * draws the rank's small icon and name and fills the reward slots. The owning panel's TabType
 * decides which rewards are read: the weekly fields give up to two entries and the monthly fields
 * give one. The first entry's weaponsoft value then chooses between the item slot list and the
 * single weapon slot, and that choice overrides the root visibility set from the tab.
 */
using System.Collections.Generic;

using UnityEngine;

public class QualifyingRewardItem : MonoBehaviour
{
    private QualifyingRewardPanel _manager;
    private Dan _data;
    public UISprite IconSprite;
    public UILabel DuanNameLbl;
    public GameObject ItemRewardRoot;
    public GameObject WponRewardRoot;
    public List<QualifyingRewardGoodsItem> _goodsItems;
    public QualifyingRewardGoodsItem _goodsWponItems;

    private QualifyingRewardType _qualifyingRewardType;

    public void Init(QualifyingRewardPanel manager, Dan data)
    {
        _manager = manager;
        _data = data;
        UpdateUI();
    }

    public void UpdateUI()
    {
        UpdateRewardDisplay();

        if (_data != null)
        {
            // The same danpic plus "_small" string names both the atlas and the sprite; if no
            // atlas loads, the icon stays visible with its earlier sprite.
            UIAtlas ladderAtals = UITools.UpdateAtlas(_data.danpic + "_small");

            if (ladderAtals != null)
            {
                IconSprite.atlas = ladderAtals;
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

    void UpdateRewardDisplay()
    {
        List<TipsUibase> _ItemDataList = new List<TipsUibase>();
        if (_manager.TabType == QualifyingLeftPanelTabType.WeekReward)
        {
            ItemRewardRoot.SetActive(true);
            WponRewardRoot.SetActive(false);
            TipsUibase data = GetData(_data.weekitem1);
            if (data != null)
            {
                data.num = _data.weeknum1;
                _ItemDataList.Add(data);
            }

            // The second weekly reward is optional and is read only when its id is positive.
            if (_data.weekitem2 > 0)
            {
                TipsUibase data2 = GetData(_data.weekitem2);
                data2.num = _data.weeknum2;
                _ItemDataList.Add(data2);
            }

        }
        else if (_manager.TabType == QualifyingLeftPanelTabType.MonthReward)
        {
            ItemRewardRoot.SetActive(false);
            WponRewardRoot.SetActive(true);

            TipsUibase data = GetData(_data.monthitem1);
            if (data != null)
            {
                data.num = _data.monthnum1;
                _ItemDataList.Add(data);
            }
        }

        if (_ItemDataList.Count == 0) return;

        // The first entry alone decides the layout. With weaponsoft 8, each entry takes its own
        // slot in _goodsItems, so that list needs as many slots as there are entries, up to two
        // here.
        if (_ItemDataList[0].uibase.weaponsoft == 8)
        {
            _qualifyingRewardType = QualifyingRewardType.Item;
            for (int i = 0; i < _ItemDataList.Count; i++)
            {
                _goodsItems[i].Init(_ItemDataList[i]);
            }

            ItemRewardRoot.gameObject.SetActive(true);
            WponRewardRoot.gameObject.SetActive(false);
        }
        else
        {
            _qualifyingRewardType = QualifyingRewardType.Wpon;
            for (int i = 0; i < _ItemDataList.Count; i++)
            {
                _goodsWponItems.Init(_ItemDataList[i]);
            }

            ItemRewardRoot.gameObject.SetActive(false);
            WponRewardRoot.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills a fresh TipsUibase for the id through EquipTool; callers then overwrite num with the
    /// configured count.
    /// </summary>
    public TipsUibase GetData(int id)
    {
        TipsUibase data = new TipsUibase();
        EquipTool.GetTipsUIBaseByID(id, ref data);
        return data;
    }
}
