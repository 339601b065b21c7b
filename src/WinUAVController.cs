/*
 * Runs the UAV window: it creates its sub-panels from prefabs on first use, reacts to server and
 * guide broadcasts, and builds the shared widgets the panels display. Start records the instance
 * behind Inst, waits for the end of the frame, then initialises Manager and broadcasts the Uav
 * notification point. Listeners are added in OnEnable and removed in OnDisable, so the handlers
 * only run while the window is active. The handlers refresh Manager's item list or the Info panel.
 * The helper region fills icons, stars, skill labels and current-versus-next attribute rows. The
 * guide handlers switch highlight frames in effectFrameList, gated by isGuidePartStep.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Other UAV panels reach this window through the static Inst rather than holding a reference to
/// it.
/// </summary>
public class WinUAV : CSUI.Core.UIBaseWindow
{
    /// <summary>
    /// Filled by Manager.Init in Start, then kept current by GunGroup, OnItemRemove and OnPropData.
    /// </summary>
    public UIUAVManager Manager;
    public UIUAVInfo Info;
    [SerializeField]
    private GameObject DetailsPanel;
    private UIUAVDetails _details;
    /// <summary>
    /// The first read instantiates DetailsPanel as a child of this window through
    /// NGUITools.AddChild and caches its component. Later reads return the cache. Unity's
    /// overloaded null check makes a destroyed instance compare equal to null, so the next read
    /// would build a new one. Each panel property below follows the same pattern.
    /// </summary>
    public UIUAVDetails Details
    {
        get
        {
            if (_details == null)
            {
                _details = NGUITools.AddChild(this.gameObject, DetailsPanel).GetComponent<UIUAVDetails>();
            }
            return _details;
        }
    }
    [SerializeField]
    private GameObject OperationPanel;
    private UIUAVOperation _operation;
    public UIUAVOperation Operation
    {
        get
        {
            if (_operation == null)
            {
                _operation = NGUITools.AddChild(this.gameObject, OperationPanel).GetComponent<UIUAVOperation>();
            }
            return _operation;
        }
    }
    [SerializeField]
    private GameObject UavMakePanel;
    private winUavMakePanel _uavMakeCtrl;
    public winUavMakePanel UavMakeCtrl
    {
        get
        {
            if (_uavMakeCtrl == null)
            {
                _uavMakeCtrl = NGUITools.AddChild(this.gameObject, UavMakePanel).GetComponent<winUavMakePanel>();
                // Of all these panels, only the make, make-result and synthesis panels get a
                // minimum panel depth of WinMapMin after creation.
                CSUI.Core.GameUtility.SetTargetMinPanel(_uavMakeCtrl.gameObject, (int)WindowDepthority.WinMapMin);
            }
            return _uavMakeCtrl;
        }
    }
    [SerializeField]
    private GameObject UavMakeResultPanel;
    private UIUAVMakeResultPanel _uavMakeResultCtrl;
    public UIUAVMakeResultPanel UavMakeResultCtrl
    {
        get
        {
            if (_uavMakeResultCtrl == null)
            {
                _uavMakeResultCtrl = NGUITools.AddChild(this.gameObject, UavMakeResultPanel).GetComponent<UIUAVMakeResultPanel>();
                CSUI.Core.GameUtility.SetTargetMinPanel(_uavMakeResultCtrl.gameObject, (int)WindowDepthority.WinMapMin);
            }
            return _uavMakeResultCtrl;
        }
    }

    [SerializeField]
    private GameObject UavSynthesisPanel;
    private winUavSynthesisPanel _uavSynthesisCtrl;
    public winUavSynthesisPanel UavSynthesisCtrl
    {
        get
        {
            if (_uavSynthesisCtrl == null)
            {
                _uavSynthesisCtrl = NGUITools.AddChild(this.gameObject, UavSynthesisPanel).GetComponent<winUavSynthesisPanel>();
                CSUI.Core.GameUtility.SetTargetMinPanel(_uavSynthesisCtrl.gameObject, (int)WindowDepthority.WinMapMin);
            }
            return _uavSynthesisCtrl;
        }
    }

    [SerializeField]
    private GameObject ResultPanel;
    private UIUAVResultController _resultCtrl;
    public UIUAVResultController ResultCtrl
    {
        get
        {
            if (_resultCtrl == null)
            {
                _resultCtrl = NGUITools.AddChild(this.gameObject, ResultPanel).GetComponent<UIUAVResultController>();
            }
            return _resultCtrl;
        }
    }
    [SerializeField]
    private GameObject SelectPanel;
    private UIUAVSelectController _selectPanel;
    public UIUAVSelectController SelectCtrl
    {
        get
        {
            if (_selectPanel == null)
            {
                _selectPanel = NGUITools.AddChild(this.gameObject, SelectPanel).GetComponent<UIUAVSelectController>();
            }
            return _selectPanel;
        }
    }
    [SerializeField]
    private GameObject SelectSkillPanel;
    private UIUAVSelectSkillController _selectSkillCtrl;
    public UIUAVSelectSkillController SelectSkillCtrl
    {
        get
        {
            if (_selectSkillCtrl == null)
            {
                _selectSkillCtrl = NGUITools.AddChild(this.gameObject, SelectSkillPanel).GetComponent<UIUAVSelectSkillController>();
            }
            return _selectSkillCtrl;
        }
    }
    [SerializeField]
    private GameObject AccessPanel;
    private UIUAVAccessController _accessCtrl;
    public UIUAVAccessController AccessCtrl
    {
        get
        {
            if (_accessCtrl == null)
            {
                _accessCtrl = NGUITools.AddChild(this.gameObject, AccessPanel).GetComponent<UIUAVAccessController>();
            }
            return _accessCtrl;
        }
    }

    [SerializeField]
    private GameObject ExplainPanel;
    private UIUAVExplainController _explainCtrl;
    public UIUAVExplainController ExplainCtrl
    {
        get
        {
            if (_explainCtrl == null)
            {
                _explainCtrl = NGUITools.AddChild(this.gameObject, ExplainPanel).GetComponent<UIUAVExplainController>();
            }
            return _explainCtrl;
        }
    }
    [SerializeField]
    private GameObject EquipPanel;
    private UIUAVEquipController _equipCtrl;
    public UIUAVEquipController EquipCtrl
    {
        get
        {
            if (_equipCtrl == null)
            {
                _equipCtrl = NGUITools.AddChild(this.gameObject, EquipPanel).GetComponent<UIUAVEquipController>();
            }
            return _equipCtrl;
        }
    }
    
    public int showAdvanced = -1;//进入UI 默认选择的无人机歼灭的品质
    public GameObject UAVDataPrefabs;
    public GameObject PveAttrItemPrefabs;
    public GameObject PvpAttrItemPrefabs;

   
    /// <summary>
    /// Assigned in Start, so any read of Inst before Start has run takes the construction branch at
    /// 217.
    /// </summary>
    private static WinUAV _inst;

    System.Collections.IEnumerator Start()
    {
        _inst = this;
        // Start is a coroutine, so Manager.Init waits until this frame has finished rendering;
        // anything other components set up earlier in the same frame is in place by then.
        yield return new WaitForEndOfFrame();
        Manager.Init();
        //通知全局系统
        Broadcast.BroadcastMsg.Instance.Broadcast(NotifityPointType.Uav.ToString());
       
    }

    void OnEnable()
    {
        // Message keys are the numeric code as a string. Each AddListener here has a matching
        // ReleaseListener in OnDisable with the same delegate; keep the two lists in step, or a
        // handler stays registered while the window is disabled.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)EGameMsgCode.MSG_UAV_GUNGOUP_SUCCESS).ToString(), this.GunGroup);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)EGameMsgCode.MSG_UAV_SKILLUNLOCK).ToString(), this.OnUavSkillUnlock);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)EGameMsgCode.MSG_UAV_SKILLSETTING).ToString(), this.OnUavSkillSetting);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)EGameMsgCode.MSG_REMOVE_ITEM).ToString(), this.OnItemRemove);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)EGameMsgCode.MSG_PROP_DATA).ToString(), this.OnPropData);
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_UAV_EFFECT_CHANGE.ToString(), ESporesEffectChange);
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_UAV_BTN_EFFECT_CHANGE.ToString(), ESporesBtnEffectChange);
        Broadcast.BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_UAV_EFFECT_END_CHANGE.ToString(), UAVGuideEffectEnd);
    }

    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)EGameMsgCode.MSG_UAV_GUNGOUP_SUCCESS).ToString(), this.GunGroup);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)EGameMsgCode.MSG_UAV_SKILLUNLOCK).ToString(), this.OnUavSkillUnlock);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)EGameMsgCode.MSG_UAV_SKILLSETTING).ToString(), this.OnUavSkillSetting);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)EGameMsgCode.MSG_REMOVE_ITEM).ToString(), this.OnItemRemove);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)EGameMsgCode.MSG_PROP_DATA).ToString(), this.OnPropData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_UAV_EFFECT_CHANGE.ToString(), ESporesEffectChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_UAV_BTN_EFFECT_CHANGE.ToString(), ESporesBtnEffectChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_UAV_EFFECT_END_CHANGE.ToString(), UAVGuideEffectEnd);

    }
    public static WinUAV Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new WinUAV();
            }
            return _inst;
        }
    }
    #region override



    public override void InitWindowOnAwake()
    {
        // The window ID and the localised hud name are assigned before the base Awake logic runs,
        // so the base call sees them.
        windowID = HudType.WinUAV;
        windowData.HudName = LanguageManager.GetText("WINUAV_UINAME_UAV");
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    /// <summary>
    /// 初始化UI核心数据
    /// </summary>
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        // Closing returns to the main menu, opening hides other windows, and the collider uses the
        // texture background.
        preWindowID = HudType.WinMainMenu;
        windowData.showMode = CSUI.Core.UIWindowShowMode.HideOther;
        windowData.colliderMode = CSUI.Core.UIWindowColliderMode.TextureBg;    
    }

    /// <summary>
    /// 切换到此界面
    /// </summary>
    public override void ShowWindow()
    {
        base.ShowWindow();
        // Hides the 3D model view and swaps in the drone background texture every time the window
        // is shown.
        UIModelManager.Instance.SetModelActive(false);

        CSUI.Core.UIManager.GetInstance().SetUITxuBackground("pic_drone_bg");
    }

    /// <summary>
    /// 设置界面名称
    /// </summary>
    public void SetHudName(string hudName)
    {
        windowData.HudName = hudName;
    }
    #endregion

    #region Action
    /// <summary>
    /// Only a zero ErrorId does anything; other results are ignored with no message. It refreshes
    /// the equip named by ServerId, then the previous equip stored on EquipCtrl if that id is
    /// positive. Reading EquipCtrl creates the equip panel if it was never opened.
    /// </summary>
    private void GunGroup(MsgBase msg)
    {
        MsgGunGroupDartaSuccess msgData = msg as MsgGunGroupDartaSuccess;
        if (msgData.ErrorId == 0)
        {
            CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(msgData.ServerId);
            Manager.UpdateItem(data);
            int perId = Inst.EquipCtrl.PerEquipId;
            if (perId > 0)
            {
                CSEquipData equipData = ServerEquipData.Inst().GetCsEquipDataById(perId);
                Manager.UpdateItem(equipData);
            }
            Inst.Info.UpdateEquipBtn();
        }
    }
    /// <summary>
    /// The outcome is chosen by errorId. Zero reloads the info panel for the UAV. Three shows the
    /// diamond-shortage prompt. Any other value is appended to a text key, so errorId 2 shows the
    /// text for "WINUAV_TIP_UAVSKILLUNLOCK_ERROR_2".
    /// </summary>
    private void OnUavSkillUnlock(MsgBase msg)
    {
        MsgUavSkillUnlock msgData = msg as MsgUavSkillUnlock;
        if (msgData.errorId == 0)
        {
            Info.InitUavInfo(msgData.serverId);
        }
        else if (msgData.errorId == 3)
        {
            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
        }
        else
        {
           InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVSKILLUNLOCK_ERROR_" + msgData.errorId));
        }
    }
    /// <summary>
    /// Like OnUavSkillUnlock but without a special case, so every nonzero errorId maps to its own
    /// "WINUAV_TIP_UAVSKILLSETTING_ERROR_" key.
    /// </summary>
    private void OnUavSkillSetting(MsgBase msg)
    {
        MsgUavSkillSetting msgData = msg as MsgUavSkillSetting;
        if (msgData.errorId == 0)
        {
            Info.InitUavInfo(msgData.serverId);
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVSKILLSETTING_ERROR_" + msgData.errorId));
        }
    }
    private void OnItemRemove(MsgBase msg)
    {
        MsgItemRemove msgData = msg as MsgItemRemove;
        Manager.RemoveItem(msgData.serverId);
    }

    /// <summary>
    /// A prop still in the inventory with a positive count is updated in place. Otherwise the entry
    /// is removed by its item id, which covers both a count of zero and a missing item.
    /// </summary>
    private void OnPropData(MsgBase msg)
    {
        NetMsgPropData propData = msg as NetMsgPropData;
        CsItemData csItemData = ServerItemData.Inst().GetPropItemData(propData.ItemId);
        if (csItemData != null && csItemData.Num > 0 )
        {
            Manager.UpdateItem(csItemData);
        }
        else
        {
            Manager.RemoveItem(propData.ItemId);
        }
    }
    #endregion

    #region HelpFun

    /// <summary>
    /// Expects children named Class, Icon and StarGroup, plus an optional Level. The background and
    /// class sprites both come from uav.advanced, and the icon atlas is looked up from the sprite
    /// name.
    /// </summary>
    public void SetUAV(GameObject obj, Uavui uav,int level)
    {
        if (obj == null || uav == null)
        {
            return;
        }
        obj.GetComponent<UISprite>().spriteName = UIHandle.GetUAVAdvancedBackgroundColor(uav.advanced);
        UISprite classImg = obj.transform.FindChild("Class").GetComponent<UISprite>();
        classImg.spriteName = "comm_1_icon_lj_class_" + uav.advanced;
        classImg.MakePixelPerfect();
        UISprite icon = obj.transform.FindChild("Icon").GetComponent<UISprite>();
        icon.spriteName = uav.icon;
        icon.atlas = UITools.UpdateAtlas(icon.spriteName);
        if (obj.transform.FindChild("Level") != null)
        {
            UILabel levelObj = obj.transform.FindChild("Level").GetComponent<UILabel>();
            levelObj.text = UITools.GetLevelStr(level);
			// Level 0 blanks the label instead of showing a formatted zero.
			if (level == 0)
			{
				levelObj.text = string.Empty;
			}
        }
        SetUavQuality(obj.transform.FindChild("StarGroup"), uav.quality);
    }

    /// <summary>
    /// A config id with no Uavui entry gives null, and the overload above then returns without
    /// touching obj.
    /// </summary>
    public void SetUAV(GameObject obj, int id, int level = 1)
    {
        Uavui uav = UavTool.GetUavUIByConId(id);
        SetUAV(obj, uav, level);
    }

    /// <summary>
    /// Shows the first quality children of the star group and hides the rest. With five stars and a
    /// quality of 3, stars 0–2 show and 3–4 hide; a quality of 0 or less hides all.
    /// </summary>
    public void SetUavQuality(Transform obj, int quality)
    {
        if (obj == null)
        {
            return;
        }
        if (obj.childCount > 0)
        {
            for (int i = 0; i < obj.childCount; i++)
            {
                obj.GetChild(i).gameObject.SetActive(i < quality);
            }
        }
    }
    /// <summary>
    /// An unknown skillId leaves obj exactly as it was; it is not hidden. The label uses an NGUI
    /// colour tag so the description shows in orange after the name.
    /// </summary>
    public void SetUAVSkill(GameObject obj, int skillId)
    {
        Uavskilldata data = UavTool.GetUavSkillById(skillId);
        if (data != null)
        {
            obj.SetActive(true);
            UISprite icon = obj.transform.FindChild("Icon").GetComponent<UISprite>();
            icon.spriteName = data.pic.ToString();
            icon.atlas = UITools.UpdateAtlas(icon.spriteName);
            UILabel label = obj.transform.FindChild("Label").GetComponent<UILabel>();
            label.text = string.Format("{0}: [ffae00]{1}", data.name, data.description);
        }
    }

    /// <summary>
    /// Always builds six slots under Group and passes each its index, 0 to 5, to Init. The caller
    /// owns the returned list and the instantiated objects.
    /// </summary>
    public List<UIUAVData> SetUAVData(Transform Group, UavUIType type, Callback<int> clickEvent)
    {
        List<UIUAVData> uavArray = new List<UIUAVData>();
        for (int i = 0; i < 6; i++)
        {
            GameObject obj = GameObject.Instantiate(WinUAV.Inst.UAVDataPrefabs) as GameObject;
            obj.transform.SetParent(Group, false);
            UIUAVData uavData = obj.GetComponent<UIUAVData>();
            uavData.Init(i, type, clickEvent);
            uavArray.Add(uavData);
        }
        return uavArray;
    }

    /// <summary>
    /// Rows go to the PVE group when the attribute type is 1 and to the PVP group otherwise. If
    /// GetAttrs returns null because a config lookup failed, the list comes back empty and neither
    /// grid is enabled. Otherwise both grids are enabled only after every row has been added.
    /// </summary>
    public List<GameObject> SetArrtObj(GameObject pveAttrGroup, GameObject pvpAttrGroup, CSEquipData data, CSEquipData nextData)
    {
        List<GameObject> attrList = new List<GameObject>();
        UavAttr[] attr = GetAttrs(data, nextData);
        if (attr != null)
        {
            for (int i = 0, length = attr.Length; i < length; i++)
            {
                UavAttr curAttr = attr[i];
                GameObject obj = null;
                if (curAttr.type == 1)  //PVE的属性
                {
                    obj = SetUAVAttr(pveAttrGroup, PveAttrItemPrefabs, curAttr);
                }
                else
                {
                    obj = SetUAVAttr(pvpAttrGroup, PveAttrItemPrefabs, curAttr);
                }
                attrList.Add(obj);
            }
            pveAttrGroup.GetComponent<UIGrid>().enabled = true;
            pvpAttrGroup.GetComponent<UIGrid>().enabled = true;
        }
        return attrList;
    }

    /// <summary>
    /// The default icon is the person-attribute sprite; the drone sprite is used only when subType
    /// is AttrUAV. Both value labels are formatted by GetAttrStr with the same name and type.
    /// </summary>
    private GameObject SetUAVAttr(GameObject Parent, GameObject ItemPrefabs, UavAttr data)
    {
        GameObject obj = GameObject.Instantiate(ItemPrefabs) as GameObject;
        obj.transform.SetParent(Parent.transform, false);
        obj.transform.Find("Name").GetComponent<UILabel>().text = data.name;
        string iconName = "comm_1_icon_manattr";
        if (data.subType == (int)EUavAttrSubType.AttrUAV)
        {
            iconName = "comm_1_icon_droneattr";
        }
        obj.transform.Find("Icon").GetComponent<UISprite>().spriteName = iconName;
        obj.transform.Find("curValue").GetComponent<UILabel>().text = GetAttrStr(data.name, data.lastValue, data.type);
        obj.transform.Find("nextValue").GetComponent<UILabel>().text = GetAttrStr(data.name, data.nextValue, data.type);
        return obj;
    }

    /// <summary>
    /// Formats by comparing name with localised strings, so it depends on GetAttrs building names
    /// from the same language keys. For hurt or HP, 1234 becomes 123.4, rounds to 123 and prints
    /// "123.0". Max clip number prints the raw value. Other PVE values are divided by 1000 as a
    /// percent, so 150 prints 15.00% in the current culture's pattern. Other PVP values are divided
    /// by 10000 with a sign, so 500 prints +5.00%, or -5.00% for PVP weight.
    /// </summary>
    public string GetAttrStr(string name, float value, int type)
    {
        string text = value.ToString();
        if (name.Equals(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT)) || name.Equals(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP)))
        {
            text = Mathf.RoundToInt(value / 10).ToString("0.0");
        }
        else if (!name.Equals(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM)))
        {
            if (type == 1)
            {
                text = (value / 1000).ToString("P");
            }
            else
            {
                string vaule_ = "+";
                if (name.Equals(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPWEIGHT)))
                {
                    vaule_ = "-";
                }
                text = vaule_ + (value / 10000).ToString("P");
            }
        }
        return text;
    }

    /// <summary>
    /// Builds one slot per UavAttrEATTR value, indexed by the enum. PVE entries and the PVP drone
    /// entries are level-scaled through UavTool.GetAttrValue, while the PVP person entries copy
    /// flat config values. If either config id has no Uavui entry, it logs that id and returns
    /// null.
    /// </summary>
    private UavAttr[] GetAttrs(CSEquipData lastData, CSEquipData nextData)
    {
        UavAttr[] attr = new UavAttr[(int)UavTool.UavAttrEATTR.ENUM_EAttrEnd];
        Uavui xmlData = UavTool.GetUavUIByConId(lastData.vXmlId);
        if (xmlData == null)
        {
            Debug.LogError("id ： " + lastData.vXmlId);
            return null;
        }
        Uavui nextXmlData = UavTool.GetUavUIByConId(nextData.vXmlId);
        if (nextXmlData == null)
        {
            Debug.LogError("id ： " + nextData.vXmlId);
            return null;
        }
        int lastLevel = lastData.gunLevel;
        int nextLevel = nextData.gunLevel;
        //无人机PVE属性
        attr[(int)UavTool.UavAttrEATTR.ATTR_HURTPLUS] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURTPLUS), (int)EUavAttrSubType.AttrPerson, lastLevel, xmlData.hurtplus, xmlData.hurtplusup, nextLevel, nextXmlData.hurtplus, nextXmlData.hurtplusup);
        attr[(int)UavTool.UavAttrEATTR.ATTR_HPPLUS] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HPPLUS), (int)EUavAttrSubType.AttrPerson, lastLevel, xmlData.hpplus, xmlData.hpplusup, nextLevel, nextXmlData.hpplus, nextXmlData.hpplusup);
        attr[(int)UavTool.UavAttrEATTR.ATTR_HURT] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT), (int)EUavAttrSubType.AttrUAV, lastLevel, xmlData.hurt, xmlData.hurtup, nextLevel, nextXmlData.hurt, nextXmlData.hurtup);
        attr[(int)UavTool.UavAttrEATTR.ATTR_HP] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP), (int)EUavAttrSubType.AttrUAV, lastLevel, xmlData.hp, xmlData.hpup, nextLevel, nextXmlData.hp, nextXmlData.hpup);
        attr[(int)UavTool.UavAttrEATTR.ATTR_MAXCLIPNUM] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM), (int)EUavAttrSubType.AttrUAV, lastLevel, xmlData.maxclipnum, xmlData.maxclipnumup, nextLevel, nextXmlData.maxclipnum, nextXmlData.maxclipnumup);

        //无人机PVP属性
        attr[(int)UavTool.UavAttrEATTR.ATTR_PVPDAMAGE] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPDAMAGE), (int)EUavAttrSubType.AttrPerson, xmlData.pvpdamage, nextXmlData.pvpdamage);
        attr[(int)UavTool.UavAttrEATTR.ATTR_PVPWEIGHT] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPWEIGHT), (int)EUavAttrSubType.AttrPerson, xmlData.pvpweight, nextXmlData.pvpweight);
        attr[(int)UavTool.UavAttrEATTR.ATTR_PVPFSPEED] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPFSPEED), (int)EUavAttrSubType.AttrPerson, xmlData.pvpfspeed, nextXmlData.pvpfspeed);
        attr[(int)UavTool.UavAttrEATTR.ATTR_PVPHP] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPHP), (int)EUavAttrSubType.AttrPerson, xmlData.pvphp, nextXmlData.pvphp);


        attr[(int)UavTool.UavAttrEATTR.ATTR_PVPUAV_HURT] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT), (int)EUavAttrSubType.AttrUAV, lastLevel, xmlData.pvpuavhurt, xmlData.pvpuavhurtup, nextLevel, nextXmlData.pvpuavhurt, nextXmlData.pvpuavhurtup);
        attr[(int)UavTool.UavAttrEATTR.ATTR_PVPUAV_HP] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP), (int)EUavAttrSubType.AttrUAV, lastLevel, xmlData.pvpuavhp, xmlData.pvpuavhpup, nextLevel, nextXmlData.pvpuavhp, nextXmlData.pvpuavhpup);
        attr[(int)UavTool.UavAttrEATTR.ATTR_PVPUAV_MAXCLIPNUM] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM), (int)EUavAttrSubType.AttrUAV, lastLevel, xmlData.maxclipnum, xmlData.maxclipnumup, nextLevel, nextXmlData.maxclipnum, nextXmlData.maxclipnumup);

        return attr;
    }
    /// <summary>
    /// Type 1 marks the attribute as PVE. Both values come from the same base/up level formula,
    /// applied to each level.
    /// </summary>
    private UavAttr GetPveAttr(string name, int subType, int lastLevel, int lastBase, int lastUp, int nextLevel, int nextBase, int nextUp)
    {
        return new UavAttr()
        {
            name = name,
            lastValue = UavTool.GetAttrValue(lastLevel, lastBase, lastUp),
            nextValue = UavTool.GetAttrValue(nextLevel, nextBase, nextUp),
            type = 1,
            subType = subType
        };
    }

    /// <summary>
    /// Flat values are passed through unchanged, with no level scaling.
    /// </summary>
    private UavAttr GetPvpAttr(string name, int subType, int lastValue, int nextValue)
    {
        return new UavAttr()
        {
            name = name,
            lastValue = lastValue,
            nextValue = nextValue,
            type = 2,
            subType = subType
        };
    }
    /// <summary>
    /// Same level scaling as GetPveAttr but tagged as type 2, so GetAttrStr formats it as a signed
    /// PVP percentage.
    /// </summary>
    private UavAttr GetPvpAttr(string name, int subType, int lastLevel, int lastBase, int lastUp, int nextLevel, int nextBase, int nextUp)
    {
        return new UavAttr()
        {
            name = name,
            lastValue = UavTool.GetAttrValue(lastLevel, lastBase, lastUp),
            nextValue = UavTool.GetAttrValue(nextLevel, nextBase, nextUp),
            type = 2,
            subType = subType
        };
    }
    #endregion


    /// <summary>
    /// Only gates ESporesEffectChange. It is cleared by the FastAddBtn guide branch and by
    /// UAVGuideEffectEnd.
    /// </summary>
    public bool isGuidePartStep = false;  //是否是游戏过程中的引导流程

    //特效框
    public List<GameObject> effectFrameList;

    /// <summary>
    /// The value lists frame indices as text; a frame is shown when its index appears anywhere in
    /// it as a substring. "-1" becomes empty and hides every frame, while "13" shows frames 1, 3
    /// and 13.
    /// </summary>
    void ESporesEffectChange(string value)
    {
        if (!isGuidePartStep)  
        {
            return;
        }

        GameObject effectObj = null;
        value = value == "-1" ? string.Empty : value;

        for (int i = 0; i < effectFrameList.Count; i++)
        {
            effectObj = effectFrameList[i];
            if (effectObj == null)
            {
                continue;
            }
          
            if (value.IndexOf(i.ToString()) == -1)
            {
                effectObj.SetActive(false);
            }
            else
            {
                effectObj.SetActive(true);
            }
        }

    }


    /// <summary>
    /// Acts only when the list reaches past the FastAddBtn index. The current guide step's
    /// clickName picks which frame to toggle, and a value of "1" shows that frame and plays a guide
    /// sound.
    /// </summary>
    void ESporesBtnEffectChange(string value)
    {
        string clickName = string.Empty;
        if (GuideManager.Inst.guidePartManager.partGuideData != null)
        {
            clickName = GuideManager.Inst.guidePartManager.partGuideData.clickName;
        }


        if (effectFrameList.Count > (int)EffectFrameType.FastAddBtn)
        {
            if (clickName == "UAVItem(Clone),UavBtn")
            {
                if (effectFrameList[(int)EffectFrameType.UavItem] != null)
                {
                    effectFrameList[(int)EffectFrameType.UavItem].SetActive(value == "1");

                    if (value == "1")
                    {
                        GTool.PlaySoundByPath("guide_uav_3", 1f);
                    }
                }
            }
            else if (clickName == "FastAddBtn")
            {
                if (effectFrameList[(int)EffectFrameType.FastAddBtn] == null)
                {
                    // Empty guide slots are filled from the Operation property, which creates the
                    // operation panel if it has never been opened.
                    effectFrameList[(int)EffectFrameType.FastAddBtn] = Operation.GetStrengthen.GetGuideIconByFastAddBtn;
                }
                if (effectFrameList[(int)EffectFrameType.StrengthenBtn] == null)
                {
                    effectFrameList[(int)EffectFrameType.StrengthenBtn] = Operation.GetStrengthen.GetGuideIconByConfirmBtn;
                }
                // Only the fast-add frame is toggled here, although both slots above are filled.
                // Clearing isGuidePartStep afterwards makes later frame-change broadcasts do
                // nothing.
                effectFrameList[(int)EffectFrameType.FastAddBtn].SetActive(value == "1");

                if (value == "1")
                {
                    GTool.PlaySoundByPath("guide_uav_4", 1f);
                }
                isGuidePartStep = false;
            }

        }

    }


    /// <summary>
    /// Ends the guide-driven frame switching by turning off the flag ESporesEffectChange checks.
    /// </summary>
    void UAVGuideEffectEnd()
    {
        isGuidePartStep = false;
    }
}
/// <summary>
/// Holds one attribute row: the value at the current data and at the next data. GetPveAttr or
/// GetPvpAttr fills it, and SetUAVAttr and GetAttrStr read it.
/// </summary>
public class UavAttr
{
    public string name;
    public float lastValue;
    public float nextValue;
    /// <summary>1.PVE 2.PVP</summary>
    public int type;
    /// <summary>1.玩家属性 2.无人机属性</summary>
    public int subType;
}
