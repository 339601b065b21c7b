/*
 * Shows an equipment record in a warehouse details item: after the base display, the button reads
 * the equip text and the slot marker is hidden.
 */
using UnityEngine;

public class UIWarehouseUAVItem : UIWarehouseDetailsItem
{
    CSDataBase _basedata;
    public override void ShowUAV(CSDataBase basedata)
    {
        if (basedata != null)
        {
            _basedata = basedata;
            CSEquipData data = basedata as CSEquipData;
            base.ShowUAV(basedata);

            if (BtnLabel != null)
            {
                BtnLabel.text = LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_EQUIP);
            }


            if (equipIndex != null)
            {
                equipIndex.gameObject.SetActive(false);
            }

            // A weapon-list index from 0 to 5 marks the record as equipped, which switches the
            // button to the down text and shows the marker.
            int index = -1;
            index = GameProData.Inst().equipList.CheckIsInWeapons(data.ServerId);

            if (index >= 0 && index <= 5)
            {
                BtnLabel.text = LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_DOWN);
                equipIndex.gameObject.SetActive(true);
            }
        }
    }
}
