/*
 * Shows one drone slot in a list. Config fills the name, level, backgrounds, class badge, icon,
 * passive skill icons and stars from a server equipment record, and shows a team tag when the
 * drone is deployed. A click passes the record to OnItemClickEvent. Awake wires the long-press
 * skill panel and the optional button into the same click path, then resets the visuals. During
 * the guide step, only items showing the guide icon accept a click, and that click hides the icon.
 */
using UnityEngine;

/// <summary>
/// 无人机按键 装备显示 交换之类
/// </summary>
public class UIUAVItem : MonoBehaviour
{
    [SerializeField]
    UISprite Quality;
    [SerializeField]
    UISprite Icon;
    [SerializeField]
    UILabel Name;
    [SerializeField]
    UILabel Level;

    [SerializeField]
    GameObject[] SkillPassives;     // 天赋技能
    [SerializeField]
    UISprite Skill;
    [SerializeField]
    GameObject SkillPanel;
    [SerializeField]
    UILabel SkillTitle;
    [SerializeField]
    UILabel SkillDesc;

    [SerializeField]
    UISprite GroupTag;  // 上阵标记
    [SerializeField]
    UISprite Class;

    [SerializeField]
    GameObject Star;
    [SerializeField]
    UIToggle ThisToggle;
    [SerializeField]
    UIToggle OtherToggle;
    [SerializeField]
    GameObject Btn;
    [SerializeField]
    GameObject GuideIcon;

    Uibase uibase;      // 基础表
    Uavui uavui;        // ui数据表
    CSEquipData _data;  // 服务器发的数据表
    public delegate void OnItemClickHandler(CSEquipData data);
    /// <summary>
    /// Receives the item's record, which is null when Config was given null.
    /// </summary>
    public OnItemClickHandler OnItemClickEvent;
    public CSEquipData data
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
    public GameObject GetGuideIcon
    {
        get
        {
            return GuideIcon;
        }
    }
    void Awake()
    {
        // onPress gets true on press and false on release, so the panel shows only while the icon
        // is held.
        UIEventListener.Get(Skill.gameObject).onPress = OnSkillLongClick;
        if (Btn != null)
        {
            UIEventListener.Get(Btn).onClick = OnBtnClick;
        }
        ResetUI();

        if (GuideIcon != null)
        {
            GuideIcon.SetActive(false);
        }
    }

    /// <summary>
    /// 配置UIUAVItem的外表
    /// </summary>
    public void Config(CSEquipData data)
    {
      // ResetUI clears _data and hides the skill icon and team tag, so a reused item doesn't keep
      // an old tag.
      ResetUI();

        // 服务器传来的装备列表，用于列出用的装备和 上阵用的装备
      int groupIndex = -1;      // 战队中的索引，从0-7，为-1时未上阵

        _data = data;   // 本下标装备数据
        // A fresh Uibase gives default fields when data is null or has no lookup result.
        uibase = new Uibase();

        if (_data != null)
        {
            EquipTool.GetUIBaseByID(_data.vXmlId, ref uibase); // 通过装备编号获得基础表存入uibase

            // 判断 该无人机 是不是已经在战斗中了
            groupIndex = GameProData.Inst().equipList.CheckIsInWeapons(_data.ServerId); // 判断无人机是否上阵

            // Team index 0–7 maps to sprites 1–8, e.g. index 2 gives "mult_icon_bag_3"; -1 means
            // not deployed and leaves the tag hidden.
            if (groupIndex >= 0 && groupIndex <= 7)
            {
                GroupTag.spriteName = string.Format("mult_icon_bag_{0}", groupIndex + 1);
                GroupTag.gameObject.SetActive(true);
            }

            // 第二种类型
            uavui = UavTool.GetUavUIByConId(_data.vXmlId);
            if (uavui == null)
            {
                // Without a UI row the method returns early, and the name, level, icon and skills
                // keep their earlier values.
                return;
            }

            int advanced = uavui.advanced;
            Name.text = UIHandle.GetUavAdvancedColor(advanced, uibase.name);        // 根据阶级显示颜色
            // 等级
            Level.text = UITools.GetLevelStr(_data.gunLevel);

            // 背景

            if (GameProData.Inst().isShowUAVAdvanced)
            {
                this.Quality.spriteName = UIHandle.GetWeaponQualityBackgroundColor(advanced);
            }
            else
            {
                this.Quality.spriteName = UIHandle.GetUavAdvancedBackground(advanced);
            }

            Class.spriteName = string.Format("comm_1_icon_lj_class_{0}", advanced);
            Class.MakePixelPerfect();
            
            // 飞机头像
            Icon.spriteName = uibase.spriteid;
            Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);
            Icon.MakePixelPerfect();

            // 天赋技能
            int showNum = 0;
            for (int i = 0; i < _data.EQUNUMSKILL.Length; i++)
            {
                int skillId = _data.EQUNUMSKILL[i];
                Uibase skill = new Uibase();    // 基地
                EquipTool.GetUIBaseByID(skillId, ref skill);

                // Non-empty skills are packed from slot 0 in order, e.g. EQUNUMSKILL {0,5,0,7}
                // fills slots 0 and 1 only.
                if (skillId > 0 && skill != null)
                {
                    SkillPassives[showNum].SetActive(true);

                    // Each passive slot must have child objects named "Icon" and "Quality".
                    UISprite icon = SkillPassives[showNum].transform.FindChild("Icon").GetComponent<UISprite>();
                    icon.spriteName = skill.spriteid.ToString();
                    icon.atlas = UITools.UpdateAtlas(icon.spriteName);
                    icon.MakePixelPerfect();

                    UISprite quality = SkillPassives[showNum].transform.FindChild("Quality").GetComponent<UISprite>();
                    quality.spriteName = UITools.GetSpriteBySkill(skill.quality);
                    quality.MakePixelPerfect();

                    showNum++;
                }
            }

            // 没有的隐藏
            for (int i = showNum; i < SkillPassives.Length; i++)
            {
                // Slots after the last filled one are hidden.
                SkillPassives[i].SetActive(false);
            }

            // 几星
            WinUAV.Inst.SetUavQuality(Star.transform, uibase.quality);
        }
    }

    void OnClick()
    {
        // 推荐无人机
        if (WinUAV.Inst.isGuidePartStep)
        {
            // While the guide step runs, an item without the guide icon ignores clicks.
            if (!GuideIcon.GetActive())
            {
                return;
            }
            GuideIcon.SetActive(false);
            
        }

        if (OnItemClickEvent != null)
        {
            // The button path also ends here, because OnBtnClick calls OnClick.
            OnItemClickEvent(_data);
        }
    }

    void ResetUI()
    {
        // Only _data and two widgets are reset; Config sets every other widget it uses.
        _data = null;
        Skill.gameObject.SetActive(false);
        GroupTag.gameObject.SetActive(false);
    }


    // 长按
    void OnSkillLongClick(GameObject go, bool press)
    {
        // Pressing shows the skill panel and releasing hides it.
        SkillPanel.SetActive(press);
    }

    void OnBtnClick(GameObject go)
    {
        OnClick();
    }

    void EffectChange(bool isShow)
    {
    }
}
