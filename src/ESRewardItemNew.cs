/*
 * Renders one reward cell: the base class update runs first, then the count label's position and
 * text are chosen from the entry's type.
 */
using UnityEngine;

public class ESRewardItemNew : UIGoodsDetailsItemBase
{
    public UILabel txtCount;
    public GameObject gobjTimeIcon;

    public void Init(Uibase uiBase,int count)
    {
        base.UpdataUI(uiBase);
        // Equipment, fight items, skins and UAVs show the time icon and a time-limit description,
        // with the label at x = -70 to leave room for the icon; other types hide the icon and use
        // x = -96.
        if (uiBase.type == CUSTOMTYPE.EQUIP || uiBase.type == CUSTOMTYPE.FIGHTITEM || uiBase.type == CUSTOMTYPE.SKIN || uiBase.type == CUSTOMTYPE.UAV)
        {
            gobjTimeIcon.SetActive(true);
            txtCount.transform.localPosition = new Vector3(-70f, -68.8f, 0f);
            txtCount.text = UITools.GetTimelimDesc(count);
        }
        else
        {
            gobjTimeIcon.SetActive(false);
            txtCount.transform.localPosition = new Vector3(-96f, -68.8f, 0f);
            // ITEM entries with an id below 100 show the bare number, such as 500; every other
            // entry shows it as x500.
            if (uiBase.type == CUSTOMTYPE.ITEM && uiBase.id < 100)
            {
                txtCount.text = string.Format("{0}", count.ToString());
            }
            else
            {
                txtCount.text = string.Format("x{0}", count.ToString());
            }
        }
    }
}
