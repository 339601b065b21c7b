/*
 * Builds the item details panel shared by the shop and warehouse screens: it toggles sub-panels,
 * fills them from a Uibase record, and shows either a rotating 3D weapon model or a flat icon.
 * PartList is indexed by the DetailsPanelPart values, so its inspector order must follow that
 * enum. Callers set _shopdata and _basedata through InitShopData and InitBaseData before UpdataUI,
 * which reads both. Buy and count parts report back through OnCallback, which drops the shop data
 * and hides the panel. Loaded weapon assets are tracked in _wpon and released on disable.
 */
using System;
using CSUI.Core;
using UnityEngine;
using Combat.SkinMgr.Model;
using Combat.Enum;
using CSUI;

public class UIDetailsPanelBase : MonoBehaviour {

    /// <summary>
    /// Values double as indexes into PartList; none is -1 and cannot be passed to ShowORHide.
    /// </summary>
    public enum DetailsPanelPart
    {
        none = -1,
        attributePart = 0,
        buyPart = 1,
        sourcePart = 2,
        desPart = 3,
        countPart = 4,
        uavPart = 5,
        giftboxPart = 6,
    }

    public GameObject[] PartList;
    public UIWidget ModelBg;
    public Transform ModelRoot;
    public UISprite ItemIcon;
    public UILabel TitleLabel;
    public UILabel TimeLabel;
    public UILabel CountLabel;
    public UISprite uavskill;
    public UISprite priceBg;
    public GameObject leftBtn;
    public GameObject rightBtn;
    /// <summary>
    /// index is private and never reassigned in this class, so UpdataUI asks ShowModel for
    /// EquipformType value 0.
    /// </summary>
    DetailsPanelPart part;
    int index = 0;
    ShopData _shopdata;
    CSDataBase _basedata;

    public UIBuyPart BuyPart = new UIBuyPart();
    public UIBriefPart_Anim BriefPart = new UIBriefPart_Anim();
    /// <summary>
    /// Holds the assets loaded for the weapon preview; it is cleared before each new load and when
    /// the panel is disabled.
    /// </summary>
    AssetLoader.AssetUse _wpon = new AssetLoader.AssetUse();

    void OnEnable()
    {
        InitEvent();
    }

    void OnDisable()
    {
        _wpon.ClearAndGC();
    }

    void InitEvent()
    {
        // Both arrows call the same toggle in UIModelManager, so either one switches the team
        // type.
        if (leftBtn != null)
        {
            UIEventListener.Get(leftBtn).onClick = (GameObject a) => { ChangeTeam(); };
            leftBtn.gameObject.SetActive(true);
        }
        if (rightBtn != null)
        {
            UIEventListener.Get(rightBtn).onClick = (GameObject a) => { ChangeTeam(); };
            rightBtn.gameObject.SetActive(true);
        }
    }
    void ChangeTeam()
    {
        UIModelManager.Instance.ChangeTeamType();
    }

    /// <summary>
    /// A null argument keeps the previous value, so earlier shop data stays in place until
    /// OnCallback clears it.
    /// </summary>
    protected virtual void InitShopData(ShopData shopData)
    {
        if (shopData != null)
            _shopdata = shopData;
    }

    protected virtual void InitBaseData(CSDataBase baseData)
    {
        if (baseData != null)
            _basedata = baseData;
    }

