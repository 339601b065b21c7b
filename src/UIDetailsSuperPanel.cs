/*
 * Shows a weapon chosen from the current shop node. A right-hand tab list comes from
 * ProxyShopStore.Instance.CurNodeShop, and a detail area holds the name, buy part, buffs, brief,
 * attributes or description, and a spinning 3D model. InitData stores the entry in _shopdata and
 * resolves a Uibase, then UpdataUI redraws every part. UpdataUI and InitRightMenu both read
 * _shopdata, so InitData must run before them or before DrawNode. Clicking a tab looks up its shop
 * entry by the tab's Index and reruns InitData. The return button only invokes onCallback.
 */
using UnityEngine;
using Combat.SkinMgr;
using Combat.SkinMgr.Model;
using Combat.Enum;
using CSUI;

public class UIDetailsSuperPanel : UIDetailsPanelBase
{
    private ShopData _shopdata;

    public Callback onCallback;

    public GameObject btnReturn;

    public UIGrid Grid;
    public GameObject Lab;

    public GameObject PM;
    public UILabel PmLevel;


    public UISprite suliLogo;

    public UIButton weaponvideo;

    public UILabel SuperGunName;

    public UILabel TopTitle;

    private Uibase uibase = new Uibase();

    public UILabPart LabPart = new UILabPart();
    public UIBuffPart BuffPart = new UIBuffPart();

    private SaleType _type = SaleType.SuperWeapon;

    /// <summary>
    /// Asset handle for the shown model; cleared before each load so it holds only the current
    /// model's assets.
    /// </summary>
    private AssetLoader.AssetUse _wpon = new AssetLoader.AssetUse();

    /// <summary>
    /// Video id taken from the current item's Equipui; while empty the video button does nothing.
    /// </summary>
    private string weaponvideostr = string.Empty;

    /// <summary>
    /// Destroy is deferred to the end of the frame, so childCount stays steady through the loop and
    /// the old tabs sit beside the new ones until then.
    /// </summary>
    public void DrawNode()
    {
        if (Grid.transform.childCount > 0)
        {
            for (int i = 0; i < Grid.transform.childCount; i++)
            {
                Destroy(Grid.transform.GetChild(i).gameObject);
            }
        }
        InitRightMenu();
    }

    public void InitData(ShopData shopdata)
    {
        if (shopdata != null)
        {
            TopTitle.text = shopdata.TopTitle;
            _shopdata = shopdata;

            EquipTool.GetUIBaseByID(_shopdata.ItemID, ref uibase);
            UpdataUI(uibase);
        }
        // The return handler is assigned on every call, even when shopdata is null.
        UIEventListener.Get(btnReturn).onClick = delegate(GameObject caller)
        {
           OnCallback();
        };
    }

    private void Update()
    {
        // BriefPart is ticked once per frame.
        BriefPart.OnUpdate();
    }

