/*
 * Drives a collapsible description panel. InitData fills the text, resets the panel to its
 * collapsed state and lays out the item-type sections under the text. Each click toggles the
 * target between DownPoint and UpPoint and flips the arrow visuals, and OnUpdate eases MoveObj
 * toward the chosen point. InitcsEquipData has to run before InitData for the warehouse UAV case
 * to see its data.
 */
using UnityEngine;
using System;
using CSUI;
[System.Serializable]
public class UIBriefPart_Anim
{
    public Transform DownPoint;
    public Transform UpPoint;
    public Transform MoveObj;
    public GameObject Button;
    public Transform Bg;
    public Transform Lbl;
    public Transform Arrow;
    public UISprite ContentBg;
    public UILabel Content;
    public Transform SuperDesc;
    public Transform UavRoot;
    public Transform WeaponRoot;


    /// <summary>
    /// _goUp picks the target point, and _moving gates OnUpdate and clears on arrival.
    /// </summary>
    private bool _goUp = false;
    private bool _moving = false;
    public UIBuffPart BuffPart = new UIBuffPart();
    public UIUavSkillPart skillPart = new UIUavSkillPart();


    private CSEquipData _csequipdata;
    public void InitcsEquipData(CSEquipData data)
    {
        _csequipdata = data;
    }
    public virtual void InitData(Uibase ui)
    {
        UIEventListener.Get(Button).onClick = OnClick;
        Content.text = ui.description;

        _goUp = false;
        ContentBg.gameObject.SetActive(false);
        GoEnd();
        MoveObj.localPosition = DownPoint.localPosition;


        if (SuperDesc != null)//化妆台
        {
            // Places the section 40 units below the bottom of the printed text; a label at y -20
            // with 60 units of printed height gives y -120.
            SuperDesc.localPosition = new Vector3(SuperDesc.localPosition.x, Content.transform.localPosition.y - Content.printedSize.y - 40, SuperDesc.localPosition.z);
        }


        if (WeaponRoot != null)//背包
        {
            WeaponRoot.localPosition = new Vector3(WeaponRoot.localPosition.x, Content.transform.localPosition.y - Content.printedSize.y - 40, WeaponRoot.localPosition.z);
            // WeaponRoot and its buff list show only for EQUIP items.
            WeaponRoot.gameObject.SetActive(ui.type == CUSTOMTYPE.EQUIP ? true : false);

            if (ui.type == CUSTOMTYPE.EQUIP)
            {
                BuffPart.InitData(ui.id);
            }

        }
        if (UavRoot != null)//背包
        {
            UavRoot.localPosition = new Vector3(UavRoot.localPosition.x, Content.transform.localPosition.y - Content.printedSize.y - 40, UavRoot.localPosition.z);
            UavRoot.gameObject.SetActive(ui.type == CUSTOMTYPE.UAV ? true : false);

            if (ui.type == CUSTOMTYPE.UAV)
            {
                // The stored CSEquipData is passed on only when the contrast panel is in warehouse
                // mode, and before the skill list is built.
                if (WarehouseUtility.conType == ContrastPanelType.WAREHOUNSETYPE)
                {
                    skillPart.InitCsequip(_csequipdata);
                }

                skillPart.InitData(ui.id);
            }

        }

    }

    public void OnUpdate()
    {
        if (_moving)
        {
            if (_goUp)
            {
                // Halves the gap to the target on each call and snaps once the gap is under 0.3.
                MoveObj.localPosition = new Vector3(MoveObj.localPosition.x, Mathf.Lerp(MoveObj.localPosition.y, UpPoint.localPosition.y, 0.5f), 0);
                if (Mathf.Abs(MoveObj.localPosition.y - UpPoint.localPosition.y) < 0.3f)
                {
                    MoveObj.localPosition = UpPoint.localPosition;
                    _moving = false;
                }
            }
            else
            {
                MoveObj.localPosition = new Vector3(MoveObj.localPosition.x, Mathf.Lerp(MoveObj.localPosition.y, DownPoint.localPosition.y, 0.5f), 0);
                float d = Mathf.Abs(MoveObj.localPosition.y - DownPoint.localPosition.y);

                // Lerp(1, 0, 0.9) is a constant 0.1, so the background turns mostly transparent as
                // soon as the collapse starts and is hidden on arrival.
                ContentBg.alpha = Mathf.Lerp(1f, 0f, 0.9f);

                if (d < 0.3f)
                {
                    MoveObj.localPosition = DownPoint.localPosition;
                    ContentBg.gameObject.SetActive(false);
                    _moving = false;
                }

            }
        }
    }
    private void OnClick(GameObject go)
    {
        _moving = true;
        _goUp = !_goUp;
        if (_goUp)
        {

            // Expanding turns Bg and Arrow by 180 degrees and lifts Arrow and Lbl; ContentBg is
            // shown at full alpha while the move runs.
            Bg.localPosition = new Vector3(0, 4, 0);
            Bg.localEulerAngles = new Vector3(0, 0, 180);
            Arrow.localPosition = new Vector3(-30, 6, 0);
            Arrow.localEulerAngles = new Vector3(0, 0, -180);
            Lbl.localPosition = new Vector3(17, 5, 0);
            ContentBg.gameObject.SetActive(true);
            ContentBg.alpha = 1f;
        }
        else
        {
            GoEnd();
        }
    }
    /// <summary>
    /// Sets the collapsed visuals: no rotation, with Arrow and Lbl back at their lower positions.
    /// InitData also calls this, so every init starts collapsed.
    /// </summary>
    private void GoEnd()
    {
        Bg.localPosition = new Vector3(0, 4, 0);
        Bg.localEulerAngles = Vector3.zero;
        Arrow.localPosition = new Vector3(-30, 2, 0);
        Arrow.localEulerAngles = Vector3.zero;
        Lbl.localPosition = new Vector3(17, 0, 0);
    }
}
