/*
 * Fills one row of the e-sports today's-income list from an ESTodayIncomePlayerData. It sets the
 * rank, portrait, VIP icon, name and country flag, the honor level and the income type and amount,
 * using UITools, XmlsManager and LanguageManager.
 */
using UnityEngine;
using CS.Net;

public class ItemESTodayIncomeList : MonoBehaviour
{
    public UILabel txtRank;
    public UISprite headicon;
    public UISprite txuCountry;
    public UILabel txtName;
    public UISprite iconLevel;
    public UILabel txtLevel;
    public UILabel txtLevelName;
    public UILabel txtType;
    public UILabel txtVal;
    public UISprite iconVIP;
    public UISprite txuVIPBG;

    public void Init(ESTodayIncomePlayerData data)
    {
        // A rank of 0 is shown as "--" instead of a number.
        if (data.rank == 0)
        {
            txtRank.text = "--";
        }
        else
        {
            txtRank.text = data.rank.ToString();
        }
        UITools.SetHeadPortrait(headicon, data.headicon);
        iconVIP.spriteName = UITools.GetVipIcon(data.vip);
        // The VIP icon sprite is set for every VIP value. The background is touched only when vip
        // is 0 or less, and then it is hidden with alpha 0.
        if (data.vip > 0)
        {
        }
        else
        {
            txuVIPBG.alpha = 0;
        }
        txtName.text = data.playername;
        UITools.SetCountryTxu(txuCountry,data.country);
        // The lookup level is clamped to at least 1. A level of 0 therefore uses the level-1 row
        // for the icon and name, while the label still shows "LV0". If no row is found, all three
        // level widgets keep their previous content.
        Levelup lv = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(data.level > 0 ? data.level : 1);
        if (lv != null)
        {
            UITools.SetHotSprite(iconLevel, lv.icon);
            txtLevel.text = "LV" + data.level;
            txtLevelName.text = lv.name;
        }

        // Only Coin and Diamond set txtType; any other type leaves the label as it was.
        if (data.type == EIncomeListType.Coin)
        {
            txtType.text = LanguageManager.GetText("WINESINCOME_GOLD");
        }
        else if (data.type == EIncomeListType.Diamond)
        {
            txtType.text = LanguageManager.GetText("WINESINCOME_DIAMOND");
        }

        txtVal.text = data.val.ToString();
    }

}
