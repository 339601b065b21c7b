/*
 * Shows a character model in menu windows and keeps its weapon, UAV, animation and rotation in
 * step. Init(Character, UIModelManager) must run first, since PlayModelAnim reads _Character and
 * the weapon and sound loaders read _manager. Init gives every skinned mesh one shared material,
 * sets up the model parts, places Root and starts the first animation. UpdateWponData and
 * UpdateUavData load and instantiate models: weapons are attached through FightJointMgr and UAVs
 * are parented under Root. The weapon type and picid then choose the animation name. Update
 * replays that animation on a timer, handles mouse-drag rotation of Body and eases Body back after
 * ToPositionAndScale.
 */
using UnityEngine;
using System.Collections;
using Combat.SkinMgr.Model;
using Combat.Enum;
using CSUI.Core;
using System;
using System.IO;
using System.Linq;

public class UIModelController : MonoBehaviour
{
    /// <summary>
    /// When this is null, CreateWpon returns before loading anything, so no weapon object is
    /// created or attached.
    /// </summary>
    public FightJointManager FightJointMgr;

    public Animator Animator;
    public GameObject Root;
    public GameObject Body;
    /// <summary>
    /// Holds the picid of the last weapon set by UpdateWponData. While it is empty and the type is
    /// None, PlayModelAnim keeps the default animation.
    /// </summary>
    private string _weaponName = string.Empty;
    private UIModelManager _manager;

    private Character _Character;

    public Character Character
    {
        get { return _Character; }
        set { _Character = value; }
    }

    private int _skinId;

    public int SkinId
    {
        get { return _skinId; }
        set { _skinId = value; }
    }

    private int _equipId;

    public int EquipId
    {
        get { return _equipId; }
        set { _equipId = value; }
    }

    private int _uavId;

    public int UavId
    {
        get { return _uavId; }
        set { _uavId = value; }
    }

    private SkinnedMeshRenderer[] _skins;

    /// <summary>
    /// One material is shared by every skinned mesh through sharedMaterial. OnDestroy destroys it
    /// because destroying the renderers does not free a shared material.
    /// </summary>
    private Material rolemt;

    /// <summary>
    /// This type is replayed by Update every randomReflesh seconds.
    /// </summary>
    private WponType _WponType;

    private GameObject _curWponObj;
    public GameObject curWponObj
    {
        get { return _curWponObj; }
    }

    /// <summary>
    /// Set only for subclass 17, as a copy of the main weapon attached to the left hand.
    /// </summary>
    private GameObject _leftWponObj;
    public GameObject leftWponObj
    {
        get { return _leftWponObj; }
    }

    private GameObject _curUavObj;
    public GameObject curUavObj
    {
        get { return _curUavObj; }
        set { _curUavObj = value; }
    }
    private Vector3 _toPosition;
    private float _toScale;
    /// <summary>
    /// The Vector2 converts implicitly to a Vector3 with z = 0, so Root starts at (-0.25, 0.04, 0).
    /// </summary>
    private Vector3 _initPosition = new Vector2(-0.25f, 0.04f);
    /// <summary>
    /// This counts seconds since the last animation play. randomReflesh is the replay period: 6 s
    /// by default and 12 s for machine guns.
    /// </summary>
    private float _refreshTiming = 0;
    private float randomReflesh = 6;

    public void Init(Character data, WinMainMenuModelPanel manager)
    {

    }

    public void Init(Character data, UIModelManager manager)
    {
        _Character = data;
        _manager = manager;
        // Passing true includes inactive children, so hidden parts still get the shared material.
        _skins = Root.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        rolemt = ShaderManager.Inst.GetShaderByMaterailParam(rolemt, _Character.materialt, _manager.PersionUse);
        if(rolemt != null)
        {
            rolemt.shader = ShaderManager.Inst.GetShaderByPath("Avery/Diffuse");
            foreach(var skin in _skins)
            {
                skin.sharedMaterial = rolemt;
            }
        }
        // Each part gets this object's name with the "(Clone)" suffix removed, which Unity appends
        // to instantiated objects; for example "Hero(Clone)" becomes "Hero".
        ModelPartBase[] mpb = Root.GetComponentsInChildren<ModelPartBase>(true);
        if (mpb != null)
        {
            for (int i = 0; i < mpb.Length; ++i)
            {
                mpb[i].Init(name.Replace("(Clone)", string.Empty));
            }
        }
        // With type None and an empty _weaponName, the default animation name from
        // GetGeneralAnimType stays, unless the character type is 3.
        PlayModelAnim(WponType.None);
        Root.transform.localPosition = _initPosition;
        Root.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
    }