    /// <summary>
    /// Starts by hiding every part and the brief section, then enables only the parts for the
    /// item's type. ShowORHide only turns parts on, so this reset is what removes the parts of a
    /// previously shown item. The model and the quality-coloured title are refreshed for every
    /// type.
    /// </summary>
    protected virtual void UpdataUI(Uibase uibase)
    {
        for (int i = 0; i < PartList.Length; i++)
        {
            PartList[i].SetActive(false);
        }
        priceBg.gameObject.SetActive(true);
        // The brief section is found by the path Root/briefPart and is shown again only for
        // equipment, skins and UAVs.
        Transform briefPart = this.gameObject.transform.FindChild("Root").FindChild("briefPart");
        briefPart.gameObject.SetActive(false);
        if (_shopdata != null)
        {
            BuyPart.Grid.gameObject.SetActive(_shopdata.CanBuy == 2 ? false : true);
        }
        // Boxes and gifts show only the gift box part and hide the price background.
        if (uibase.type == CUSTOMTYPE.BOX || uibase.type == CUSTOMTYPE.GIFT)
        {
            ShowORHide(DetailsPanelPart.giftboxPart);
            priceBg.gameObject.SetActive(false);
        }
        else if (uibase.type == CUSTOMTYPE.EQUIP || uibase.type == CUSTOMTYPE.SKIN)
        {
            CSEquipData equipData = _basedata as CSEquipData;
            ShowORHide(DetailsPanelPart.buyPart);
            if (_shopdata != null)
            {
                // BuyType 3 rows use the honor initialiser; without shop data, the buy part is
                // cleared but stays visible.
                if (_shopdata.BuyType == 3)
                    BuyPart.InitDataForHonor(_shopdata, uibase);
                else
                    BuyPart.InitData(_shopdata, uibase);
                BuyPart.onCallback = new Callback(OnCallback);
            }
            else
            {
                BuyPart.clear();
            }
            // Primary and secondary weapons, knives, jetpacks, parachutes and the fire-making
            // equipment get the stat part, compared against _basedata when it holds equipment
            // data; other equipment and skins show the description instead.
            if (uibase.weaponsoft == (int)WeaponType.primary || uibase.weaponsoft == (int)WeaponType.secondary || uibase.weaponsoft == (int)WeaponType.Knife ||
                uibase.weaponsoft == (int)WeaponType.Jetpack || uibase.weaponsoft == (int)WeaponType.Parachute || uibase.weaponsoft == (int)WeaponType.Equip_MakingFire)
            {
                ShowORHide(DetailsPanelPart.attributePart);
                UIattributePart AttributePart = PartList[(int)DetailsPanelPart.attributePart].GetComponent<UIattributePart>();
                if (AttributePart != null)
                {
                    if (equipData != null)
                        AttributePart.InitContrast(equipData);
                    AttributePart.ShowItemData(uibase);
                }
            }
            else
            {
                ShowORHide(DetailsPanelPart.desPart);
                UIDesPart desPart = PartList[(int)DetailsPanelPart.desPart].GetComponent<UIDesPart>();
                if (desPart != null)
                {
                    desPart.InitData(uibase);
                }
            }
            ShowORHide(DetailsPanelPart.sourcePart);
            UISourcePart sourcePart = PartList[(int)DetailsPanelPart.sourcePart].GetComponent<UISourcePart>();
            if (sourcePart != null)
            {
                sourcePart.InitData(uibase);
            }
            BriefPart.InitData(uibase);
            briefPart.gameObject.SetActive(true);
           
        }
        else if (uibase.type == CUSTOMTYPE.FIGHTITEM)
        {
            ShowORHide(DetailsPanelPart.desPart);
            ShowORHide(DetailsPanelPart.sourcePart);
            UIDesPart desPart = PartList[(int)DetailsPanelPart.desPart].GetComponent<UIDesPart>();
            if (desPart != null)
            {
                desPart.InitData(uibase);
            }
            UISourcePart sourcePart = PartList[(int)DetailsPanelPart.sourcePart].GetComponent<UISourcePart>();
            if (sourcePart != null)
            {
                sourcePart.InitData(uibase);
            }
            // Unlike the equipment branch, this branch wires the callback even when there is no
            // shop data.
            ShowORHide(DetailsPanelPart.buyPart);
            if (_shopdata != null)
            {
                BuyPart.InitData(_shopdata, uibase);
            }
            else
            {
                BuyPart.clear();
            }
            BuyPart.onCallback = new Callback(OnCallback);
        }
        else if (uibase.type == CUSTOMTYPE.UAV)
        {
            ShowORHide(DetailsPanelPart.buyPart);
            if (_shopdata != null)
            {
                if (_shopdata.BuyType == 3)
                    BuyPart.InitDataForHonor(_shopdata, uibase);
                else
                    BuyPart.InitData(_shopdata, uibase);
                BuyPart.onCallback = new Callback(OnCallback);
            }
            else
            {
                BuyPart.clear();
            }
            ShowORHide(DetailsPanelPart.sourcePart);
            UISourcePart sourcePart = PartList[(int)DetailsPanelPart.sourcePart].GetComponent<UISourcePart>();
            if (sourcePart != null)
            {
                sourcePart.InitData(uibase);
            }
            ShowORHide(DetailsPanelPart.uavPart);
            UIuavPart uavsPart = PartList[(int)DetailsPanelPart.uavPart].GetComponent<UIuavPart>();
            if (uavsPart != null)
            {
                // In the warehouse, the UAV part is filled from _basedata unless a limited-time
                // activity is open; the shop and the activity case use uibase.
                if (WarehouseUtility.conType == ContrastPanelType.WAREHOUNSETYPE)
                {
                    if (WarehouseUtility.IsactivityOpen) //如果是限时
                        uavsPart.InitData(uibase);
                    else 
                        uavsPart.InitData(_basedata);
                }
                else
                {
                    uavsPart.InitData(uibase); //商店
                }
            }
            // UAV equipment data, when present, is handed to the brief part before its general
            // initialisation.
            CSEquipData equipData = _basedata as CSEquipData;
            if (equipData != null)
            {
                BriefPart.InitcsEquipData(equipData);
            }
            BriefPart.InitData(uibase);
            briefPart.gameObject.SetActive(true);
        }
        else
        {

            // For the remaining types in the shop, rows with HotSell 0 use the fixed buy part and
            // other rows use the quantity selector; with no shop row in shop mode, neither
            // appears. The warehouse always uses the quantity selector, which then works in use
            // mode.
            if (WarehouseUtility.conType == ContrastPanelType.SHOPTYPE)
            {
                if (_shopdata!=null)
                {
                    if (_shopdata.HotSell == 0)
                    {
                        ShowORHide(DetailsPanelPart.buyPart);
                        UIuavPart uavsPart = PartList[(int)DetailsPanelPart.uavPart].GetComponent<UIuavPart>();
                        if (_shopdata != null)
                        {
                            BuyPart.InitData(_shopdata, uibase);
                        }
                        else
                        {
                            BuyPart.clear();
                        }
                        BuyPart.onCallback = new Callback(OnCallback);
                    }
                    else
                    {
                        ShowORHide(DetailsPanelPart.countPart);
                        UICountPart countPart = PartList[(int)DetailsPanelPart.countPart].GetComponent<UICountPart>();
                        if (countPart != null)
                        {
                            countPart.InitData(uibase, _shopdata);
                            countPart.onCallback = new Callback(OnCallback);
                        }
                    }
                }
    
            }
            else
            {
                ShowORHide(DetailsPanelPart.countPart);
                UICountPart countPart = PartList[(int)DetailsPanelPart.countPart].GetComponent<UICountPart>();
                if (countPart != null)
                {
                    countPart.InitData(uibase, _shopdata);
                    countPart.onCallback = new Callback(OnCallback);
                }
            }
            ShowORHide(DetailsPanelPart.sourcePart);
            UISourcePart sourcePart = PartList[(int)DetailsPanelPart.sourcePart].GetComponent<UISourcePart>();
            if (sourcePart != null)
            {
                sourcePart.InitData(uibase);
            }
            ShowORHide(DetailsPanelPart.desPart);
            UIDesPart desPart = PartList[(int)DetailsPanelPart.desPart].GetComponent<UIDesPart>();
            if (desPart != null)
            {
                desPart.InitData(uibase);
            }
        }
        ShowModel(uibase,(EquipformType)index);
        TitleLabel.text = UITools.ChangeLblTextRGB(uibase.quality, uibase.name);
    }

