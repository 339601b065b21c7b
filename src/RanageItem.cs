/*
 * One cell of a draw grid. Config fills it from a RanageData: icon, quality frame, name with
 * amount or remaining count, frame overrides at fixed indices per panel type, UAV skill badge and
 * owned logo. A press opens the warehouse preview for equipment, fight items, skins and UAVs, and
 * queues floating item info for anything else.
 */
using UnityEngine;
using CSUI.Core;

/// <summary>
/// 卡牌单个元素脚本
/// </summary>
public class RanageItem : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Name;
    public UISprite QualityBackground;
    public UISprite logo;
    public GameObject debrisIcon;                       //碎片图标
    public GameObject superEffectClone;                 //光效
    public UISprite hight;                              //高亮显示
    public UISprite uavSkill;                           //无人机技能
     
    /// <summary>
    /// Null until Config runs; LongPress dereferences it.
    /// </summary>
    private RanageData _data;
    private LUCKPANELTYPE _type;
    private GameObject superEffect;                     //光效对象
    /// <summary>
    /// Cached in Config for LongPress.
    /// </summary>
    private Uibase _uibase;

    [SerializeField]
    private UILabel itemSum;

    /// <summary>
    /// 属性方法
    /// </summary>
    public RanageData data
    {
        get { return _data; }
    }

    /// <summary>
    /// 配置ITEM数据
    /// </summary>
    /// <param name="data"></param> 
    public void Config(RanageData data, int index, LUCKPANELTYPE type)
    {
        _data = data;
        _type = type;
        if (_data != null)
        {
            // The press listener is registered only when data is non-null, which keeps LongPress
            // from running without _data.
            UIEventListener.Get(this.gameObject).onPress = LongPress;
            Icon.spriteName = _data.GetSpriteName(); 
            Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);
            Icon.MakePixelPerfect(); 
            // The sprite is sized to its native pixels first, then scaled to 70 percent.
            Icon.transform.localScale = Vector3.one * 0.7f;
            QualityBackground.spriteName = UIHandle.GetRanageQualityBackgroundColor(_data.GetQuality());
            debrisIcon.SetActive(_data.type == CUSTOMTYPE.DEBRIS);
            if (logo != null)
            {
                logo.gameObject.SetActive(false); 
            }

            Uibase skilldata = new Uibase();
            EquipTool.GetUIBaseByID(data.id, ref skilldata);
            _uibase = skilldata;
            string itemName = _data.GetName();
            // Without the surplus flag, the amount is appended to the name; with it, the item-sum
            // label shows the remaining count instead.
            if (!_data.isShowSurplus)
            {
                if (itemSum != null)
                { 
                    itemSum.gameObject.SetActive(false);
                }
                // For Vietnamese a space separates name and amount; other languages join them
                // directly.
                if (LanguageManager.CurrentLanguage == Language.viVn)
                {
                    //越南语特殊处理
                    itemName = itemName + " " + UITools.ParseDataToTimes(_data.num,skilldata.type);
                }
                else
                {
                    itemName += UITools.ParseDataToTimes(_data.num,skilldata.type);
                }
            }
            else
            {
                if (itemSum != null) 
                {
                    OnGashaponNum(); 
                    itemSum.gameObject.SetActive(true);
                }
            }
             
            Name.text = UIHandle.GetQualityColor(_data.GetQuality()) + itemName;
            // These index checks replace the frame chosen from quality earlier. For example, a
            // DIAMOND cell at index 4 always gets the gold lottery frame.
            if (type == LUCKPANELTYPE.DIAMOND)
            {
                if (index == 0 || index == 4 || index == 11)
                {
                    QualityBackground.spriteName = "comm_1_board_obj_gold_lottery";
                }
            }
            else if (type == LUCKPANELTYPE.SUPERTYPEARMS)
            {
                if (index == 6 || index == 11)
                {
                    QualityBackground.spriteName = "comm_1_board_obj_purple_lottery";
                }
                else if (index == 9)
                {
                    QualityBackground.spriteName = "comm_1_board_obj_orange_lottery";
                }
            }
            if(uavSkill!=null)
            {
                if (data.type == CUSTOMTYPE.UAVSKILLMATERIAL)
                {
                    // For UAV skill material, _quality is passed to GetSpriteBySkill instead of a
                    // skill ID.
                    uavSkill.spriteName = UITools.GetSpriteBySkill(data._quality);
                    uavSkill.gameObject.SetActive(true);
                }
                else
                {
                    uavSkill.gameObject.SetActive(false);
                }
            }
            // readyhave == 1 re-shows the logo hidden earlier in Config.
            if (_data.readyhave == 1)
            {
                if (logo != null)
                {
                    logo.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 长按
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isPress"></param>
    private void LongPress(GameObject obj, bool isPress)
    {
        WarehouseUtility.IsactivityOpen = true;

        // The warehouse branch ignores isPress and runs on every press callback. Only the else
        // branch forwards the press state.
        if (_data.type == CUSTOMTYPE.EQUIP || _data.type == CUSTOMTYPE.FIGHTITEM || _data.type == CUSTOMTYPE.SKIN || _data.type == CUSTOMTYPE.UAV)
        {

            // Return target for the warehouse window: the luck panel by default, or the gashapon
            // window for Gashpon cells.
            HudType type = HudType.WinLuckRangePanel;
            if (_type == LUCKPANELTYPE.Gashpon)
            {
                type = HudType.WinGashapon;
            }
            UIManager.GetInstance().ShowWindow(HudType.NewWinWarehouse, type);
            UIWarehouseManager winma = UIManager.GetInstance().GetGameWindow(HudType.NewWinWarehouse) as UIWarehouseManager;

            if (winma != null)
            {
                winma.ShowPopRoot(_uibase);
                winma.windowData.HudName = LanguageManager.GetText("LOGIN_RETURN");
                UIModelManager.Instance.UpdateModel(_uibase.id, EquipformType.Form1);
                // The model is hidden for UAVs and shown otherwise.
                UIModelManager.Instance.SetModelActive(data.type == CUSTOMTYPE.UAV?false:true);
            }
        }
        else
        {
            //暂时只能先用之前的方法判断
            SuspensionInfoQueue.I.Enqueue(_uibase, isPress);
        }
    }

    /// <summary>
    /// 测试方法,拼凑名称
    /// </summary>
    /// <param name="value"></param>

    private void SetName(string value, int num, bool isWeapon)
    {
        string Names = value;

        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            //越南语特殊处理
            Names = Names + " " + UITools.ParseDataToTimes(num, 1);
        }
        else
        {
            Name.text = UIHandle.GetQualityColor(_data.GetQuality()) + Names;

        }


    }

    public void CreateEffect()
    {
        // Each call instantiates a new copy, and superEffect keeps only the latest one.
        superEffect = GameObject.Instantiate(superEffectClone) as GameObject;
        if (superEffect != null)
        {
            // Placed at the frame's origin with unit scale.
            superEffect.transform.parent = QualityBackground.transform;
            superEffect.transform.localScale = Vector3.one;
            superEffect.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    ///显示扭蛋剩余的数目
    /// </summary>
    public void OnGashaponNum()
    {
        // Example: data.num 5 with 2 recorded in gashaponItemNumDic shows 3; a missing key shows
        // 5.
        int num = 0;
        if (ProxyLuckRanage.Instance.gashaponItemNumDic.ContainsKey(_data.id))
        {
            num = ProxyLuckRanage.Instance.gashaponItemNumDic[_data.id];
        }
        itemSum.text = string.Format(LanguageManager.GetText("WINLUCK_TYPE7_NAME"), _data.num - num);
    }


}
