/*
 * Draws one UAV's summary card from its server equipment data: name, level, class icon, quality
 * frame, star rating and the icons of its equipped skills. Config stores the data, which Data
 * exposes, and returns before redrawing when the UAV has no UI table entry.
 */
using UnityEngine;

/// <summary>
/// UAV特性物体
/// </summary>
public class UIUAVSpecialItem : MonoBehaviour
{

    #region Variable

    [SerializeField]
    private UISprite Quality;

    [SerializeField]
    private UISprite Icon;

    [SerializeField]
    private UILabel Name;

    [SerializeField]
    private UILabel Level;

    [SerializeField]
    private UISprite Class;

    [SerializeField]
    private Transform StarGroup;

    [SerializeField]
    private Transform SkillGroup;

    private CSEquipData _data;

    #endregion Variable

    #region Getter&Setter

    public CSEquipData Data { get { return _data; } }

    #endregion Getter&Setter

    #region Function

    public void Config(CSEquipData data)
    {
        _data = data;
        Uavui uav = UavTool.GetUavUIByConId(data.vXmlId);
        if (uav == null) { return; }

        Uibase uibase = new Uibase();
        EquipTool.GetUIBaseByID(_data.vXmlId, ref uibase);
        Name.text = uibase.name;
        Level.text = UITools.GetLevelStr(_data.gunLevel);
        Class.spriteName = "comm_1_icon_lj_class_" + uav.advanced;
        Class.MakePixelPerfect();

        Icon.spriteName = uibase.spriteid;
        Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);
        Icon.MakePixelPerfect();
        // Applied after MakePixelPerfect, so the native-size class and UAV icons draw at 70%.
        Class.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        this.Icon.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        Quality.spriteName = UIHandle.GetUavNameBackground(uav.advanced);
        WinUAV.Inst.SetUavQuality(StarGroup, uav.quality);
        int index = 0;
        // Skills are packed into the first children in order, and only positive ids with a UI
        // entry take a child. For EQUNUMSKILL {0, a, b}, a fills child 0 and b fills child 1.
        // SkillGroup needs at least as many children as there are shown skills.
        for (int i = 0; i < _data.EQUNUMSKILL.Length; i++)
        {
            int skillId = _data.EQUNUMSKILL[i];
            Uibase skillBase = new Uibase();
            EquipTool.GetUIBaseByID(skillId, ref skillBase);
            if (skillId > 0 && (skillBase != null))
            {
                GameObject go = SkillGroup.GetChild(index).gameObject;
                go.SetActive(true);
                UISprite icon = go.transform.FindChild("Icon").GetComponent<UISprite>();
                icon.spriteName = skillBase.spriteid.ToString();
                icon.atlas = UITools.UpdateAtlas(icon.spriteName);
                icon.MakePixelPerfect();
                UISprite quality = go.transform.FindChild("Quality").GetComponent<UISprite>();
                quality.spriteName = UITools.GetSpriteBySkill(skillBase.quality);
                quality.MakePixelPerfect();
                index += 1;
            }
        }

        // Every child after the last filled one is hidden, which clears icons left from a previous
        // Config.
        for (int i = index; i < SkillGroup.childCount; i++)
        {
            SkillGroup.GetChild(i).gameObject.SetActive(false);
        }
    }
    #endregion Function
}
