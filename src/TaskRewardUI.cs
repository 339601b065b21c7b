/*
 * Fills one reward cell from a Box entry or from an explicit type, id and count. Currencies, score
 * points and items with trigger 20 or 21 show as an icon only. Anything else hides the icon and
 * shows its name coloured by quality, with the count added to the text.
 */
using UnityEngine;

public class TaskRewardUI : MonoBehaviour {


    public UISprite RewardSprite;
    public UILabel RewardLabel;
    public UILabel RewardCount;
    public UISprite RewardColorSprite;

    public void UpdateUI(Box data) {
        // The Box's index is read as the BuyType.
        UpdateUI((BuyType)data.index,data.itemid,data.maxcount);
    }

    public void UpdateUI(BuyType buyType, int itemId, int count) {
        if (RewardColorSprite!=null) {
            // Default green tint; the named non-debris case below replaces it with the quality
            // colour.
            RewardColorSprite.color = new Color(0.01f, 1f, 0.01f, 1f);
        }

        if (RewardCount!=null) {
            RewardCount.text = count.ToString();
        }
        Uibase ub = new Uibase();

        EquipTool.GetUIBaseByID(itemId, ref ub);

        string sprname = ub.spriteid;

        if (buyType == BuyType.ScorePoint) {
            sprname = "icon_5_score_pws";
        }

        bool b = false;
        if (ub.type==CUSTOMTYPE.ITEM) {
            Item item = XmlsManager.Inst.item.getDataById(ub.id);
            if (item!=null) {
                // These items use their own picture and count as icon-only, like currencies.
                if (item.triggerid==20||item.triggerid==21) {
                    sprname = item.picid;
                    b = true;
                }
            }
        }

        // With no sprite name, the sprite is left untouched.
        if (sprname != null) {
            RewardSprite.spriteName = sprname;
            UIAtlas atlas = UITools.UpdateAtlas(sprname);
            if (atlas != null) {
                RewardSprite.atlas = atlas;
            }
            RewardSprite.gameObject.SetActive(true);
            RewardSprite.MakePixelPerfect();
        }

        if (b || buyType == BuyType.Gold || buyType == BuyType.Diamond || buyType == BuyType.Honor || buyType == BuyType.Exp || buyType == BuyType.ScorePoint) {
            RewardLabel.gameObject.SetActive(false);
        }
        else {
            RewardLabel.gameObject.SetActive(true);
            RewardSprite.gameObject.SetActive(false);
            if (ub.type == CUSTOMTYPE.DEBRIS) {
                // Debris reads as the coloured name followed by "x" and the count, for example
                // "x5", and keeps the count label.
                RewardLabel.text = UITools.ChangeLblTextRGB(ub.quality, ub.name.ToString()) + "x" + count.ToString();
            }
            else {
                RewardLabel.text = UITools.ChangeLblTextRGB(ub.quality, ub.name.ToString()) + UITools.ParseDataToTimes(count, ub.type);
                if (RewardCount!=null) {
                    RewardCount.text =string.Empty;
                }

                if (RewardColorSprite!=null) {
                    RewardColorSprite.color = UITools.ChangeLblRGB(ub.quality);
                }
            }
        }
    }
}
