/*
 * Shows a prop item: it stores the data, lets the base draw it as CsItemData, shows the debris
 * mark only for DEBRIS items, and sets the details button text and a count label.
 */
using UnityEngine;
using static Common;

public class UIWarehousePropItem : UIWarehouseDetailsItem 
{
	private CSDataBase _basedata;

    public UISprite debris;

	public override void ShowItem (CSDataBase basedata)
	{
		if (basedata != null) 
		{
			_basedata = basedata;
            CsItemData itemdata = basedata as CsItemData;
            base.ShowItem(itemdata);
            //显示碎片
            if (debris != null)
            {
                debris.gameObject.SetActive(itemdata.type == CUSTOMTYPE.DEBRIS ? true : false);
            }
            if (BtnLabel != null)
            {
                BtnLabel.text = LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_DETAILS);
            }
			
            if(numLbl!=null)
            {
                // The count follows the label text directly, with no separator.
                numLbl.text = string.Format("{0}{1}",LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_COUNT), itemdata.Num);
            }
		}
	}

}
