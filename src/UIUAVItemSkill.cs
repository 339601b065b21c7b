/*
 * Shows one material item with its icon, name, count, type tag and description. Two item types
 * also get an action button: drone blueprints (UAVPICTURE) open the make panel, and skill
 * materials (UAVSKILLMATERIAL) open the synthesis panel. Config resets the item and then fills it
 * from the item data. For skill materials, the description comes from the skill named in the
 * item's first trigger parameter, or the item description if no such skill exists. A plain click
 * reports the item id through OnItemClickEvent.
 */
using UnityEngine;

/// <summary>
/// 无人机合成材料按键个展示
/// </summary>
public class UIUAVItemSkill : MonoBehaviour
{
    [SerializeField]
    UISprite BackGround;
    [SerializeField]
    UISprite Quality;
    [SerializeField]
    UISprite Icon;
    [SerializeField]
    UISprite TypeIcon;
    [SerializeField]
    UILabel Name;
    [SerializeField]
    UILabel Count;
    [SerializeField]
    UILabel Desc;
    [SerializeField]
    GameObject Button;
    [SerializeField]
    UILabel ButtonLabel;

    Uibase uibase;

    CsItemData _data;

    public delegate void OnItemClickHandler(int id);
    public OnItemClickHandler OnItemClickEvent;

    /// <summary>
    /// Set only through SetCount and read through ItemCount.
    /// </summary>
    private int _count;

    public CsItemData data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
        }
    }
    public int ItemCount
    {
        get
        {
            return _count;
        }
    }

    void Awake()
    {
        ResetUI();
        // The action button routes to OnConfirmClick, separately from the plain click in OnClick.
        UIEventListener.Get(Button).onClick = OnConfirmClick;
    }

    /// <summary>
    /// 配置UIUAVItemSkill的外表
    /// </summary>
    public void Config(CsItemData data,bool showBtn = true)
    {
        ResetUI();

        _data = data;
        uibase = new Uibase();
        if (_data != null)
        {
            EquipTool.GetUIBaseByID(_data.ItemId, ref uibase);
            // The item row is found by the base-table id, and its description is the default text.
            Item uiData = XmlsManager.Inst.item.GetItemDataById(uibase.id);
            BackGround.spriteName = UIHandle.GetWeaponQualityBackgroundColor(uibase.quality);
            Name.text = UIHandle.GetWeaponQualityColor(uibase.quality, uibase.name);
            string desc = uiData.description;
            if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                // The first trigger parameter names the skill whose description replaces the
                // item's.
                Uavskilldata skillData = UavTool.GetUavSkillById(uiData.triggerParam[0]);
                if (skillData != null)
                {
                    desc = skillData.description;
                }
            }

            Desc.text = desc;
            TypeIcon.spriteName = EquipTool.GetSubclassTagSpriteid(uibase.subclass);
            TypeIcon.MakePixelPerfect();
            SetCount(_data.Num);

            if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                // Only skill materials get a quality frame; every other type clears the frame
                // sprite.
                Quality.spriteName = UITools.GetSpriteBySkill(uibase.quality);  // 合成材料需要背景框
            }
            else
            {
                Quality.spriteName = string.Empty;                              // 其他不需要背景框
            }

            Icon.spriteName = uibase.spriteid;
            Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);
            Icon.MakePixelPerfect();

            // With showBtn false the button is hidden for every type.
            if (showBtn)
            {
                if (uibase.type == CUSTOMTYPE.UAVPICTURE)
                {
                    ButtonLabel.text = LanguageManager.GetText(LanguageKey.WINUAV_BTN_UAVPICTURE);  // 合成装备
                    Button.SetActive(true);
                }
                else if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
                {
                    ButtonLabel.text = LanguageManager.GetText(LanguageKey.WINUAV_BTN_UAVSKILLMATERIAL); // 拆分
                    Button.SetActive(true);
                }
                else
                {
                    Button.SetActive(false);
                }
            }
            else
            {
                Button.SetActive(false);
            }
        }
    }

    public void SetCount(int count = 0)
    {
        _count = count;
        // A count of 0 or less shows nothing, e.g. 3 shows "x3".
        Count.text = _count > 0 ? "x" + _count : string.Empty;
    }

    void OnClick()
    {
        if (OnItemClickEvent != null)
        {
            // Reports the item id, not the whole record.
            OnItemClickEvent(_data.ItemId);
        }
    }

    void OnConfirmClick(GameObject obj)
    {
        // The branch uses the item data's own type, while Config chose the button by uibase.type.
        if (_data.type == CUSTOMTYPE.UAVPICTURE)        // 合成
        {
            WinUAV.Inst.UavMakeCtrl.InitMakePanel(_data.ItemId);
        }
        else if (_data.type == CUSTOMTYPE.UAVSKILLMATERIAL)         // 拆分
        {
            WinUAV.Inst.UavSynthesisCtrl.InitSynthesisPanel(_data.ItemId);
        }
    }

    void ResetUI()
    {
        _data = null;
    }
}
