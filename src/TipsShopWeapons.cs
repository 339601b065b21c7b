/*
 * Shows a weapon as a 3D model in a tip window and lets the player pick the gun group it goes to.
 * Show builds one tab per available group, loads and skins the weapon model under ModeRoot, and
 * records the server id from the parameters. Clicking a tab sets curSelectClickPos through GetPos
 * and moves a highlight effect onto that tab. Closing with the close button sends the chosen
 * position together with the server id. Hide destroys the model and every tab and clears _list, so
 * each Show starts from an empty grid.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Enum;

public class TipsShopWeapons : TipWinBase
{
    public GameObject CloseBtn = null;
    public GameObject ShareBtn = null;
    public Transform ModeRoot = null;
    public GameObject DirLight = null;
    public UILabel weaponName = null;
    private AssetLoader.AssetUse _wpon = new AssetLoader.AssetUse();
    /// <summary>
    /// Server id of the shown equipment, read from param[1] in Show. It is used both to look the
    /// equipment up in OnClickcallback and in the request sent by OnClick.
    /// </summary>
    private int serverId = 0;
    /// <summary>
    /// 创建时候的枪组选择
    /// </summary>
    private int curSelectClickPos = 0;
    
    public override void Show(object[] param, Callback oncallback)
    {
        // Reset on every Show so that closing without touching a tab sends position 0.
        curSelectClickPos = 0;
        UIEventListener.Get(CloseBtn).onClick = OnClick;

        if (GameRunningData.Instance.ShareLock == 1)
        {
            ShareBtn.SetActive(true);
            UIEventListener.Get(ShareBtn).onClick = OnClickShare;
        }
        else
        {
            // Without a share button, the close button is moved to x 0 and keeps its current
            // height.
            CloseBtn.transform.localPosition = new Vector3(0f, CloseBtn.transform.localPosition.y, 0f);
            ShareBtn.SetActive(false);
        }
        base.Show(param, oncallback);
        audio.Play();
        // Tabs 0 and 1 are always created; tabs 2 to 6 depend on their own unlock flags. Indexes
        // can therefore skip: with only the fourth group unlocked the tabs are 0, 1 and 3. This is
        // why FindBtn matches on Index rather than on list position.
        for (int i = 0; i < 2; i++)
        {
            TipShopWeaponsItem tabItem = CreateTabItem(grid, itemPrefab);
            tabItem.Init(this, i);
            tabItem.onCallback = OnClickcallback;
            _list.Add(tabItem);
        }
        if (GameProData.Inst().player.me.UnlockGunGroupThree)
        {
            TipShopWeaponsItem tabItem = CreateTabItem(grid, itemPrefab);
            tabItem.Init(this, 2);
            tabItem.onCallback = OnClickcallback;
            _list.Add(tabItem);
        }
        if (GameProData.Inst().player.me.UnlockGunGroupFour)
        {
            TipShopWeaponsItem tabItem = CreateTabItem(grid, itemPrefab);
            tabItem.Init(this, 3);
            tabItem.onCallback = OnClickcallback;
            _list.Add(tabItem);
        }
        if (GameProData.Inst().player.me.UnlockGunGroupFive)
        {
            TipShopWeaponsItem tabItem = CreateTabItem(grid, itemPrefab);
            tabItem.Init(this, 4);
            tabItem.onCallback = OnClickcallback;
            _list.Add(tabItem);
        }
        if (GameProData.Inst().player.me.UnlockGunGroupSix)
        {
            TipShopWeaponsItem tabItem = CreateTabItem(grid, itemPrefab);
            tabItem.Init(this, 5);
            tabItem.onCallback = OnClickcallback;
            _list.Add(tabItem);
        }
        if (GameProData.Inst().player.me.UnlockGunGroupSeven)
        {
            TipShopWeaponsItem tabItem = CreateTabItem(grid, itemPrefab);
            tabItem.Init(this, 6);
            tabItem.onCallback = OnClickcallback;
            _list.Add(tabItem);
        }
        grid.enabled = true;
        Equipui baseEqData = null;
        // param[0] must itself be an object array with the TipsUibase first. param[1] must be a
        // boxed int, which is cast straight to the server id.
        object[] paramInfo = param[0] as object[];
        TipsUibase tipsBase = paramInfo[0] as TipsUibase;
        serverId = (int)param[1];
        if (tipsBase != null)
        {
            Equipcontainer equipcontainer = EquipTool.GetEquipcontainerDataByID(tipsBase.uibase.id);
            baseEqData = EquipTool.GetEquipuiDataByEquipForm(equipcontainer, EquipformType.Form1);
            // Returning here also skips activating the window at the end of Show.
            if (baseEqData == null)
            {
                Debug.LogWarning("未找到 id = " + tipsBase.uibase.id);
                return;
            }
            // The prefab name is "ui_" plus the third-form name. It is loaded through _wpon so
            // that Hide can release it with ClearAndGC.
            Object obj = _wpon.LoadAsset(AssetType.GAMEOBJECT, "ui_" + baseEqData.thirdform);
            if (obj != null)
            {
                GameObject tmpGo = Instantiate(obj) as GameObject;
                //combat上的修正参数
                Combat.SkinMgr.Model.CombatSkinWponThird tmpSkin = tmpGo.GetComponent<Combat.SkinMgr.Model.CombatSkinWponThird>();
                int pic = baseEqData.icon;
                string colorPath = URL._wponMaterial(baseEqData.thirdform, pic);
                // The material is resolved from the third form and the icon number, with _wpon
                // also tracking it.
                tmpSkin.mt = ShaderManager.Inst.GetShaderByMaterailParam(tmpSkin.mt, colorPath, _wpon);

                //仅适用于UI的武器展示
                Equipperformance tempEquipperformance = null;
                if (equipcontainer != null)
                {
                    tempEquipperformance = EquipTool.GetEquipperformanceByEquip(equipcontainer, EquipformType.Form1, EquipperformanceType.Primary);
                }

                // Only equipment with a Primary Form1 performance entry gets the UI effect, which
                // also receives the name label.
                if (tempEquipperformance != null)
                {
                    WeaponEffectBasic tempEffect = tmpGo.GetComponent<WeaponEffectBasic>();
                    tempEffect.Init(WeaponSkinType.UI, tempEquipperformance, weaponName);
                }

                // The model is skinned, scaled, parented and positioned only when a material was
                // obtained.
                if (tmpSkin.mt != null)
                {
                    tmpSkin.UsedSkinner(tmpSkin.mt);
                    float varScale = 320f;
                    // Models whose name contains ui_gatlingvs1 use scale 280 instead of 320.
                    if (tmpGo.name.Contains("ui_gatlingvs1"))
                    {
                        varScale = 280f;
                    }
                    // Removes the "(Clone)" suffix and appends "_Root", so "ui_x(Clone)" becomes
                    // "ui_x_Root".
                    tmpGo.name = tmpGo.name.Replace("(Clone)", string.Empty) + "_Root";
                    tmpGo.transform.parent = ModeRoot;
                    tmpGo.transform.localScale = new Vector3(varScale, varScale, varScale);
                    tmpGo.gameObject.SetActive(true);
                    int[] tmpPos = baseEqData.exhibition;
                    // exhibition gives an x,y offset. With fewer than two entries the model sits
                    // at the root's origin, and any entries after the second are ignored.
                    if (tmpPos.Length >= 2)
                    {
                        tmpGo.transform.localPosition = new Vector3(tmpPos[0], tmpPos[1], 0);
                    }
                    else
                    {
                        tmpGo.transform.localPosition = Vector3.zero;
                    }

                    if (tipsBase != null)
                    {
                        // weaponsoft 3 turns the model 90 degrees about z; every other value
                        // leaves it unrotated.
                        tmpGo.transform.localRotation = tipsBase.uibase.weaponsoft == 3 ? Quaternion.Euler(0, 0, 90) : Quaternion.identity;
                    }
                }

                string lvStr = string.Empty;
                if (tipsBase != null)
                {
                    // The suffix is built from the item count and weaponsoft. The name itself is
                    // coloured by quality.
                    lvStr = UITools.ParseDataToTimes(tipsBase.num, tipsBase.uibase.weaponsoft);
                }
                weaponName.text = UITools.ChangeLblTextRGB(tipsBase.uibase.quality, tipsBase.uibase.name) + lvStr;
            }
        }
        gameObject.SetActive(true);
    }

    public override void Show(object[] param)
    {
        base.Show(param);
    }

    /// <summary>
    /// Wraps a non-null item in a one-element array and returns null for null.
    /// </summary>
    public static object[] getBaseItem(TipsUibase baseItem)
    {
        if (baseItem != null)
        {
            return new object[] { baseItem };
        }
        return null;
    }

    /// <summary>
    /// Stores the wrapped item itself in data[0]. data needs at least one slot, and baseItem has to
    /// be non-null because the wrapper is indexed directly.
    /// </summary>
    public static void GeneratedData(ref object[] data, TipsUibase baseItem)
    {
        object[] tmp = getBaseItem(baseItem);
        data[0] = tmp[0];
    }

    public override void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
    {
        // Removes the OnClick handler from the close button before the base Show runs. The close
        // button then doesn't run this class's OnClick unless the handler is attached again.
        UIEventListener.Get(CloseBtn).onClick -= OnClick;
        base.Show(param, onClose, oncallbakckOneParam, cancelCallbackOneParam);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        // Children are walked from the last index down and each one is destroyed, which removes
        // the model created in Show.
        for (int i = ModeRoot.transform.childCount - 1; i >= 0; i--)
        {
            if (ModeRoot.transform.GetChild(i))
            {
                Destroy(ModeRoot.transform.GetChild(i).gameObject);
            }
        }

        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            if (grid.transform.GetChild(i))
            {
                Destroy(grid.transform.GetChild(i).gameObject);
            }
        }
        // _list is emptied along with the destroyed tabs, so the next Show refills it from
        // scratch.
        _list.Clear();

        base.Hide();
        _wpon.ClearAndGC();
    }

    protected override void OnClick(GameObject go)
    {
        // Sends curSelectClickPos with serverId. That value is 0 by default, or whatever GetPos
        // returned for the last tab click, which is -1 when nothing matched. The handler is then
        // detached from the close button.
        new NetSendGunGroupData(curSelectClickPos, serverId);
        UIEventListener.Get(CloseBtn).onClick -= OnClick;
        base.OnClick(go);
    }

    public void OnClickShare(GameObject go)
    {
        // Captures a screenshot under the name tipsweaponsmode.png and passes the returned path to
        // the platform share call.
        string captruePath= UITools.CaptureScreenshot("tipsweaponsmode.png");

        PhonePlatformEvent.PlatformShare(captruePath);
    }

    public override void Close(bool cancle = false)
    {
        Hide();
        base.Close(cancle);
    }

    /// <summary>
    /// Scans the gun group table for an entry whose group equals Tab and whose position equals
    /// weapon.weaponsPos, and returns that entry's id. Example: Tab 2 with weaponsPos 1 returns the
    /// id of the group-2, position-1 entry. A null weapon, a null table or no match all give -1.
    /// </summary>
    public int GetPos(CSEquipData weapon, int Tab)
    {
        int pos = -1;
        if (weapon != null)
        {
            Dictionary<int, Gungroup> dic = Combat.VirtualData.Inst.Gungroup.dic;
            if (dic != null)
            {
                foreach (Gungroup gun in dic.Values)
                {
                    if (gun.group == Tab && gun.position == weapon.weaponsPos)
                    {
                        return gun.id;
                    }
                }
            }
        }
        return pos;
    }

    private GameObject _effectObj = null;
    /// <summary>
    /// The prefab is loaded and instantiated only when no effect exists yet or its name differs.
    /// Otherwise the existing one is reused. The index argument only selects the tab it is attached
    /// to.
    /// </summary>
    public void ShowEffect(int index)
    {
        string name = "board_square_sao1";
        if (_effectObj == null || _effectObj.name != name)
        {
            if (_effectObj != null)
            {
                Destroy(_effectObj);
            }

            GameObject prefab = Resources.Load("Hud/Effect/" + name) as GameObject;
            _effectObj = (GameObject)Instantiate(prefab.gameObject);
            Resources.UnloadUnusedAssets();
        }

        // The effect is switched off while it is reparented under the tab and reset to unit scale,
        // identity rotation and zero offset, then switched back on.
        _effectObj.gameObject.SetActive(false);
        // When no tab has this Index, FindBtn returns null and the effect ends up at the scene
        // root.
        _effectObj.transform.parent = FindBtn(index);
        _effectObj.transform.localScale = Vector3.one;
        _effectObj.transform.localRotation = Quaternion.identity;
        _effectObj.transform.localPosition = Vector3.zero;
        _effectObj.name = name;
        _effectObj.gameObject.SetActive(true);
    }
    public Transform FindBtn(int id)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            if (id == _list[i].Index)
            {
                return _list[i].transform;
            }
        }
        return null;
    }
    private void OnClickcallback(int Index)
    {
        // The equipment is looked up again on every tab click. If it is missing, the previous
        // position is kept but the highlight still moves.
        CSEquipData item = ServerEquipData.Inst().GetCsEquipDataById(serverId);
        if (item != null)
        {
            curSelectClickPos = GetPos(item, Index);
        }
        ShowEffect(Index);
    }

    public TipShopWeaponsItem itemPrefab;
    public UIGrid grid;
    private List<TipShopWeaponsItem> _list = new List<TipShopWeaponsItem>();
    /// <summary>
    /// Instantiates the tab prefab under the grid at unit scale and active. Init and the callback
    /// are set by the caller.
    /// </summary>
    TipShopWeaponsItem CreateTabItem(UIGrid grid, TipShopWeaponsItem labGameobj)
    {
        TipShopWeaponsItem item = Instantiate(itemPrefab) as TipShopWeaponsItem;
        item.transform.parent = grid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.gameObject.SetActive(true);
        return item;
    }
}