    protected void ShowORHide(DetailsPanelPart part)
    {
        PartList[((int)part)].gameObject.SetActive(true);
    }

    /// <summary>
    /// Target of every sub-part callback; because _shopdata is cleared, the next display needs a
    /// fresh InitShopData call.
    /// </summary>
    protected virtual void OnCallback()
    {
        _shopdata = null;
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        BriefPart.OnUpdate();
    }

    /// <summary>
    /// Removes the previous preview first, but only the first child of ModelRoot, and Destroy takes
    /// effect at the end of the frame. Primary, secondary and knife items get a 3D model;
    /// everything else shows its icon, with the skill badge shown only for UAV skill materials.
    /// </summary>
    void ShowModel(Uibase uibase,EquipformType formtype = 0)
    {
        if ((ModelRoot).transform.childCount > 0)
        {
            GameObject.Destroy((ModelRoot).transform.GetChild(0).gameObject);
        }
        if (uibase.weaponsoft == (int)WeaponType.primary || uibase.weaponsoft == (int)WeaponType.secondary || uibase.weaponsoft == (int)WeaponType.Knife)
        {
            ItemIcon.gameObject.SetActive(false);
            HudweaponsMode(uibase,formtype);
            if (uavskill != null)
            {
                uavskill.gameObject.SetActive(false);
            }
        }
        else
        {
            ItemIcon.gameObject.SetActive(true);
            ItemIcon.spriteName = defaultItemIcon(uibase.spriteid); //设置道具icon
            ItemIcon.atlas = UITools.UpdateAtlas(ItemIcon.spriteName);
            ItemIcon.MakePixelPerfect();

            if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                uavskill.spriteName = UITools.GetSpriteBySkill(uibase.quality);
                uavskill.gameObject.SetActive(true);
            }
            else
            {
                uavskill.spriteName = string.Empty;
                uavskill.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Strips every _ns occurrence from the sprite name, so icon_ns_01 becomes icon_01.
    /// </summary>
    string defaultItemIcon(string str)
    {
        return str.Replace("_ns", string.Empty);
    }

    /// <summary>
    /// Resolves the display form for the item, loads the prefab named ui_ plus that form, and
    /// applies the icon-specific material and effects, then scales, positions and spins the model
    /// under ModelRoot. If no display data exists for the form, it logs a warning and leaves
    /// ModelRoot empty.
    /// </summary>
    void HudweaponsMode(Uibase uibase, EquipformType formtype = 0)
    {
        Equipui equipUI = null;
        Equipcontainer container = EquipTool.GetEquipcontainerDataByID(uibase.id);
        equipUI = EquipTool.GetEquipuiDataByEquipForm(container,formtype);
        if (equipUI == null)
        {
            Debug.LogWarning("未找到 id = " + uibase.id);
            return;
        }
        // Releasing the previous load here means only one preview's assets are held at a time.
        _wpon.ClearAndGC();
        var with = _wpon.LoadAsset(AssetType.GAMEOBJECT, "ui_" + equipUI.thirdform);
        if (with != null)
        {
            var mode = Instantiate(with) as GameObject;
            CombatSkinWponThird skin = mode.GetComponent<CombatSkinWponThird>(); //加载模型
            int icon = equipUI.icon;
            var path = URL._wponMaterial(equipUI.thirdform, icon);
            skin.mt = ShaderManager.Inst.GetShaderByMaterailParam(skin.mt, path, _wpon);
            //初始化特效数据
            Equipperformance epp = null;
            if (container != null)
            {
                 // Effects always use the Form1 primary performance, whichever form was requested.
                 epp = EquipTool.GetEquipperformanceByEquip(container, EquipformType.Form1, EquipperformanceType.Primary);
            }
            if (epp != null)
            {
                WeaponEffectBasic skinController = mode.GetComponent<WeaponEffectBasic>();
                skinController.Init(WeaponSkinType.UI, epp, ModelBg);  
            }

            // Nothing is parented, scaled or shown unless the material resolved.
            if (skin.mt != null)
            {
                skin.UsedSkinner(skin.mt);
                // The default uniform scale is 320; subclass 16 and the listed ids use 200, and
                // models whose name contains ui_bowvs1 use 150, checked after renaming.
                float scale = 320;//缩放比例
                Debug.LogError("equipUI.id------------" + equipUI.id);
                if (equipUI.subclass==16
                    || equipUI.id== 10309951
                    || equipUI.id == 20138011
                    || equipUI.id == 20140011
                    || equipUI.id == 20141011
                    || equipUI.id == 20139011
                    )
                    {
                    scale = 200;

                }


                // A clone named ui_x(Clone) becomes ui_x_Root before the bow check.
                mode.name = mode.name.Replace("(Clone)", string.Empty) + "_Root";
                mode.transform.parent = ModelRoot;
                if (mode.name.Contains("ui_bowvs1"))
                {
                    scale = 150;
                }
                mode.transform.localScale = new Vector3(scale, scale, scale);
                mode.gameObject.SetActive(true);
                // The variable is reused as a divisor for particle sizes: with 1.375, a start size
                // of 2.75 becomes 2.
                scale = 1.375f;

                ParticleSystem[] particles = mode.GetComponentsInChildren<ParticleSystem>();
                // Only models whose name contains zeus past the first character have their
                // particles shrunk; each system is deactivated while its size changes and
                // reactivated afterwards.
                if (mode.name.IndexOf("zeus") >0 )
                {
                    if (particles != null && particles.Length > 0)
                    {
                        foreach (var p in particles)
                        {
                            p.gameObject.SetActive(false);
                            float s = p.startSize;
                            s /= scale;
                            p.startSize = s;
                            p.gameObject.SetActive(true);
                        }
                    }
                }
                

                int[] exhibition = equipUI.exhibition;
                // ModelRoot needs a TweenRotation; it loops from -90 to 270 degrees on Y, one full
                // turn every 8 seconds.
                TweenRotation tr = ModelRoot.GetComponent<TweenRotation>();
                tr.enabled = true;
                tr.from = new Vector3(0f, -90f, 0f);
                tr.to = new Vector3(0f, 270f, 0f);
                tr.duration = 8;
                tr.style = UITweener.Style.Loop;
                // exhibition supplies the x and y offset when it has at least two entries;
                // otherwise the model sits at the origin of ModelRoot.
                if (exhibition.Length >= 2)
                {
                    mode.transform.localPosition = new Vector3(exhibition[0], exhibition[1], 0);
                }
                else
                {
                    mode.transform.localPosition = Vector3.zero;
                }
                //旋转装备 某些特殊部件
                if (uibase !=null)
                {
                    // Secondary weapons are turned 90 degrees about Z; all others keep the prefab
                    // rotation.
                    mode.transform.localRotation = uibase.weaponsoft == (int)WeaponType.secondary ? Quaternion.Euler(0, 0, 90) : Quaternion.identity;
                }
                mode.layer = 23;
            }
        }
    }
}
