/*
 * Drives the drone detail panel. Each InitUavInfo overload picks a data source and then calls
 * RefreshUavInfo: an equipment record passed in, a record looked up by server id, or a base-table
 * entry with no equipment. RefreshUavInfo fills the name, level, class badge, stars, skill slots,
 * fight value and active-skill text, then starts the model coroutine. LoadUAVModel waits, skips
 * when the drone id is unchanged, destroys the old clone and requests the asset;
 * OnAyncLoaderOneResource clones and places it, and SetLayer moves it onto the UI layer.
 * Throughout, a null _data marks base-table mode, and Update lets the user rotate the loaded model
 * by dragging.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 无人机信息界面
/// </summary>
public class UIUAVInfo : MonoBehaviour
{

    [SerializeField]
    UILabel UavName;
    [SerializeField]
    UISprite UavAdvanced;
    [SerializeField]
    UILabel UavLevel;
    [SerializeField]
    GameObject UavStarGroup;

    [SerializeField]
    GameObject UavModel;        // 旋转飞机模型

    [SerializeField]
    UILabel UavFightLabel;      // 无人机战斗力
    [SerializeField]
    UIToggle[] SkillToggle;     // 无人机切换技能
    [SerializeField]
    UIUAVSkill SkillActive;     // 无人机主动技能
    [SerializeField]
    UILabel SKillActiveLabel;   // 无人机技能说明
    [SerializeField]
    UIUAVSkill[] SkillData;     // 4个无人机技能图标
    [SerializeField]
    UIButton EquipBtn;

    [SerializeField]
    GameObject ExpEffect;
    [SerializeField]
    GameObject UpLevelEffect;
    [SerializeField]
    GameObject AdvancedLevelEffect;

    /// <summary>
    /// Not serialized: Start looks it up by child name, and RefreshUavInfo checks it for null.
    /// </summary>
    GameObject VideoBtn; // 视频按键

    public GameObject ShareBtn;
    int _serverId;
    CSEquipData _data;      // 装备数据
    Uavui _uav;             // uavui数据
    GameObject _curUAVMolde;
    /// <summary>
    /// Holds the asset use of the current model; it is cleared when that model is destroyed in
    /// LoadUAVModel.
    /// </summary>
    AssetLoader.AssetUse _uavUse = new AssetLoader.AssetUse();
    /// <summary>
    /// Id of the last drone whose model load was started; it starts at 0, so the first refresh
    /// loads unless the drone id is 0.
    /// </summary>
    int _uavid;
    private bool _firstInit = true;     // 首次加载延时更长

    private Vector3 StartPosition;
    private Vector3 previousPosition;
    private Vector3 offset;
    private bool _rotating;
    private float _angle;
    private bool isRotate = false;

    void Start()
    {
        // 查找视频按键
        VideoBtn = transform.FindChild("VideoBtn").gameObject;

        EventDelegate.Add(EquipBtn.onClick, OnEquipClick);

        int count = SkillToggle.Length;
        for (int i = 0; i < count; i++)
        {
            var item = SkillToggle[i];
            // Each toggle is renamed to its index so the shared handler can tell them apart:
            // toggle "1" shows pvpskill2, and every other toggle shows skill2.
            item.name = i.ToString();
            EventDelegate.Add(item.onChange, delegate ()
            {
                UIToggle toggle = UIToggle.current;
                // onChange also fires when a toggle turns off, so only the newly selected toggle
                // updates the skill text.
                if (toggle.value)
                {
                    int skillId = _uav.skill2;      // 默认选择2技能
                    if (toggle.gameObject.name.Equals("1"))
                    {
                        skillId = _uav.pvpskill2;   // 此对战
                    }
                    SetActiveSkill(skillId);
                }
            });
        }
    }

    public void InitUavInfo(CSEquipData data)
    {
        _serverId = data.ServerId;
        _data = data;
        RefreshUavInfo();
    }
    public void InitUavInfo(int id)
    {
        _serverId = id;
        // Looks up the equipment record by server id, then refreshes exactly as the record
        // overload does.
        _data = ServerEquipData.Inst().GetCsEquipDataById(id);
        RefreshUavInfo();
    }
    /// <summary>
    /// 基地
    /// </summary>
    public void InitUavInfo(Uibase uibase)
    {
        // _data is cleared so RefreshUavInfo shows uibaseId rather than the previous equipment.
        _serverId = 0;
        _data = null;
        RefreshUavInfo(uibase.id);
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void RefreshUavInfo(int uibaseId = 0)
    {
        // In equipment mode the drone comes from _data.vXmlId; in base mode it comes from
        // uibaseId, which is 0 when called with no argument.
        int uavid = _data == null ? uibaseId : _data.vXmlId;
        _uav = UavTool.GetUavUIByConId(uavid);

        int advanced = _uav.advanced;
        // 名称
        UavName.text = UIHandle.GetUavAdvancedColor(advanced, _uav.name);
        // 等级
        int gunLevel = _data == null ? 1 : _data.gunLevel;
        // Base mode has no upgrade data and always shows level 1.
        UavLevel.text = UITools.GetLevelStr(gunLevel);

        // The sprite name is built from the advanced class, e.g. advanced 3 gives
        // "comm_1_icon_lj_class_3".
        UavAdvanced.spriteName = "comm_1_icon_lj_class_" + advanced;
        UavAdvanced.MakePixelPerfect();

        int quality = _uav.quality;
        int count = UavStarGroup.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            // The first quality children are shown as stars, e.g. quality 3 with 5 children shows
            // 3 and hides 2.
            UavStarGroup.transform.GetChild(i).gameObject.SetActive(i < quality);
        }

        // This changes the button only when _data is set, so base mode keeps whatever enabled
        // state the button had before.
        UpdateEquipBtn();

        // 无人机技能 包装：1.读取技能模块上的装备数据
        for (int i = 0; i < SkillData.Length; i++)
        {
            if (_data != null)
            {
                // 判断是否开启
                bool isLock = i > _data.SkillOpenCount;
                // Slot i is locked when i > SkillOpenCount, e.g. SkillOpenCount 2 opens slots 0–2
                // and locks slot 3; EQUNUMSKILL needs an entry for every slot.
                SkillData[i].Init(_data.ServerId, i, _data.EQUNUMSKILL[i], isLock);
            }
            else
            {
                bool isLock = false;
                // Base mode shows every slot unlocked, with server id 0 and skill 0.
                SkillData[i].Init(0, i, 0, isLock);
            }
        }

        // 战斗力
        int fight = 0;
        if (_data != null)
        {
            // 1.服务器数据
            fight = UavTool.GetUavFight(_data.ServerId, _data.vXmlId, _data.gunLevel);
        }
        else
        {
            // 2.基地 默认
            fight = UavTool.GetUavFight(0, uibaseId, 1);
        }
        // LabelBeats runs as a coroutine and animates the label toward the new value.
        StartCoroutine(UITools.LabelBeats(UavFightLabel, fight));

        // Turning toggle 0 on fires its onChange, which sets skill2; if it is already on no event
        // fires, so the skill is set directly.
        if (!SkillToggle[0].value)
        {
            SkillToggle[0].value = true; // 自动执行代理
        }
        else
        {
            SetActiveSkill(_uav.skill2);
        }

        // 隐藏视频按键
        if (VideoBtn != null)
        {
            // The video button is hidden on every refresh.
            VideoBtn.SetActive(false);
        }

        // 加载模型
        StartCoroutine(LoadUAVModel());
    }

    private void SetActiveSkill(int skillId)
    {
        // The skill icon is set even when the id has no skill row; in that case the label is
        // cleared.
        SkillActive.Init(skillId);

        Uavskilldata item = UavTool.GetUavSkillById(skillId);
        string desc = string.Empty;
        if (item != null)
        {
            // NGUI colour markup: the skill name, a colon, then the description tinted f8b607.
            desc = string.Format("{0}：[f8b607]{1}[-]", item.name, item.description);
        }
        SKillActiveLabel.text = desc;
    }


    /// <summary>
    ///  根据主要的界面设置装备 显示与消失
    /// </summary>
    /// <param name="active"></param>
    public void SetEquipActive(bool active)
    {
        EquipBtn.gameObject.SetActive(active);
        // The share button shows only when ShareLock is 1 and the equip button is hidden; the
        // click handler is replaced, not added, each time.
        if (GameRunningData.Instance.ShareLock == 1)
        {
            ShareBtn.SetActive(true);
            UIEventListener.Get(ShareBtn).onClick = new UIEventListener.VoidDelegate(OnClickShare);
                
        }
        else
        {
            ShareBtn.SetActive(false);
        }
        if (active)
        {
            ShareBtn.SetActive(false);
        }
    }
    //分享回调
    public void OnClickShare(GameObject go)
    {
        StartCoroutine(coCaptureScreenshot());
    }
    IEnumerator coCaptureScreenshot()
    {
        // Waiting for the end of the frame ensures the capture includes the fully rendered frame.
        yield return new WaitForEndOfFrame();
        // The rect is full width and 0.90625 of the height from the origin, e.g. 640 px high gives
        // 580 px.
        Rect rect = new Rect(Screen.width * 0f, Screen.height * 0f,
                                        Screen.width * 1f, Screen.height * 0.90625f);
        string path = UITools.CaptureScreenshot(rect);
        PhonePlatformEvent.PlatformShare(path);
    }

    public void UpdateEquipBtn()
    {
        int[] UavList = GameProData.Inst().equipList.GetUavList();
        if (_data != null)
        {
            // The button is disabled while this drone's server id is already in the equipped drone
            // list.
            EquipBtn.isEnabled = !UavList.Contains(_data.ServerId);
        }
    }

    public GameObject GetExpEffect()
    {
        return ExpEffect;
    }
    public GameObject GetUpLevelEffect()
    {
        return UpLevelEffect;
    }
    public GameObject GetAdvancedLevelEffect()
    {
        return AdvancedLevelEffect;
    }

    IEnumerator LoadUAVModel()
    {
        // The first load waits 0.5 s and later loads wait 0.01 s before loading.
        float time = 0.01f;
        if (_firstInit)
        {
            _firstInit = false;
            time = 0.5f;
        }

        yield return new WaitForSeconds(time);

        int id = _uav.id;
        if (_uavid == id)   // 如果是同一个无人机则不加载模型
        {
            yield break;
        }
        // The id is recorded before the asynchronous load finishes, so a repeat refresh for the
        // same drone skips loading again.
        _uavid = id;

        if (_curUAVMolde != null) // 卸载旧的无人机模型
        {
            GameObject.Destroy(_curUAVMolde);
            _uavUse.ClearAndGC();
        }

        // The loaded asset arrives in OnAyncLoaderOneResource.
        AssetCache.Inst.AyncLoadAssetByGroup(AssetType.GAMEOBJECT, _uav.picid, this.OnAyncLoaderOneResource);
    }
    public void OnAyncLoaderOneResource(
        AssetType type, 
        string name, 
        UnityEngine.Object asset, 
        float progress)
    {
        // The asset is passed to the cache first, then cloned for this panel.
        AssetCache.Inst.onLoaderOneResource(type, name, asset);

        // 克隆飞机
        _curUAVMolde = (GameObject)Instantiate(asset);
        // Passing false keeps the clone's local transform, so it is positioned relative to
        // UavModel.
        _curUAVMolde.transform.SetParent(UavModel.transform, false);
        _curUAVMolde.transform.localRotation = Quaternion.Euler(new Vector3(18, -140, 0));   // 设置角度
        float scale = 380;
        // Clones whose name contains "dronet01" use scale 320; all other models use 380.
        if (_curUAVMolde.name.IndexOf("dronet01") >= 0)
        {
            scale = 320;
        }
        _curUAVMolde.transform.localScale = new Vector3(scale, scale, scale);
        Animator animator = _curUAVMolde.GetComponent<Animator>();
        animator.Play(AnimaName.Idle.ToString());

        // The layer change runs 0.2 s later from its own coroutine.
        StartCoroutine(SetLayer());

        // The skin material comes from ShaderManager using the drone's iconunm.
        _curUAVMolde.GetComponent<UavModelManager>().SkinRender.material = 
            ShaderManager.Inst.GetShaderByMaterailParam(null, _uav.iconunm);
    }

    IEnumerator SetLayer()
    {
        yield return new WaitForSeconds(0.2f);
        // The array includes the root transform, so the root also moves to the UI layer.
        Transform[] trans = _curUAVMolde.transform.GetComponentsInChildren<Transform>();
        foreach (Transform item in trans)
        {
            item.gameObject.layer = LayerMask.NameToLayer("UI");
            Renderer r = item.GetComponent<Renderer>();
            if (r != null)
            {
                ParticleScalerRenderQ psRender = r.gameObject.AddComponent<ParticleScalerRenderQ>();// 给模型组件挂上自己与RENDERQ组件
                // Each renderer gets a new ParticleScalerRenderQ that uses UavAdvanced as its
                // widget.
                psRender.widget = UavAdvanced;
            }
                
        }
        StopCoroutine(SetLayer());
    }

    void Update()
    {
        ModelRotationLogic();
    }
    void ModelRotationLogic()
    {
        // Without a model, input is ignored.
        if (_curUAVMolde == null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // A drag starts only when the press is on the left half of the screen.
            if (Input.mousePosition.x < Screen.width / 2)
            {
                isRotate = true;
                StartPosition = Input.mousePosition;
                previousPosition = Input.mousePosition;
            }
        }
        if (Input.GetMouseButton(0) && isRotate)
        {
            // Each frame the x movement divided by 5 gives degrees, e.g. 50 px right gives offset
            // (10,0,0); Cross((10,0,0), forward) is (0,-10,0), so the model turns 10° around world
            // −Y, and a leftward drag turns it around +Y.
            float currentX = (Input.mousePosition.x - previousPosition.x);
            offset = new Vector3(currentX / 5, 0, 0);
            previousPosition = Input.mousePosition;
            _curUAVMolde.transform.Rotate(Vector3.Cross(offset, Vector3.forward).normalized, offset.magnitude, Space.World);
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Any release ends the drag, wherever the pointer is.
            isRotate = false;
        }
    }

    public void OnInfoClick()
    {
        WinUAV.Inst.ExplainCtrl.OpenPanel();
    }
    public void OnVideoClick()
    {
        string url = _uav.video;
        // The string "0" means the drone has no video.
        if (!url.Equals("0"))
        {
            PhonePlatformEvent.PlatformOpenNDVideo(url);
        }
    }

    // 无人机详情界面 进入装备界面 替换界面
    void OnEquipClick()
    {
        // Opens the equip view for the shown equipment's server id.
        WinUAV.Inst.EquipCtrl.Show(_data.ServerId);
    }

}
