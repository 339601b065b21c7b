/*
 * Fills one row from a BestFallClass record: head portrait, name, a rank icon looked up by level,
 * level text, diamond text, a formatted time, and a reward item built from the record's item id
 * and count.
 */
using UnityEngine;
using System;

public class BestFallItem : MonoBehaviour
{

    [SerializeField]
    private UISprite HeadPic;

    [SerializeField]
    private UILabel NameLabel;

    [SerializeField]
    private UISprite RankIcon;

    [SerializeField]
    private UILabel LevelLabel;

    [SerializeField]
    private UILabel DiamondLabel;

    [SerializeField]
    private UILabel TimeLabel;

    [SerializeField]
    private RewardItem Item;


    public void Config(BestFallClass data)
    {
        UITools.SetHeadPortrait(HeadPic, data.HeadId);
        NameLabel.text = data.Name;
        // A level of zero or below falls back to 1 for the rank-icon lookup only; the level label
        // below still uses the raw value.
        int lv = data.Level > 0 ? data.Level : 1;
        Levelup levelData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(lv);
        if (levelData != null)
        {
            RankIcon.spriteName = levelData.icon;
            RankIcon.atlas = UITools.UpdateAtlas(levelData.icon);
        }
        LevelLabel.text = UITools.GetLevelStr(data.Level);
        string text = string.Format(LanguageManager.GetText("WIN_TEAM_RAID_TIPS_8"), data.Diamond);
        // For the viVn language the formatted text is replaced by the bare number, e.g. 50 shows
        // as "50".
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            text = data.Diamond.ToString();
        }
        DiamondLabel.text = text;
        // The Time value goes through Utility.Time_tToDateTime and is shown as hour:minute
        // followed by year/month/day.
        TimeLabel.text = Utility.Time_tToDateTime(data.Time).ToString("HH:mm yyyy/MM/dd");
        Uibase ui = new Uibase();
        EquipTool.GetUIBaseByID(data.ItemId, ref ui);
        Item.Init(ui, data.Count);
    }


}