    void OnDestroy()
    {
        if (rolemt != null)
        {
            Destroy(rolemt);
        }
    }

    /// <summary>
    /// Replays the current animation once the timer reaches the period. At 60 fps and a 6 s period,
    /// that is roughly every 360 frames. PlayModelAnim also zeroes the timer, so an explicit play
    /// restarts the count.
    /// </summary>
    void Update()
    {
        this._refreshTiming += Time.deltaTime;
        if (this._refreshTiming >= this.randomReflesh)
        {
            this.PlayModelAnim(this._WponType);
            this._refreshTiming = 0f;
        }
        ModelRotationLogic();
        UpdateRotata();
    }

    /// <summary>
    /// Tweens Root to (posX, posY, 0.5) and to a uniform scale. It then sets up an eased turn of
    /// Body toward world -Z, which UpdateRotata carries out frame by frame.
    /// </summary>
    public void ToPositionAndScale(float posX, float posY, float scale = 1, float time = 0.5f)
    {
        _toPosition.x = posX;
        _toPosition.y = posY;
        _toPosition.z = 0.5f;
        TweenPosition.Begin(Root.gameObject, time, _toPosition);

        _toScale = scale;
        TweenScale.Begin(Root.gameObject, time, new Vector3(_toScale, _toScale, _toScale));

        var LookingRotation = Quaternion.FromToRotation(Body.transform.forward, Vector3.forward * -1);
        // Maps the 0–360 Y angle to -180..180 so the ease takes the shorter way; for example, 270
        // becomes -90.
        if (LookingRotation.eulerAngles.y > 180)
        {
            _angle = LookingRotation.eulerAngles.y - 360;
        }
        else
        {
            _angle = LookingRotation.eulerAngles.y;
        }
        _rotating = true;
    }

    /// <summary>
    /// Hiding moves the object 1000 units along X instead of deactivating it, so Update keeps
    /// running while it is hidden.
    /// </summary>
    public void SetModelActive(bool isActive)
    {
        if (isActive)
        {
            transform.localPosition = new Vector3(0, 0, 0);
            ShowHideEffect();
        }
        else
        {
            transform.localPosition = new Vector3(1000, 0, 0);
        }
    }
    #region weaponEffect

