/*
 * One exchange-shop entry bound to a Diamondchange record. Config stores the record, fills the row
 * through Refresh and wires the buy button. Pressing the button opens a confirmation dialog, and
 * only the dialog's OK callback sends NetSendBuyEScoin with the record's id. GetData hands the
 * bound record back to callers.
 */
using UnityEngine;

public class ESExchangeItem : MonoBehaviour 
{

    public UILabel diamondlbl;
    public UILabel namelbl;
    public GameObject btnBuy;
    public UISprite icon;
    public UISprite quality;
    public UILabel lb_name;
    public UILabel lb_count;

    Diamondchange mESExchange;

    /// <summary>
    /// Config must run before the button is pressed, since BuyBtnDown and OkGameCallBack read
    /// mESExchange.
    /// </summary>
    public void Config(Diamondchange exchange)
    {
        mESExchange = exchange;
        Refresh();
        UIEventListener.Get(btnBuy).onClick = BuyBtnDown;
    }

    public void BuyBtnDown(GameObject go)
    {
        string str = LanguageManager.GetText("WINESPORT_EXCHANGE_COMFIR");
        // The localized text takes the price as {0} and the name as {1}.
        string showMsg = string.Format(str, mESExchange.number, mESExchange.name);
        TipSystem.Inst.AddTipMsg(TipType.DialogBox, new object[] { showMsg }, OkGameCallBack, null);

    }

    void OkGameCallBack(object param)
    {
        new NetSendBuyEScoin(mESExchange.id);
    }
	
    void Refresh()
    {      
        // Every direct child of ui_bg is reactivated on each refresh.
        Transform uiTrans = transform.FindChild("ui_bg");
        if (uiTrans != null)
        {
            for (int i = 0; i < uiTrans.childCount; i++)
            {
                Transform itemTrans = uiTrans.GetChild(i);
                if (itemTrans != null)
                {
                    itemTrans.gameObject.SetActive(true);
                }
            }
        }

        quality.gameObject.SetActive(true);
        lb_name.gameObject.SetActive(true);
        lb_count.gameObject.SetActive(true);

        diamondlbl.text = mESExchange.number.ToString();
        namelbl.text = mESExchange.name;

        // The displayed equipment comes from itemid2; if no equipment matches, icon, quality and
        // count keep their previous content.
        Equipui equiData = EquipTool.GetEquipuiDataByEquip(mESExchange.itemid2);
        
        if (equiData != null)
        {
            string spriteID = equiData.spriteid;
            if (string.IsNullOrEmpty(spriteID))
            {
                spriteID = equiData.spriteid;
            }

            lb_name.text = UIHandle.GetWeaponQualityColor(equiData.quality, equiData.name);

            if (quality != null)
            {
                quality.spriteName = UIHandle.GetWeaponQualityTitleColor(equiData.quality);
            }

            icon.atlas = UITools.UpdateAtlas(spriteID);
            icon.spriteName = spriteID;
            icon.MakePixelPerfect();
            // Scale is applied after MakePixelPerfect, so a sprite 100 pixels high ends up 60
            // pixels high.
            icon.transform.localScale = Vector3.one * 0.6f;
            int limCount = mESExchange.num2;
            UITools.ParseDataToTimes(lb_count, limCount,equiData.weaponsoft);
        }
    }

    public Diamondchange GetData()
    {
        return mESExchange;
    }
}
