/*
 * Shows one entry of an equipment list: Init fills it from a CSEquipData record and sets its
 * highlight, and a click passes the record back through onCallback. While a guide runs, only the
 * entry the guide names can be clicked.
 */
using CSUI.Core;
using UnityEngine;

public class WeaponsListInfoData : UIBaseWindow
{
    public int instanceID;
    public UILabel TitleLab;
	public UILabel EquipGround;
    public UILabel timeLab;
    public UISprite spriteImage;
    public UISprite hight;
    public int ServerId = 0;
    private CSEquipData mEquip;

    public UISprite spriteColor;
    public UISprite spriteIcon;
    public GameObject PicRoot;
    public Callback<CSEquipData> onCallback;

    /// <summary>
    /// Clears every label and sprite and hides the highlight before any data arrives.
    /// </summary>
    void Start()
    {
       
        instanceID = GetInstanceID();
        TitleLab.text = string.Empty;
        EquipGround.text = string.Empty;
        timeLab.text = string.Empty;
        spriteImage.spriteName = string.Empty;
        spriteColor.spriteName = string.Empty;
        spriteIcon.spriteName = string.Empty;
        hight.gameObject.SetActive(false);
    }
    private bool _initGuide = false;
    /// <summary>
    /// Reassigns the click handler on each call. The visuals are rebuilt only when the record's
    /// ServerId differs from the one already shown, while the highlight is refreshed on every call
    /// that has a record.
    /// </summary>
    public void Init(int selectServerID, CSEquipData vData,int index =0)
    {      
        UIEventListener.Get(gameObject).onClick = ButtonClick;
        if (vData != null)
        {
            if (ServerId != vData.ServerId)
            {
                ServerId = vData.ServerId;
                mEquip = vData;
                Uibase vBase = new Uibase();
                EquipTool.GetUIBaseByID(vData.vXmlId, ref vBase);
                TitleLab.text = vBase.name;
                if(null != spriteColor)
                {
                    UIHandle.SetWeaponQualityTitleColor(vBase, spriteColor);
                }
                spriteIcon.MakePixelPerfect();
                spriteImage.GetComponent<UISprite>().atlas = UITools.UpdateAtlas(vBase.spriteid);
                spriteImage.spriteName =vBase.spriteid;
                PicRoot.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                spriteImage.MakePixelPerfect();
                UITools.ParseDataToTimes(timeLab, vData, false);
            }
            hight.gameObject.SetActive(selectServerID == ServerId);
        }

        // Once per entry, for the entry at index 1 while a guide runs, ends the current guide step
        // and attaches the "HorizontalTopGuideInfo" guide icon.
        if (GuideManager.Inst.IsGuideRuning() && !_initGuide && index == 1)
        {
            GuideManager.Inst.RunStepEnd();
            GuideClientManager.Instance.CreateGuideIcon(transform, "HorizontalTopGuideInfo");
            _initGuide = true;
        }
    }
    void ButtonClick(GameObject button)
    {
        Debug.Log("ButtonClick---");
        // During a guide, only the entry whose vXmlId equals the step's des parsed as an integer
        // reacts, ending the step and removing the icon; clicks on other entries are dropped.
        if (GuideManager.Inst.IsGuideRuning())
        {
            if (mEquip.vXmlId == int.Parse(GuideManager.Inst.guideData.des))
            {
                GuideManager.Inst.RunStepEnd();
                GuideClientManager.Instance.RemoveGuideIcon();
            }
            else
            {
                return;
            }                    
        }
        if (onCallback != null)
        {           
            onCallback.Invoke( mEquip);           
        }
    }
}