    protected override void UpdataUI(Uibase uibase)
    {
        // Every part is hidden first; ShowORHide then brings back only those this item needs.
        for (int i = 0; i < PartList.Length; i++)
        {
            PartList[i].SetActive(false);
        }

        SuperGunName.text = uibase.name;

        if (weaponvideo != null)
        {
            Equipui eqdata = EquipTool.GetEquipuiDataByEquip(uibase.id);
            if (eqdata != null)
            {
                // A video value of "0" hides the button and any other value is kept for
                // OnClickOpenVideo; if Equipui is missing, the button and weaponvideostr keep the
                // previous item's state.
                if (string.Compare(eqdata.video, "0") == 0)
                {
                    weaponvideo.gameObject.SetActive(false);
                }
                else
                {
                    weaponvideostr = eqdata.video;
                    weaponvideo.gameObject.SetActive(true);
                }
            }
            UIEventListener.Get(weaponvideo.gameObject).onClick = OnClickOpenVideo;
        }

        ShowORHide(DetailsPanelPart.buyPart);
        LabPart.InitData();
        // Both branches fill the buy part; a CanBuy of 2 only hides its grid.
        if (_shopdata.CanBuy != 2)
        {
            BuyPart.InitData(_shopdata, uibase);
            BuyPart.Grid.gameObject.SetActive(true);
        }
        else
        {
            BuyPart.InitData(_shopdata, uibase);
            BuyPart.Grid.gameObject.SetActive(false);
        }

        if (PM != null)
        {
            PM.SetActive(_shopdata.LimitType == 3 ? true : false);
            PmLevel.text = _shopdata.LimitParam.ToString();
        }


        if (suliLogo != null)
        {
            this.suliLogo.gameObject.SetActive(false);
            Equipcontainer ec =  EquipTool.GetEquipcontainerDataByID(uibase.id);
            if (ec != null && ec.Suitid >= 101)
            {
                Equipui eqdata = EquipTool.GetEquipuiDataByEquip(uibase.id);
                if (eqdata != null)
                {
                    string suspname = UIHandle.GetWeaponsQualifyingSuperLogo(eqdata.qualityclass);
                    if (suspname != string.Empty && suspname != null)
                    {
                        suliLogo.spriteName = suspname;

                        suliLogo.atlas = UITools.UpdateAtlas(suspname);
                        this.suliLogo.gameObject.SetActive(true);
                    }
                }

            }
        }
        BuffPart.InitData(uibase.id);

        BriefPart.InitData(uibase);
        // weaponsoft values 1, 2, 3, 4, 7 and 8 use the attribute part at PartList[0]; every other
        // value uses the description part at PartList[3].
        if ((uibase.weaponsoft == 1 || uibase.weaponsoft == 3 || uibase.weaponsoft == 2 || uibase.weaponsoft == 7 || uibase.weaponsoft == 8||uibase.weaponsoft ==4))
        {
            ShowORHide(DetailsPanelPart.attributePart);
            UIattributePart attributePartController = PartList[0].GetComponent<UIattributePart>();
            if (attributePartController != null)
            {
                attributePartController.ShowItemData(uibase);
            }
        }
        else
        {
            ShowORHide(DetailsPanelPart.desPart);
            UIDesPart desPartController = PartList[3].GetComponent<UIDesPart>();
            if (desPartController != null)
            {
                desPartController.InitData(uibase);
            }
        }
        // Only the first child of ModelRoot is destroyed before the new model is added.
        if (ModelRoot.childCount > 0)
        {
            Destroy(ModelRoot.GetChild(0).gameObject);
        }
        HudweaponsMode(uibase);
    }

    /// <summary>
    /// Loads the prefab named ui_ plus the form's thirdform, applies the material from
    /// URL._wponMaterial for thirdform and icon, and adds the primary performance effect when there
    /// is one. It then places the model under ModelRoot with a looping spin. It returns without a
    /// model if the form's Equipui is missing or the asset does not load.
    /// </summary>
    public void HudweaponsMode(Uibase uibase, EquipformType formtype = EquipformType.Form1)
    {
        Equipui ui = null;
        Equipcontainer ec = EquipTool.GetEquipcontainerDataByID(uibase.id);
        ui = EquipTool.GetEquipuiDataByEquipForm(ec, formtype);
        if (ui == null)
        {
            Debug.LogWarning("未找到 id = " + uibase.id);
            return;
        }
        _wpon.ClearAndGC();
        UnityEngine.Object wponmodel = _wpon.LoadAsset(AssetType.GAMEOBJECT, "ui_" + ui.thirdform);
        if (wponmodel != null)
        {
            GameObject go = (GameObject)Instantiate(wponmodel);
            CombatSkinWponThird attr = go.GetComponent<CombatSkinWponThird>();

            int wponcolor = ui.icon;

            string matstr = URL._wponMaterial(ui.thirdform, wponcolor);
            attr.mt = ShaderManager.Inst.GetShaderByMaterailParam(attr.mt, matstr, _wpon);

            Equipperformance ep = null;
            if (ec != null)
            {
                ep = EquipTool.GetEquipperformanceByEquip(ec, EquipformType.Form1, EquipperformanceType.Primary);
            }

            if (ep != null)
            {
                WeaponEffectBasic effect = go.GetComponent<WeaponEffectBasic>();

                effect.Init(WeaponSkinType.UI, ep, ModelBg);
            }

            if (attr.mt != null)
            {
                attr.UsedSkinner(attr.mt);

                attr.mt.shader = Shader.Find("Welvera/Diffuse");
                attr.mt.SetFloat("_Intensity", 1.3f);

                // The model is scaled by 320; the same variable is then reused as the particle
                // divisor 1.375.
                float gsacale = 320.0f;
                float atlasscale = 1.375f;
                go.name = go.name.Replace("(Clone)", string.Empty) + "_Root";
                go.transform.parent = ModelRoot;
                go.transform.localScale = new Vector3(gsacale, gsacale, gsacale);
                go.gameObject.SetActive(true);
                gsacale = atlasscale;
                ParticleSystem[] particleSystem = go.GetComponentsInChildren<ParticleSystem>();
                // IndexOf above 0 needs zeus after the name's first character; each matching
                // particle system has its startSize divided by 1.375, e.g. 2.75 becomes 2.0, while
                // briefly disabled.
                if (go.name.IndexOf("zeus") > 0 && particleSystem != null && particleSystem.Length > 0)
                {
                    foreach (ParticleSystem particle in particleSystem)
                    {
                        particle.gameObject.SetActive(false);
                        float a = particle.startSize / gsacale;
                        particle.startSize = a;
                        particle.gameObject.SetActive(true);
                    }
                }

                int[] pos = ui.exhibition;
                // ModelRoot turns about Y from -90 to 270 degrees, a full turn every 8 seconds,
                // looping.
                TweenRotation turn = ModelRoot.GetComponent<TweenRotation>();
                turn.enabled = true;
                turn.from = new Vector3(0, -90, 0);
                turn.to = new Vector3(0, 270, 0);
                turn.duration = 8.0f;
                turn.style = UITweener.Style.Loop;

                // exhibition supplies the x and y offset; with fewer than two values the model
                // sits at the origin.
                if (pos.Length >= 2)
                {
                    go.transform.localPosition = new Vector3(pos[0], pos[1], 0);

                }
                else
                {
                    go.transform.localPosition = Vector3.zero;
                }

                if (uibase != null)
                {
                    // weaponsoft 3 is rolled 90 degrees about Z; every other value keeps the
                    // identity rotation.
                    go.transform.localRotation = uibase.weaponsoft == 3 ? Quaternion.Euler(0.0f, 0.0f, 90.0f) : Quaternion.identity;
                }
                // Layer 23 is set on the root object only, not on its children.
                go.layer = 23;
            }
        }
    }

