/*
 * Draws one weapon slot: InitShow sets its name, timer, quality color and icon from an equipment
 * record, or empties it, and sets the highlight from the current selection. Clicks report the slot
 * number and record through onCallback.
 */
using UnityEngine;
using CSUI.Core;

public class WeaponsInfoData : MonoBehaviour {
    public UISprite backgroud;
    public UISprite frame;
    public UISprite hight;
    public UILabel titleLab;
    CSEquipData mEquip=null;
    WeaponsInfo _mWeaposInfo=null;
    WeaponsManager mManager=null;
    private int serverid = 0;
    public UILabel timeLab;
    public UISprite spriteColor;
    public Callback<int , CSEquipData> onCallback;
    public GameObject Allweapons;
    public GameObject someOtherWeapons;

    public void showEmpty()
    {
        hight.gameObject.SetActive(false);
        titleLab.text = string.Empty;
        frame.spriteName = string.Empty;
        timeLab.gameObject.SetActive(false);
    }
    public void InitShow( WeaponsManager manager, int Index, CSEquipData vEquip,int selectId)
    {
        // serverid is reset on each call, so any record with a non-zero ServerId is redrawn.
        serverid = 0;
        if (vEquip != null)
        {
            if (serverid != vEquip.ServerId)
            {
                Uibase vbase = new Uibase();
                EquipTool.GetUIBaseByID(vEquip.vXmlId, ref vbase);
                serverid = vEquip.ServerId;
                mEquip = vEquip;
                timeLab.gameObject.SetActive(true);
                titleLab.text = vbase.name;
                UITools.ParseDataToTimes(timeLab, vEquip, false);
                UIHandle.SetWeaponQualityTitleColor(vbase, spriteColor);
                frame.GetComponent<UISprite>().atlas = UITools.UpdateAtlas(vbase.spriteid);
                frame.spriteName = vbase.spriteid;
                frame.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                frame.MakePixelPerfect();
            }
        }
        else
        {
            mEquip = null;
            titleLab.text = string.Empty;
            frame.spriteName = string.Empty;
            timeLab.gameObject.SetActive(false);
        }
        // A positive selectId is matched against the shown ServerId; zero or less selects by slot,
        // so selectId -2 highlights slot 2 and 0 highlights slot 0.
        hight.gameObject.SetActive(selectId > 0 ? selectId == serverid : selectId == Index * -1);
    }
    public void changeClickItemState()
    {
        // Clicks are ignored while a guide runs.
        if (GuideManager.Inst.IsGuideRuning()){
            return;
        }           
        if (onCallback != null)
        {
            onCallback.Invoke(int.Parse(transform.name), mEquip);
        }
        // Slots named "0" and "3" show both extra panels; every other slot hides them.
        if (transform.name.Equals("0") || transform.name.Equals("3"))
        {
            Allweapons.SetActive(true);
            someOtherWeapons.SetActive(true);
        }
        else
        {
            Allweapons.SetActive(false);
            someOtherWeapons.SetActive(false);
        }
    }
}