    /// <summary>
    /// Shows or hides the weapon and UAV effect objects according to the quality setting. For
    /// weapons, effects are also moved to the "UI" layer when quality is high. The UAV layer
    /// coroutine runs whenever a UAV exists, whatever the quality.
    /// </summary>
    public void ShowHideEffect()
    {
        // When the preference key is missing, the default of 1 counts as high quality.
        var isHigh = PlayerPrefs.GetInt(SystemSetStaticData.QualityPrefs, 1) == 1;
        if (curWponObj != null)
        {
            var manager = curWponObj.GetComponent<WeaponEffectManager>();
            if (manager != null && manager.elems != null)
            {
                manager.elems.ToList().ForEach(x =>
                  {
                      if (x.effect != null)
                      {
                          x.effect.gameObject.SetActive(isHigh);
                      }
                      if (x.mesh != null)
                      {
                          x.mesh.gameObject.SetActive(isHigh);
                      }

                      if (x.effect != null && isHigh)
                      {
                          x.effect.gameObject.layer = LayerMask.NameToLayer("UI");
                      }
                  });
            }
        }
        if (leftWponObj != null)
        {
            var manager = leftWponObj.GetComponent<WeaponEffectManager>();
            if (manager != null && manager.elems != null)
            {
                manager.elems.ToList().ForEach(x =>
                {
                    if (x.effect != null)
                    {
                        x.effect.gameObject.SetActive(isHigh);
                    }
                    if (x.mesh != null)
                    {
                        x.mesh.gameObject.SetActive(isHigh);
                    }

                    if (x.effect != null && isHigh)
                    {
                        x.effect.gameObject.layer = LayerMask.NameToLayer("UI");
                    }

                });
            }
        }
        if (curUavObj != null)
        {
            var manager = curUavObj.GetComponent<UavModelManager>();
            if (manager != null && manager.PenSheQi != null)
            {
                for (int i = 0; i < manager.PenSheQi.Length; ++i)
                {
                    manager.PenSheQi[i].gameObject.SetActive(isHigh);
                }
            }
            if (manager != null && manager.Weiqi != null)
            {
                for (int i = 0; i < manager.Weiqi.Length; ++i)
                {
                    manager.Weiqi[i].gameObject.SetActive(isHigh);
                }
            }

            // These particle systems were collected when the UAV was loaded in UpdateUavData.
            if (uavParticles != null)
            {
                uavParticles.ToList()
                    .ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.gameObject.SetActive(isHigh);
                        }
                    });
            }
            StartCoroutine(SetLayer());
        }
    }
    #endregion
    #region GUN 武器模型
    /// <summary>
    /// Stores equipId even when the lookup fails; in that case the type becomes None and
    /// _weaponName keeps its previous value.
    /// </summary>
    public void UpdateWponData(int equipId, EquipformType formType = EquipformType.Initial)
    {
        this._equipId = equipId;
        Equipcontainer container = EquipTool.GetEquipcontainerDataByID(equipId);
        if (container != null)
        {
            Equipui ui = EquipTool.GetEquipuiDataByEquipForm(container, formType);
            CreateWpon(container, ui, formType);
            WponType WponType = Common.GetSubNoDiffWeaponType((WponSoft)ui.weaponsoft, ui.subclass);
            // Either an equip name containing "P90" or an instantiated object name containing
            // "mp40" forces MachineGun. The checks are case-sensitive.
            if (ui.name.Contains("P90") || (_curWponObj != null && _curWponObj.name.Contains("mp40")))
            {
                WponType = WponType.MachineGun;
            }
            this._WponType = WponType;
            _weaponName = ui.picid;
            if (this._WponType == WponType.MachineGun)
            {
                // Machine guns replay their animation every 12 s instead of 6 s.
                this.randomReflesh = 12f;
            }
            else
            {
                this.randomReflesh = 6f;
            }
            PlayModelAnim(WponType);
        }
        else
        {
            _WponType = WponType.None;
            PlayModelAnim(_WponType);
        }
    }

    /// <summary>
    /// Loads, skins and attaches one weapon model, and a second copy for subclass 17. It returns
    /// early, leaving _curWponObj unchanged, when FightJointMgr is null or the asset is missing.
    /// </summary>
    private void CreateWpon(Equipcontainer con, Equipui ui, EquipformType formType)
    {
        Equipform equipform = EquipTool.GetEquipformDataByEquip(con, formType);
        int equipperformanceid = 0;
        if (equipform != null)
        {
            // Only the first performance id is used; without a form it stays 0.
            equipperformanceid = equipform.performanceid[0];
        }

        if (FightJointMgr == null)
        {
            return;
        }
        string Path = URL._uiWpon(ui.thirdform, ui.icon);
        var obj = (GameObject)_manager.wponUse.LoadAsset(AssetType.GAMEOBJECT, Path);
        if (obj == null)
        {
            return;
        }

        _curWponObj = (GameObject)Instantiate(obj);

        Equipperformance per = EquipTool.GetEquipperformanceDataByID(equipperformanceid);
        // The weapon effect is initialised against the UI texture widget only when a performance
        // record exists.
        if (per != null)
        {
            var effect = _curWponObj.GetComponent<WeaponEffectBasic>();
            UIWidget ue = CSUI.Core.UIManager.GetInstance().GetUITexture();
            effect.Init(WeaponSkinType.UI, per, ue);
        }

        string matPath = URL._wponMaterial(ui.thirdform, ui.icon);

        var skinMgr = _curWponObj.GetComponent<CombatSkinWponThird>();
        if (skinMgr != null)
        {
            skinMgr.mt = ShaderManager.Inst.GetShaderByMaterailParam(skinMgr.mt, matPath, _manager.wponUse);
            skinMgr.UsedSkinner(skinMgr.mt);
        }

        // Subclasses 18 and 19 go to the left-hand joint; every other subclass goes to the main
        // one.
        if (ui.subclass == 19 || ui.subclass == 18)
        {
            FightJointMgr.AddWeapon_L(_curWponObj);
        }
        else
        {
            FightJointMgr.AddWeapon(_curWponObj);
        }

        //双管的处理
        if (ui.subclass == 17)
        {
            // The copy is instantiated after the material setup, so it is made from the
            // already-skinned object.
            _leftWponObj = (GameObject)Instantiate(_curWponObj);
            FightJointMgr.AddWeapon_L(_leftWponObj);
        }
    }

    #endregion

    #region UAV PPT 僚机模型
    private ParticleSystem[] uavParticles;
    /// <summary>
    /// Does nothing, not even storing uavId, when no UI record is found. A missing asset logs a
    /// warning and returns before _curUavObj changes.
    /// </summary>
    public void UpdateUavData(int uavId)
    {
        Uavui ui = UavTool.GetUavUIByConId(uavId);
        if (ui != null)
        {
            _uavId = uavId;
            string icon = ui.picid;
            UnityEngine.Object obj = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, ui.picid);
            if (obj == null)
            {
                Debug.LogWarning(ui.id + " 该僚机模型不存在 " + ui.picid);
                return;
            }
            _curUavObj = (GameObject)Instantiate(obj);
            uavParticles = this._curUavObj.GetComponentsInChildren<ParticleSystem>();
            // Passing false keeps local values, so the position, rotation and scale set below are
            // relative to Root.
            _curUavObj.transform.SetParent(Root.transform, false);
            Vector3 scale = new Vector3(1, 1, 1);
            Vector3 position_scale = new Vector3(-0.4f, 1.8f, -1.2f);

            // These exact picids get scale 0.8; "dronet01" gets 0.6 and sits slightly lower, at y
            // = 1.75 instead of 1.8.
            if (icon.Equals("droned01") || icon.Equals("dronea04"))
                scale *= 0.8f;
            else if (icon.Equals("dronet01"))
            {
                scale *= 0.6f;
                position_scale = new Vector3(-0.4f, 1.75f, -1.2f);
            }

            // Renaming the object to its picid lets SetLayer recognise the root renderer by name.
            _curUavObj.name = icon;
            _curUavObj.transform.localPosition = position_scale;
            _curUavObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 30, 0));
            _curUavObj.transform.localScale = scale;

            _curUavObj.GetComponent<UavModelManager>().SkinRender.material = ShaderManager.Inst.GetShaderByMaterailParam(null, ui.iconunm);

            var animator = _curUavObj.GetComponent<Animator>();
            animator.Play(AnimaName.Idle.ToString());

            StartCoroutine(SetLayer());


        }
    }

    #endregion

    /// <summary>
    /// Waits 0.3 s, then moves every renderer under the UAV to the "UI" layer. It adds a
    /// ParticleScalerRenderQ bound to the UI texture to each renderer except the one named like the
    /// UAV root. It stops if the UAV is gone by then.
    /// </summary>
    private IEnumerator SetLayer()
    {
        yield return new WaitForSeconds(0.3f);
        if (_curUavObj != null)
        {
            Renderer[] renderers = _curUavObj.transform.GetComponentsInChildren<Renderer>();
            var length = renderers.Length;
            for (int i = 0; i < length; i++)
            {
                Renderer item = renderers[i];
                if (item != null)
                {
                    item.gameObject.layer = LayerMask.NameToLayer("UI");
                    if (!item.name.Equals(_curUavObj.name))
                    {
                        var psRender = item.gameObject.AddComponent<ParticleScalerRenderQ>();
                        psRender.widget = UIManager.GetInstance().GetUITexture();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts from GetGeneralAnimType. Character type 3 always uses "Stand2" and schedules
    /// PlayBioSound. Otherwise, _weaponName is checked, ignoring case, as a substring of each
    /// weapon-list constant in turn; the first match wins, so the order of branches matters. An
    /// empty name with a non-None type matches the first list, because every string contains "".
    /// </summary>
    public void PlayModelAnim(WponType WponType)
    {
        GunGeneralAnimationType animType = Common.GetGeneralAnimType(WponType);
        string animName = animType.ToString();
        if (this._Character.type == 3)
        {
            animName = "Stand2";
            // Invoke finds the method by its name string, so renaming PlayBioSound stops the sound
            // without a compile error.
            Invoke("PlayBioSound", 0.25f);
        }
        else if (WponType == WponType.None && this._weaponName == string.Empty)
        {
        }
        else if (Common.WeaponTypeByMelee_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Melee.ToString();
        }
        else if (Common.WeaponTypeByPistolGun_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.PistolGun.ToString();
        }
        else if (Common.WeaponTypeByRifle_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Rifle.ToString();
        }
        else if (Common.WeaponTypeByExploder_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Throw.ToString();
        }
        else if (Common.WeaponTypeByGatling_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Gatling.ToString();
        }
        else if (Common.WeaponTypeByAug_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Aug.ToString();
        }
        else if (Common.WeaponTypeByRpk_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Rpk.ToString();
        }
        else if (Common.WeaponTypeByBowvs_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Bowvs.ToString();
        }
        else if (Common.WeaponTypeBySunCha_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Suncha.ToString();
        }
        else if (Common.WeaponTypeByGlovevs_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Glovevs.ToString();
        }
        else if (Common.WeaponTypeByFlipflopvs_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Flipflopvs.ToString();
        }
        else if (Common.WeaponTypeByKac_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Kac.ToString();
        }
        else if (Common.WeaponTypeByM249_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.M249.ToString();
        }
        else if (Common.WeaponTypeBy_ConstRifle2.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Rifle2.ToString();
        }
        else if (Common.WeaponTypeByMelee2_Const.ToLower().Contains(this._weaponName.ToLower()))
        {
            animName = GunGeneralAnimationType.Melee2.ToString();
        }

        // Zeroing the timer makes Update's period count from this play.
        Animator.Play(Animator.StringToHash(animName));
        this._refreshTiming = 0f;
    }

    private void PlayBioSound()
    {
        // The AudioSource is added on first use and reused afterwards.
        var audio = GetComponent<AudioSource>();
        if (audio == null)
        {
            audio = gameObject.AddComponent<AudioSource>();
        }
        audio.PlayOneShot((AudioClip)_manager.wponUse.LoadAsset(AssetType.AUDIO, "bio_appear_1"));
    }

    #region 鼠标控制模型的旋转 mouse control rotation
    private bool _rotating;
    private float _angle;
    /// <summary>
    /// Dragging with the left button rotates Body, but only while one of the listed windows is
    /// shown. A drag starts only when pressed left of mid-screen, or anywhere on the main menu.
    /// </summary>
    private void ModelRotationLogic()
    {
        var uiType = HudType.WindowID_Invaild;
        var win = UIManager.GetInstance().curShownNormalWindow;
        if (win != null)
            uiType = win.GetID;
        if (uiType == HudType.WinMainMenu || uiType == HudType.winPerInfo || uiType == HudType.NewWinShop
            || uiType == HudType.NewWinWarehouse || uiType == HudType.winRankList || uiType == HudType.FightBefore)
        {
            if (Input.GetMouseButtonDown(0))
            {
                float maxLength = (Screen.width * 1f) / 2f;
                if (uiType == HudType.WinMainMenu) maxLength = Screen.width;
                if (Input.mousePosition.x < maxLength)
                {
                    isRotate = true;
                    StartPosition = Input.mousePosition;
                }
                previousPosition = Input.mousePosition;
            }

            if (Input.GetMouseButton(0) && isRotate)
            {

                float dis = Input.mousePosition.x - previousPosition.x;
                // Each pixel of horizontal movement gives 0.2 degrees.
                offset = new Vector3(dis / 5f, 0, 0);
                previousPosition = Input.mousePosition;
                // The cross product of (d,0,0) with forward is (0,-d,0), so this rotates about
                // world Y. For example, 50 px to the right turns Body 10 degrees about -Y. With no
                // movement, the axis is zero and the angle 0, so nothing rotates.
                Body.transform.Rotate(Vector3.Cross(offset, Vector3.forward).normalized, offset.magnitude, Space.World);
            }

            if (Input.GetMouseButtonUp(0))
            {
                isRotate = false;
            }
        }
    }

    private Vector3 StartPosition;
    private Vector3 previousPosition;
    private Vector3 offset;
    private bool isRotate = false;

    /// <summary>
    /// Applies 10% of the remaining angle each frame and subtracts it, an exponential ease.
    /// Starting at 90 degrees, it turns 9 then 8.1 and so on, stopping after about 58 frames when
    /// at most 0.2 degrees remain. That small remainder is left unapplied.
    /// </summary>
    private void UpdateRotata()
    {
        if (_rotating)
        {
            var temp = Mathf.Lerp(0f, _angle, 0.1f);
            _angle -= temp;
            Body.transform.localRotation = Quaternion.Euler(Body.transform.localRotation.eulerAngles.x, temp + Body.transform.localRotation.eulerAngles.y, Body.transform.localRotation.eulerAngles.z);
            if (Mathf.Abs(_angle) <= 0.2f)
            {
                _rotating = false;
            }
        }
    }

    #endregion
}
