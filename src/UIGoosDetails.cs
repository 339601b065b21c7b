/*
 * Resolves a Uibase for a shop entry or a warehouse equipment id into the uibase field and passes
 * it to UpdataUI. The shop path also keeps the entry in _shopdata. A null entry or an unknown id
 * leaves the current state unchanged.
 */
using UnityEngine;

public class UIGoosDetails : VRMonoBehaviour 
{
    private ShopData _shopdata;
    private int index = 0;
    private ContrastPanelType paneltype = ContrastPanelType.WAREHOUNSETYPE;
    
    private Uibase uibase = new Uibase();

    public virtual void InitShopData(ShopData data)
    {
        if (data != null)
        {
            _shopdata = data;
            EquipTool.GetUIBaseByID(_shopdata.ItemID,ref uibase);
            UpdataUI(uibase);
        }
    }

    public virtual void InitWareData(int Id)
    {
        // Id is a server equipment id; the Uibase lookup uses the record's vXmlId.
        CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(Id);
        if (data != null)
        {
            EquipTool.GetUIBaseByID(data.vXmlId, ref uibase);
            UpdataUI(uibase);
        }

    }

    private void UpdataUI(Uibase ui)
    {
        
    }

    private void DeformationBtn()
    {
       
    }

    private void PurchasePartShow()
    {
        
    }

    private void SumNumPartShow()
    {
        
    }

    private void GiftPartShow()
    {
        
    }

    private void BoxListPartShow()
    {
        
    }

    public void Invoke_Deformation()
    {
        
    }

    
}
