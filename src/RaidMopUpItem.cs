/*
 * Drives one sweep reward card that has two faces. UpdateUI sets the face-down state with the
 * index text, the diamond cost, an optional VIP requirement and the open button. ShowReward flips
 * the card to the revealed face and fills the icon, count and name from the item table, or from
 * the equipment data when the item table has no match. ClearUI turns the card face-down again and
 * hides the effect. The sprite of the BG child marks the face, switching between the _0 and _1
 * card sprites.
 */
using System;
using UnityEngine;

public class RaidMopUpItem : MonoBehaviour
{
    public UILabel descTxt;
    public UILabel diamondNumTxt;
    public UISprite iconReward;
    public UILabel nameTxt;
    public UILabel rewardNumTxt;
    public GameObject BtnOpen;
    public GameObject Reward;
    public GameObject eff;
    public GameObject Select;
    int diamondNum = 0;
    int rewardCount = 0;
    public int vipNeed;
    public GameObject gobjVIPRoot;
    public UILabel txtVIPTip;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 选中显示.
    /// </summary>
    public void SelectShow(bool isShow)
    {
        Select.SetActive(isShow);
    }

    public void UpdateUI(int index, int diamond, int vipNeed)
    {
        // The index is stored in rewardCount and formatted into the WINRAID_MOPUP_1 text.
        this.rewardCount = index;
        this.diamondNum = diamond;
        this.vipNeed = vipNeed;
        GameObject trans = gameObject;
        UISprite background = GTool.GetComponentInChildByPath<UISprite>(trans, "BG");
        background.spriteName = "comm_1_card_pve_0";
        string contentStr = String.Format(LanguageManager.GetText("WINRAID_MOPUP_1"), rewardCount);
        descTxt.text = contentStr;
        diamondNumTxt.text = string.Empty + diamondNum;

        // The VIP requirement shows only when vipNeed is positive.
        if (vipNeed > 0)
        {
            gobjVIPRoot.SetActive(true);
            txtVIPTip.text = "VIP " + vipNeed;
        }
        else
        {
            gobjVIPRoot.SetActive(false);
        }
        BtnOpen.SetActive(true);
        Reward.SetActive(false);
    }

    public void ShowReward(int rewardid, int rewardcount)
    {
        GameObject trans = gameObject;
        UISprite background = GTool.GetComponentInChildByPath<UISprite>(trans, "BG");
        background.spriteName = "comm_1_card_pve_1";
        BtnOpen.SetActive(false);
        Reward.SetActive(true);
        // Equipment data is looked up only when the item table has no match for the id.
        Item item = XmlsManager.Inst.item.getDataById(rewardid);
        Equipui equip = null;
        if (item == null)
            equip = EquipTool.GetEquipuiDataByEquip(rewardid);
        // Items need a positive count, while equipment only needs a count other than zero.
        if ((item != null && rewardcount > 0) || ((equip != null) && rewardcount != 0))
        {
            UISprite icon = GTool.GetComponentInChildByPath<UISprite>(Reward, "Icon");
            UISprite shadow = GTool.GetComponentInChildByPath<UISprite>(Reward, "Icon/Shadow");
            // The rotation is reset on every call, because an earlier equipment reward may have
            // rotated the icon.
            icon.transform.localEulerAngles = new Vector3(0, 0, 0);
            if (item != null)
            {
                // The main icon drops the "_ns" part of picid, while the shadow keeps the full
                // picid.
                string Icon_spriteName = item.picid.Replace("_ns", string.Empty);
                UITools.SetHotSprite(icon, Icon_spriteName);
                UITools.SetHotSprite(shadow, item.picid);
            }
            else if (equip != null)
            {
                UITools.SetHotSprite(icon, equip.spriteid);
                UITools.SetHotSprite(shadow, equip.spriteid);
            }
            if (item != null)
            {
                NGUITools.MakePixelPerfect(icon.transform);
                NGUITools.MakePixelPerfect(shadow.transform);
            }
            else if (equip != null)
            {
                // Equipment of subclass 1, 2, 3, 6 or 7 is tilted by -30 degrees; the icon and
                // shadow of every equipment are sized to a width of 174.
                if (equip.subclass == 1 ||
                    equip.subclass == 2 ||
                    equip.subclass == 3 ||
                    equip.subclass == 6 ||
                    equip.subclass == 7)
                {
                    icon.transform.localEulerAngles = new Vector3(0, 0, -30);
                }
                GTool.MakeSpritePerfectByWidth(icon, 174);
                GTool.MakeSpritePerfectByWidth(shadow, 174);
            }
            UILabel num = GTool.GetComponentInChildByPath<UILabel>(Reward, "Num");
            if (item != null)
            {
                num.text = "X" + GTool.FormatCount(rewardcount);
                // Items of the TempRead class replace the "X" count with a time-limit text.
                if (item.classType == (int)ItemClassType.TempRead)
                {
                    num.text = UITools.GetTimelimDesc(rewardcount);
                }
            }
            else if (equip != null)
            {
                // Equipment always shows its count as a time-limit text.
                num.text = UITools.GetTimelimDesc(rewardcount);
            }
            UILabel name = GTool.GetComponentInChildByPath<UILabel>(Reward, "Name");
            if (item != null)
            {
                name.text = item.name;
            }
            else if (equip != null)
            {
                // Equipment names are tinted by their quality.
                name.text = UITools.ChangeLblTextRGB(equip.quality, equip.name);
            }
        }
    }

    public void ClearUI()
    {
        GameObject trans = gameObject;
        UISprite background = GTool.GetComponentInChildByPath<UISprite>(trans, "BG");
        // Returns the card to the face-down sprite that UpdateUI also uses.
        background.spriteName = "comm_1_card_pve_0";
        BtnOpen.SetActive(true);
        Reward.SetActive(false);
        eff.SetActive(false);
    }
}