    /// <summary>
    /// Each shop entry in the current node becomes a tab whose label is the Equipui abbreviation
    /// and whose Index is its ShopID; a null node array leaves the grid empty.
    /// </summary>
    private void InitRightMenu()
    {
        if (ProxyShopStore.Instance.CurNodeShop == null)
        {
            return;
        }
        for (int i = 0; i < ProxyShopStore.Instance.CurNodeShop.Length; ++i)
        {
            ShopData item = ProxyShopStore.Instance.CurNodeShop[i];

            UIItemelement element = ShopUtility.CreateTabItem(Grid, this.Lab);

            Uibase uibase = new Uibase();

            Equipui eqdata = EquipTool.GetEquipuiDataByEquip(item.ItemID);
            if (eqdata == null)
            {
                continue;
            }
            element.InitShow(eqdata.abbreviation, Click);
            element.InitData(item.ShopID, null);
            element.InitSuitlogo("0");
            
            // The tab matching the current entry's ShopID starts toggled on.
            if (item.ShopID == _shopdata.ShopID)
            {
                element.GetComponent<UIToggle>().value = true;
            }
        }
        Grid.repositionNow = true;
    }

    /// <summary>
    /// element.Index holds the ShopID set in InitRightMenu, so the entry is fetched by shop id,
    /// redrawn, its toggle set, and the model manager asked for Form1 of the item.
    /// </summary>
    private void Click(GameObject go)
    {
        UIItemelement element = go.GetComponent<UIItemelement>();
        ShopData item = ProxyShopStore.Instance.GetShopDataByShopId(element.Index);

        if (item != null)
        {
            InitData(item);
            element.GetComponent<UIToggle>().value = true;

            UIModelManager.Instance.UpdateModel(item.ItemID, EquipformType.Form1);
        }
    }

    private void OnClickOpenVideo(GameObject go)
    {
        // Opens the video through the platform only when a video id was stored.
        if (weaponvideostr!=string.Empty)
        {
            PhonePlatformEvent.PlatformOpenNDVideo(weaponvideostr);
        }
    }

    /// <summary>
    /// Not an override of any base method; it only invokes onCallback when one is set.
    /// </summary>
    private void OnCallback()
    {
        if (onCallback != null)
        {
            this.onCallback();
        }
    }
}
