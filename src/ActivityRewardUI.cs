/*
 * Reward slot shown by Activity07Panel. UpdateUI fills the icon, count, quality-coloured title and
 * background from an item id. It keeps the Mission so that a click can look up the task's reward
 * item and pass it to the window panel's item-info call.
 */
using UnityEngine;

public class ActivityRewardUI : HudItem
{
    public UISprite RewardSprite;
    public UILabel RewardLabel;
    public Mission _taskData;
    public Activity07Panel _winPanel;
    public UILabel titleLab;
    public GameObject debrisSp;
    public UISprite backImage;
    public void UpdateUI(Mission taskData, BuyType buyType, int itemId, int count)
    {
        _taskData = taskData; //记录这个任务信息，用于点击显示该物品的tips
        Uibase ui = new Uibase();
        // The Uibase is filled by id. The display steps below run only when it is non-null.
        EquipTool.GetUIBaseByID(itemId, ref ui);
        if (ui != null)
        {
            RewardSprite.spriteName = ui.spriteid;//图片
            RewardSprite.atlas = UITools.UpdateAtlas(RewardSprite.spriteName);
            RewardSprite.MakePixelPerfect();
            RewardLabel.text = count.ToString();//拥有数量
            titleLab.text = UIHandle.GetWeaponQualityColor(ui.quality, ui.name);
            //标题
            RewardLabel.color = Color.white;

            // Fixed thumbnail size and offset for every reward icon.
            RewardSprite.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);//缩略图
            RewardSprite.transform.localPosition = new Vector3(0, -8, 0);
            if (backImage != null) backImage.spriteName = UIHandle.GetRewardItemBgQuality(ui.quality);
            if (buyType != BuyType.Gold || buyType != BuyType.Diamond)
            {
                RewardLabel.text = UITools.ParseDataToTimes(count, ui.type);
            }
        }

        // The fragment marker is always hidden in this slot.
        debrisSp.SetActive(false);
    }

    public void ShowItemCallback()
    {
        if (_taskData != null)
        {
            Mission taskdata = _taskData;
            int itemid = 0;
            // Item2Reward wins over Item1Reward when both are usable, and -1 or 0 counts as
            // unusable. For example, 1000123 and -1 gives 1000123, and 5 and 1000200 gives
            // 1000200. If neither is usable, the id stays 0.
            if (taskdata.TaskRewardStruct.Item1Reward != -1)
            {
                if (taskdata.TaskRewardStruct.Item1Reward != 0)
                {
                    itemid = taskdata.TaskRewardStruct.Item1Reward;
                }
            }
            if (taskdata.TaskRewardStruct.Item2Reward != -1)
            {
                if (taskdata.TaskRewardStruct.Item2Reward != 0)
                {
                    itemid = taskdata.TaskRewardStruct.Item2Reward;
                }
            }
            WeaponType weaponType = GameStaticData.GetWeaponType(itemid);
            _winPanel.showItemInfoPanel(weaponType, itemid);
        }
    }
}
