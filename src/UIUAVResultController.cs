/*
 * Shows the result of a strengthen or advance: before and after power, attribute changes, the
 * active skill description and an effect with sound. Show fills everything from the old and new
 * UAV data. Hide resets the view, runs the caller's callback and removes the escape handler that
 * Show registered. attrList tracks the rows it created, so the next Show can destroy them.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUAVResultController : MonoBehaviour
{
    [SerializeField] private GameObject StrengthenEffect;
    [SerializeField] private GameObject StrengthenObj;
    [SerializeField] private UILabel StrengthenLastLevel;
    [SerializeField] private UILabel StrengthenNextLevel;

    [SerializeField] private GameObject AdvancedEffect;
    [SerializeField] private GameObject AdvancedObj;
    [SerializeField] private GameObject AdvancedLastUav;
    [SerializeField] private GameObject AdvancedNextUav;

    [SerializeField] private GameObject PveAttrGroup;
    [SerializeField] private GameObject PvpAttrGroup;
    [SerializeField] private GameObject FightObj;
    [SerializeField] private GameObject SkillObj;
    [SerializeField] private GameObject SkillUp;
    [SerializeField] private UIToggle DefaultToggle;

    private CSEquipData _lastData;
    private CSEquipData _nextData;

    private System.Action _callback;

    private List<GameObject> attrList = new List<GameObject>();

    /// <summary>
    /// Starts with both result groups and effects hidden.
    /// </summary>
    void Awake()
    {
        SetDefault();
    }

    /// <summary>
    /// The callback is stored before the null check. If either data is null, nothing is shown, and
    /// the callback runs only after a later Hide.
    /// </summary>
    public void Show(UavUIType type, CSEquipData lastData, CSEquipData nextData, System.Action callback = null)
    {
        _lastData = lastData;
        _nextData = nextData;
        _callback = callback;

        if (_lastData == null || _nextData == null)
        {
            return;
        }
        Uavui lastUi = UavTool.GetUavUIByConId(_lastData.vXmlId);
        Uavui nextUi = UavTool.GetUavUIByConId(_nextData.vXmlId);

        gameObject.SetActive(true);

        if (FightObj != null)
        {
            FightObj.transform.Find("FightLabel").GetComponent<UILabel>().text
                = LanguageManager.GetText(LanguageKey.WINUAV_TIP_FIGHT);
            FightObj.transform.Find("LastUavFighting").GetComponent<UILabel>().text =
                UavTool.GetUavFight(lastData.ServerId, lastData.vXmlId, lastData.gunLevel).ToString();

            FightObj.transform.Find("NextUavFighting").GetComponent<UILabel>().text =
                UavTool.GetUavFight(nextData.ServerId, nextData.vXmlId, nextData.gunLevel).ToString();
        }

        ////生成UAV属性变化描述
        if (attrList.Count > 0)
        {
            for (int i = 0; i < attrList.Count; i++)
            {
                DestroyImmediate(attrList[i]);
            }
            attrList.Clear();
        }

        attrList = WinUAV.Inst.SetArrtObj(PveAttrGroup, PvpAttrGroup, _lastData, _nextData);

        SkillUp.SetActive(type == UavUIType.Advanced);
        // SkillObj is a hidden template. It is activated only long enough to clone it, and the
        // clone shows the next UAV's skill2 description.
        if (SkillObj != null)
        {
            SkillObj.SetActive(true);
            var item = Instantiate(SkillObj) as GameObject;
            item.transform.SetParent(PveAttrGroup.transform,false);
            item.transform.Find("Name").GetComponent<UILabel>().text = LanguageManager.GetText(LanguageKey.WINUAV_TIP_ACTIVESKILL);
            Uavskilldata skillData = UavTool.GetUavSkillById(nextUi.skill2);

            item.transform.Find("curValue").GetComponent<UILabel>().text = skillData.description;
            SkillObj.SetActive(false);

            attrList.Add(item);
        }

        // Strengthen shows the level before and after. Any other type shows both UAV cards, and
        // only Advanced plays its effect.
        if (type == UavUIType.Strengthen)
        {
            UITools.PlaySound(StrengthenEffect);
            StrengthenEffect.SetActive(true);

            StrengthenObj.SetActive(true);

            SetLevel(StrengthenLastLevel, _lastData.gunLevel);
            SetLevel(StrengthenNextLevel, _nextData.gunLevel);
        }
        else
        {
            if (type == UavUIType.Advanced)
            {
                UITools.PlaySound(AdvancedEffect);
                AdvancedEffect.SetActive(true);
            }

            AdvancedObj.SetActive(true);

            WinUAV.Inst.SetUAV(AdvancedLastUav, lastUi, lastData.gunLevel);
            WinUAV.Inst.SetUAV(AdvancedNextUav, nextUi, nextData.gunLevel);
        }

        // The escape key calls Hide by name, so the callback runs on that path too.
        PhoneEscapeHandle.OpenSub(this, "Hide");
    }

    private void SetDefault()
    {
        StrengthenEffect.SetActive(false);
        StrengthenObj.SetActive(false);
        AdvancedEffect.SetActive(false);
        AdvancedObj.SetActive(false);
        DefaultToggle.value = true;
    }

    public void Hide()
    {
        SetDefault();
        gameObject.SetActive(false);
        if (_callback != null)
        {
            _callback();
        }
        PhoneEscapeHandle.RemoveSub(this);
    }

    private void SetLevel(UILabel label, int level)
    {
        label.text = UITools.GetLevelStr(level);
    }
}
