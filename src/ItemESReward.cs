/*
 * Lays out one reward tier row. For ranks 1 to 3 it shows place-word and cup sprites; for other
 * ranks it shows number or range text. The rewards fill successive icon and label slots from
 * rewardIcons and rewardNums, and the filled slots are then centred around centerPos.
 */
using UnityEngine;

public class ItemESReward : MonoBehaviour {

    public UISprite iconRank;
    public UISprite iconCUP;
    public UILabel txtRank;
    public UILabel txtReward;

    public UISprite[] rewardIcons;
    public UILabel[] rewardNums;
    public float centerPos;
    public float interval;

    public void Init(ESMatchRewardInfoNode data)
    {
        if (data.minRank <= 3)
        {
            txtRank.gameObject.SetActive(false);
            if (data.minRank == 1)
            {
                iconRank.spriteName = "comm_1_word_champion_dj";
                iconCUP.spriteName = "comm_1_icon_gold_dj";

            }
            else if (data.minRank == 2)
            {
                iconRank.spriteName = "comm_1_word_secondplace_dj";
                iconCUP.spriteName = "comm_1_icon_silver_dj";
            }
            else if (data.minRank == 3)
            {
                iconRank.spriteName = "comm_1_word_thirdplace_dj";
                iconCUP.spriteName = "comm_1_icon_copper_dj";
            }
        }
        else
        {
            iconRank.gameObject.SetActive(false);
            iconCUP.gameObject.SetActive(false);
            if(data.minRank != data.maxRank)
            {
                txtRank.text = string.Format("{0}-{1}", data.minRank, data.maxRank);
            }
            else
            {
                txtRank.text = data.minRank.ToString();
            }
        }

        // showItemIndex is the slot of the last shown reward, so showItemIndex + 1 slots are used.
        // offsetWidth sums the widths of shown icons and labels plus one interval between
        // neighbouring slots, and it is used to centre the row.
        int showItemIndex = -1;
        float itemTotalWidth = 0;
        float offsetWidth = 0;
        for (int i = 0; i < data.itemIds.Length; i++)
        {
            int id = data.itemIds[i];
            if (id > 0)
            {
                // An id is looked up first as an item and then as equipment. An id found in
                // neither logs an error and takes no slot, and a count of 0 or less also takes no
                // slot.
                Item item = XmlsManager.Inst.item.getDataById(data.itemIds[i]);
                Equipui equipData = null;
                if (item == null)
                {
                    equipData = EquipTool.GetEquipuiDataByEquip(data.itemIds[i]);
                }

                if (item != null || equipData != null)
                {
                    int count = data.itemCounts[i];
                    if (count > 0)
                    {
                        showItemIndex++;

                        if (showItemIndex > 0)
                        {
                            offsetWidth += interval;
                        }

                        bool showLog = false;
                        string resultText = string.Empty;
                        // Items with buytype 0 show their icon scaled to height 35 plus an X
                        // count. Other items show their name and count as text. Equipment shows
                        // its quality-coloured name with a time-limit description built from the
                        // count.
                        if (item != null && item.buytype == 0)
                        {
                            showLog = true;
                        }

                        if (showLog)
                        {
                            rewardIcons[showItemIndex].gameObject.SetActive(true);
                            UITools.SetHotSprite(rewardIcons[showItemIndex], item.picid);
                            GTool.MakeSpritePerfectByHeight(rewardIcons[showItemIndex], 35);
                            resultText = "X" + GTool.FormatCount(count);
                            offsetWidth += rewardIcons[showItemIndex].width;
                        }
                        else if (item != null)
                        {
                            resultText = item.name + "X" + GTool.FormatCount(count);
                        }
                        else if (equipData != null)
                        {
                            resultText = UITools.ChangeLblTextRGB(equipData.quality, equipData.name) + "(" + UITools.GetTimelimDesc(count) + ")";
                        }

                        rewardNums[showItemIndex].gameObject.SetActive(true);
                        rewardNums[showItemIndex].text = resultText;
                        offsetWidth += rewardNums[showItemIndex].width;
                    }
                }
                else
                {
                    Debug.LogError("get reward error,itemId->" + data.itemIds[i]);
                }
            }
        }

        //重定位
        itemTotalWidth = centerPos - offsetWidth / 2;

        // The start x is centerPos minus half the total width. Example: centerPos 0 and a total
        // width of 200 start at -100. Each element is positioned by its centre, so half its width
        // is added before the cursor moves past it.
        float currentPosX = itemTotalWidth;
        for(int i = 0;i < showItemIndex + 1;i++)
        {
            UISprite icon = rewardIcons[i];
            UILabel lbl = rewardNums[i];
            // Only slots with an active icon place the icon and then add a 3-unit gap before the
            // label.
            if (icon.gameObject.activeInHierarchy)
            {
                icon.transform.localPosition = new Vector3(currentPosX + icon.width / 2f, 2, 0);
                currentPosX += rewardIcons[i].width;
                currentPosX += 3;
            }

            if (rewardNums[i].gameObject.activeInHierarchy)
            {
                rewardNums[i].transform.localPosition = new Vector3(currentPosX + rewardNums[i].width / 2f, 0, 0);
                currentPosX += rewardNums[i].width;
            } 
            currentPosX += interval;
        }
    }
}
