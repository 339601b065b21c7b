/*
 * Fills one reward row: shows the rank string, resolves the reward id first as an item and then as
 * equipment, and builds the reward text.
 */
using UnityEngine;

public class BattleESRewardItem : MonoBehaviour
{
    public UILabel txtRank;
    public UILabel txtReward;
    public UILabel TxtNumReward;
    public UISprite rewardIcons;
    public string rank;
    public int rewardid;
    public int rewardnum;

    public void Init(string rank, int rewardid, int rewardnum)
    {
        txtRank.text = string.Empty + rank;
        Item data = XmlsManager.Inst.item.getDataById(rewardid);
        Equipui equipData = null;    
        string desc = string.Empty;
        // Equipment is looked up only when no item matches; if neither matches, desc stays empty
        // and an empty label is shown.
        if (data == null)
        {
            equipData = EquipTool.GetEquipuiDataByEquip(rewardid);
        }

        if (data != null)
        {
            desc = data.name + "X" + GTool.FormatCount(rewardnum);
        }
        else if (equipData != null)
        {
            // For equipment, rewardnum is passed as a time limit, not as a count.
            desc = UITools.ChangeLblTextRGB(equipData.quality, equipData.name) 
                + "(" + UITools.GetTimelimDesc(rewardnum) + ")";
        }
        
        //检查item购买类型
        bool isShowIcon = false;
        // Only an item whose buytype is 0 gets an icon, and the text then goes to TxtNumReward
        // instead of txtReward.
        if (data != null && data.buytype == 0)
        {
            isShowIcon = true;
        }
        if (isShowIcon)
        {
            rewardIcons.gameObject.SetActive(true);
            rewardIcons.atlas = UITools.UpdateAtlas(data.picid);
            rewardIcons.spriteName =data.picid;
            GTool.MakeSpritePerfectByHeight(rewardIcons, 35);//设置固定高度
            TxtNumReward.text = desc;
        }
        else
        {
            rewardIcons.gameObject.SetActive(false);
            txtReward.text = desc;
        }
    }

}
