/*
 * Drives one UAV skill slot with three looks: locked with an unlock price, empty with an add
 * marker, or filled with the equipped skill's icon, quality frame and description. The
 * four-argument Init stores the slot's server id, index, skill id and lock flag, then redraws
 * through SettingSkill; the one-argument Init only draws a skill icon. Clicking a locked slot
 * opens an unlock confirmation and clicking an empty slot opens the skill picker. The unload
 * button clears a filled slot, and holding the slot shows its description.
 */
using UnityEngine;

/// <summary>
/// UAV技能框
/// </summary>
public class UIUAVSkill : MonoBehaviour
{

    #region Variable

    [SerializeField]
    private UISprite Background;

    [SerializeField]
    private UISprite Icon;

    [SerializeField]
    private GameObject UnloadBtn;

    [SerializeField]
    private GameObject UnLockTip;

    [SerializeField]
    private GameObject Effect;

    [SerializeField]
    private GameObject SkillDescPanel;

    [SerializeField]
    private UILabel SKillNameLabel;

    [SerializeField]
    private UILabel SkillDescLabel;

    [SerializeField]
    private bool IsActive;

    /// <summary>
    /// Defaults to locked until the four-argument Init sets it.
    /// </summary>
    private bool _isLock = true;

    private int _serverId;

    private int _index;

    private int _skillId;


/// <summary>
/// Unlock price shown on the locked tip. Index 1 reads parameter 130 and index 2 reads parameter
/// 131; any other index keeps the previous value.
/// </summary>
private float Diamonds;

    #endregion Variable

    #region MonoBehaviour

    private void Awake()
    {
        UIEventListener.Get(gameObject).onPress = OnPressClick;
        UIEventListener.Get(UnloadBtn).onClick = OnUnloadClick;
    }
    #endregion MonoBehaviour

    #region Function

    /// <summary>
    /// Display-only setup that stores no server id or slot index. The icon sprite name swaps its
    /// batt_6_ prefix for comm_1_, and the skill lookup must find an entry.
    /// </summary>
    public void Init(int skillId)
    {
        _skillId = skillId;
        UnloadBtn.SetActive(false);
        UnLockTip.SetActive(false);
        Uavskilldata skill = UavTool.GetUavSkillById(_skillId);
        Icon.spriteName = skill.spriteid.Replace("batt_6_", "comm_1_").ToString();
        Icon.MakePixelPerfect();
        Background.spriteName = UavTool.GetSkillBackground(skill.skillType);
    }

    public void Init(int serverId, int index, int skillId, bool islock)
    {
        _serverId = serverId;
        _index = index;
        _skillId = skillId;
        _isLock = islock;
        if (index == 1)
        {
            Diamonds = Combat.VirtualData.Inst.parameter.GetDataByID(130).num[0];
        }
        else if (index == 2)
        {
            Diamonds = Combat.VirtualData.Inst.parameter.GetDataByID(131).num[0];
        }

        SettingSkill();
    }

    private void SettingSkill()
    {
        
// The lock is checked first, so a locked slot shows its price even if _skillId is set. A skill id
// of 0 marks an empty slot.
if (_isLock)
        {
            Icon.atlas = null;
            Effect.SetActive(false);
            UnloadBtn.SetActive(false);
            UnLockTip.SetActive(true);
            UnLockTip.transform.FindChild("label").GetComponent<UILabel>().text = string.Format("{0}", Diamonds);
            Background.spriteName = "comm_1_skill_lock";
        }
        else if (_skillId == 0)
        {
            Icon.atlas = null;
            Effect.SetActive(true);
            UnloadBtn.SetActive(false);
            UnLockTip.SetActive(false);
            Background.spriteName = "comm_1_skill_add";
        }
        else
        {
            Effect.SetActive(false);
            Uibase basic = new Uibase();
            EquipTool.GetUIBaseByID(_skillId, ref basic);
            if (basic != null)
            {
                Icon.spriteName = basic.spriteid.ToString();
                Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);
                Icon.MakePixelPerfect();
                UnloadBtn.SetActive(true);
                UnLockTip.SetActive(false);
                Background.spriteName = UITools.GetSpriteBySkill(basic.quality);
                Background.MakePixelPerfect();
                if (SkillDescLabel != null)
                {
                    string nameColor = string.Empty;
                    string skillDesc = string.Empty;

                    Item itemInfo = XmlsManager.Inst.item.GetItemDataById(basic.id);
                    if (itemInfo != null)
                    {
                        // The item's first trigger parameter is the UAV skill id whose description
                        // is shown. If either lookup fails, the label is set empty.
                        var uavSkill = UavTool.GetUavSkillById(itemInfo.triggerParam[0]);
                        if (uavSkill != null)
                        {
                            nameColor = UIHandle.GetWeaponQualityColor(itemInfo.quality, itemInfo.name);
                            skillDesc = uavSkill.description;
                        }
                    }

                    SkillDescLabel.text = skillDesc;
                }
            }
        }

    }

    /// <summary>
    /// Requests skill id 0 for this slot; only slots with a positive skill id send it.
    /// </summary>
    private void OnUnloadClick(GameObject go)
    {
        if (_skillId > 0)
        {
            new NetSendUavSkillSetting(_serverId, _index, 0);
        }
    }

    /// <summary>
    /// Shows the description panel while pressed and hides it on release. Empty slots and slots
    /// without a panel do nothing.
    /// </summary>
    private void OnPressClick(GameObject go, bool isPress)
    {
        if (SkillDescPanel == null || _skillId <= 0)
        {
            return;
        }

        SkillDescPanel.SetActive(isPress);
    }

    /// <summary>
    /// Filled slots ignore clicks. For a locked slot the price depends on how many slots the
    /// equipment has already opened: count 0 reads parameter 130 and count 1 reads 131, so it can
    /// differ from the index-based Diamonds field. Any other count shows 0.
    /// </summary>
    private void OnClick()
    {
        if (_skillId > 0) { return; }


if (_isLock)
        {
            float Diamonds = 0F;
            var equipData = ServerEquipData.Inst().GetCsEquipDataById(_serverId);
            if (equipData.SkillOpenCount == 0)
            {
                Diamonds = Combat.VirtualData.Inst.parameter.GetDataByID(130).num[0];
            }
            else if (equipData.SkillOpenCount == 1)
            {
                Diamonds = Combat.VirtualData.Inst.parameter.GetDataByID(131).num[0];
            }
            TipExpand.AddTipMsg(TipType.DialogBox, new object[]{ string.Format(LanguageManager.GetText(LanguageKey.INWUAV_TIP_DIAMOND),Diamonds) }, (obj) =>
             {
                 new NetSendUavSkillUnlock(_serverId);
             });
        }
        else
        {
            // The equipment's equipped skill ids are passed as exclusions so the picker hides
            // skills already in use. The chosen id is then sent for this slot.
            int[] ids = ServerEquipData.Inst().GetCsEquipDataById(_serverId).EQUNUMSKILL;
            WinUAV.Inst.SelectSkillCtrl.Show(_skillId, ids, (id) =>
            {
                new NetSendUavSkillSetting(_serverId, _index, id);
            });
        }
    }
    #endregion Function
}
