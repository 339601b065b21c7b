/*
 * Preview area for a single item: a rotating 3D weapon model for some weaponsoft values, or a flat
 * icon for everything else, plus a title, a box button and a box-contents tip. ShowModel is the
 * entry point; it removes the previous model, picks the model or icon path, then calls Init for
 * the labels. Loaded weapon assets are tracked in _wpon, which is cleared before each new load and
 * when the panel is disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Combat.Enum;
using Combat.SkinMgr.Model;
using UnityEngine;

public class ModePanel : MonoBehaviour
{
    public BoxListPanel BoxListPanel;   //宝箱详情
    public Transform ModelRoot;      //DESC    武器模型挂接点

    public GameObject BoxIcon;

    public AssetLoader.AssetUse _wpon = new AssetLoader.AssetUse();

    /// <summary>
    /// Item last passed to Init; Invoke_OpenItemListPanel reads it to find box contents.
    /// </summary>
    private Uibase _itemBase;

    private CSEquipData _equipdata;

    public UISprite ItemState;
    public UISprite ItemIcon;
    public UILabel TitleLabel;
    public UILabel TimeLabel;
    public UILabel CountLabel;

    public UISprite uavskill;

    void OnEnable()
    {
    }

    void OnDisable()
    {
        _wpon.ClearAndGC();
    }

    /// <summary>
    /// Only box items yield contents, and the item config's first triggerParam is used as the bag
    /// id. Each entry is written into t_obj at its own index by GeneratedData, and the tip opens
    /// only when at least one entry exists.
    /// </summary>
    public void Invoke_OpenItemListPanel()
    {
        List<Box> _List = new List<Box>();
        int len = 0;

        if (_itemBase != null)
        {
            Item _item = XmlsManager.Inst.item.getDataById(_itemBase.id);
            if (_item != null && _itemBase.type == CUSTOMTYPE.BOX)
            {
                _List = XmlsManager.Inst.box.getDataBybagId(_item.triggerParam[0]);
            }
        }
        len = _List.Count;
        object[] t_obj = new object[len];
        if (len <= 0) { return; }
        for (int i = 0; i < len; ++i)
        {
            BoxListPanel.GeneratedData(ref t_obj, _List[i], i);
        }

        if (_List.Count > 0)
        {
            TipExpand.AddTipMsg(this, TipType.BoxList, t_obj);
        }
    }


    public void Init(Uibase uibase)
    {
        _itemBase = uibase;
        ItemState.gameObject.SetActive(false);
        TimeLabel.gameObject.SetActive(false);
        if (CountLabel != null) { CountLabel.gameObject.SetActive(false); }
        if (_itemBase != null)
        {

            TitleLabel.text = UITools.ChangeLblTextRGB(_itemBase.quality, _itemBase.name);
            BoxIcon.gameObject.SetActive(_itemBase.type == CUSTOMTYPE.BOX ? true : false);
        }
    }


    /// <summary>
    ///  展示枪械模型
    /// </summary>
    public void HudweaponsMode(Uibase uibase, EquipformType formtype = EquipformType.Form1)
    {
        Equipui ui = null;

        // Looks up the Equipui for the requested form; when none is found it logs and leaves the
        // previous model and assets untouched.
        Equipcontainer equipcontainer = EquipTool.GetEquipcontainerDataByID(uibase.id);
        ui = EquipTool.GetEquipuiDataByEquipForm(equipcontainer,formtype);
        
        if (ui == null)
        {
            Debug.LogWarning("未找到 id = " + uibase.id);
            return;
        }

        // Assets from the previous model are released before the new prefab is loaded.
        _wpon.ClearAndGC();
        UnityEngine.Object weaponPrefab = _wpon.LoadAsset(AssetType.GAMEOBJECT, "ui_" + ui.thirdform);
        if (weaponPrefab != null)
        {
            GameObject weaponInstance = Instantiate(weaponPrefab) as GameObject;

            CombatSkinWponThird skin = weaponInstance.GetComponent<CombatSkinWponThird>();

            int type = ui.icon;

            string path = URL._wponMaterial(ui.thirdform, type);
            skin.mt = ShaderManager.Inst.GetShaderByMaterailParam(skin.mt, path, _wpon);
            Equipperformance eper = null;
            if (equipcontainer != null)
            {
                // Effects always come from Form1's primary performance, whatever formtype was
                // requested.
                eper = EquipTool.GetEquipperformanceByEquip(equipcontainer, EquipformType.Form1, EquipperformanceType.Primary);
            }
            if (eper != null)
            {
                WeaponEffectBasic weaponEffectBase = weaponInstance.GetComponent<WeaponEffectBasic>();
                weaponEffectBase.Init(WeaponSkinType.UI, eper,ItemState);
            }
            // All placement happens only when a material was resolved; without one the instance
            // stays unparented, as instantiated.
            if (skin.mt != null)
            {
                skin.UsedSkinner(skin.mt);
                skin.mt.shader = Shader.Find("Welvera/Diffuse");
                skin.mt.SetFloat("_Intensity", 1.3f);
                // The model is scaled by 320 to suit the UI root, and d is then reused as a
                // divisor for particle sizes.
                float d = 320;
                weaponInstance.name = weaponInstance.name.Replace("(Clone)", string.Empty) + "_Root";
                weaponInstance.transform.parent = ModelRoot;
                weaponInstance.transform.localScale = new Vector3(d, d, d);
                weaponInstance.gameObject.SetActive(true);
                d = 1.375f;
                ParticleSystem[] particleSystem = weaponInstance.GetComponentsInChildren<ParticleSystem>();
                // For instances whose name contains "zeus" past its first character, each
                // particle's startSize is divided by 1.375, so 2.75 becomes 2.0, with each system
                // switched off and on around the change.
                if ((weaponInstance.name.IndexOf("zeus") > 0) && (particleSystem != null) && (particleSystem.Length > 0))
                {
                    foreach (ParticleSystem particle in particleSystem)
                    {
                        particle.gameObject.SetActive(false);
                        float conver = particle.startSize / d;
                        particle.startSize = conver;
                        particle.gameObject.SetActive(true);
                    }
                }
                weaponInstance.layer = LayerMask.NameToLayer("UI");

                int[] exh = ui.exhibition;

                // The root spins on Y from -90 to 270 degrees, one full turn every 8 seconds,
                // looping.
                TweenRotation tr = ModelRoot.GetComponent<TweenRotation>();
                tr.enabled = true;
                tr.from = new Vector3(0, -90, 0);
                tr.to = new Vector3(0, 270, 0);
                tr.duration = 8;
                tr.style = UITweener.Style.Loop;

                // The first two exhibition values give the model's x and y offset; with fewer than
                // two it sits at the origin.
                if (exh.Length >= 2)
                {
                    weaponInstance.transform.localPosition = new Vector3(exh[0], exh[1], 0);
                }
                else
                {
                    weaponInstance.transform.localPosition = Vector3.zero;
                }
                if (uibase != null)
                {
                    // weaponsoft 3 gets a 90-degree roll about Z, and other values keep no
                    // rotation.
                    weaponInstance.transform.localRotation = uibase.weaponsoft == 3 ? Quaternion.Euler(0, 0, 90) : Quaternion.identity;
                }
                weaponInstance.layer = 23;
            }
        }
    }

    public void ShowModel(Uibase uibase, EquipformType formtype = EquipformType.Form1,int num = 0)
    {

        // Only the first child is destroyed, and Destroy takes effect at the end of the frame.
        if (ModelRoot.transform.childCount > 0)
        {
            Destroy(ModelRoot.transform.GetChild(0).gameObject);
        }

        // weaponsoft 1, 2 and 3 take the model path, and every other value shows the icon; UAV
        // skill materials also show a skill frame chosen by quality.
        if (uibase.weaponsoft == 1 || uibase.weaponsoft == 3 || uibase.weaponsoft == 2)
        {
            ItemIcon.gameObject.SetActive(false);
            HudweaponsMode(uibase, formtype);
            if (uavskill != null) { uavskill.gameObject.SetActive(false); }
        }
        else
        {
            ItemIcon.gameObject.SetActive(true);
            ItemIcon.atlas = UITools.UpdateAtlas(uibase.spriteid);
            ItemIcon.spriteName = uibase.spriteid;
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

        // Init runs last, so the title, box button and hidden labels are applied after either
        // path.
        Init(uibase);
    }
}
