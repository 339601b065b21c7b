/*
 * Displays a weapon model in a tip window together with its name, level suffix and type icon, and
 * offers sharing when it is unlocked. Show reads the TipsUibase from param[0] and loads the
 * third-form prefab through _wpon. It then applies the material with a fixed shader and intensity
 * and places the model under ModeRoot. Hide destroys the model and releases the loaded assets.
 * Sharing waits for the end of the frame and captures most of the screen height before handing the
 * image to the platform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Combat.Enum;

public class TipsWeaponsMode : TipWinBase
{
    public GameObject CloseBtn = null;
    public GameObject ShareBtn = null;

    public Transform ModeRoot = null;
    public GameObject DirLight = null;
    public UILabel weaponName = null;
    public UISprite weaponType = null;

    public UILabel weaponTypeLab = null;
    /// <summary>
    /// Played once per Show through NGUITools at the player's sound setting; a null clip skips
    /// playback.
    /// </summary>
    public AudioClip audio = null;


    private AssetLoader.AssetUse _wpon = new AssetLoader.AssetUse();
    public override void Show(object[] param, Callback oncallback)
    {
        UIEventListener.Get(CloseBtn).onClick = OnClick;

        if (GameRunningData.Instance.ShareLock == 1)
        {
            ShareBtn.SetActive(true);
            UIEventListener.Get(ShareBtn).onClick = OnClickShare;
        }
        else
        {
            // With the share button hidden, the close button moves to x 0 and keeps its height.
            CloseBtn.transform.localPosition = new Vector3(0f, CloseBtn.transform.localPosition.y, 0f);
            ShareBtn.SetActive(false);
        }
        base.Show(param, oncallback);
        if (audio != null) { NGUITools.PlaySound(audio, SystemSetStaticData.PlayerSetSound); }

        Equipui emblemBase = null;
        // Here param[0] is the TipsUibase itself, which matches what GeneratedData writes into
        // data[0].
        TipsUibase tipsBase = param[0] as TipsUibase;
        
        if (tipsBase != null)
        {
            Equipcontainer equipcontainer = EquipTool.GetEquipcontainerDataByID(tipsBase.uibase.id);
            emblemBase = EquipTool.GetEquipuiDataByEquipForm(equipcontainer, EquipformType.Form1);            
            // Returning here also skips the type icon, the name label, DirLight and activating the
            // window.
            if (emblemBase == null)
            {
                Debug.LogWarning("鏈?壘鍒?id = " + tipsBase.uibase.id);
                return;
            }
            Object obj = _wpon.LoadAsset(AssetType.GAMEOBJECT, "ui_" + emblemBase.thirdform);
            if (obj != null)
            {
                GameObject tmpGo = Instantiate(obj) as GameObject;
                //combat上的修正参数
                Combat.SkinMgr.Model.CombatSkinWponThird tmpSkin = tmpGo.GetComponent<Combat.SkinMgr.Model.CombatSkinWponThird>();
                int pic = emblemBase.icon;
                string url = URL._uiWpon(emblemBase.picid, pic);
                string colorPath = URL._wponMaterial(emblemBase.thirdform, pic);
                tmpSkin.mt = ShaderManager.Inst.GetShaderByMaterailParam(tmpSkin.mt, colorPath, _wpon);

                //仅适用于UI的武器展示
                Equipperformance tempEquipperformance = null;
                if (equipcontainer != null)
                {
                    tempEquipperformance = EquipTool.GetEquipperformanceByEquip(equipcontainer, EquipformType.Form1, EquipperformanceType.Primary);
                }

                if (tempEquipperformance != null)
                {
                    WeaponEffectBasic tempEffect = tmpGo.GetComponent<WeaponEffectBasic>();
                    tempEffect.Init(WeaponSkinType.UI, tempEquipperformance, weaponName);
                }

                if (tmpSkin.mt != null)
                {
                    tmpSkin.UsedSkinner(tmpSkin.mt);
                    // The shader and the _Intensity value of 1.3 are applied after UsedSkinner has
                    // run on the material.
                    tmpSkin.mt.shader = Shader.Find("Welvera/Diffuse");
                    tmpSkin.mt.SetFloat("_Intensity", 1.3f);
                    // Every model uses scale 320 here; there is no per-model exception as in the
                    // shop window.
                    float varScale = 320f;
                    tmpGo.name = tmpGo.name.Replace("(Clone)", string.Empty) + "_Root";
                    tmpGo.transform.parent = ModeRoot;
                    tmpGo.transform.localScale = new Vector3(varScale, varScale, varScale);
                    tmpGo.gameObject.SetActive(true);
                    int[] tmpPos = emblemBase.exhibition;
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
                        tmpGo.transform.localRotation = tipsBase.uibase.weaponsoft == 3 ? Quaternion.Euler(0, 0, 90) : Quaternion.identity;
                    }
                }
            }
            string lvStr = string.Empty;            
            // weaponsoft and subclass are cast to WponSoft and WponType to choose the type icon
            // sprite.
            WponSoft tmpType = (WponSoft)tipsBase.uibase.weaponsoft;
            UIHandle.SetWeaponTypeIcon(tmpType, (WponType)tipsBase.uibase.subclass, weaponType);
            if (tipsBase != null)
            {
                // The level suffix gets a leading space before it is appended to the coloured
                // name.
                lvStr = " " + UITools.ParseDataToTimes(tipsBase.num, tipsBase.uibase.weaponsoft);
            }
            weaponName.text = UITools.ChangeLblTextRGB(tipsBase.uibase.quality, tipsBase.uibase.name) + lvStr;            
        }

        // DirLight is only ever switched on here; Hide leaves it untouched.
        if (DirLight != null)
        {
            DirLight.SetActive(true);
        }

        gameObject.SetActive(true);
    }

    public override void Show(object[] param)
    {
        base.Show(param);
    }

    public static object[] getPicId(TipsUibase baseItem)
    {
        if (baseItem != null)
        {
            return new object[] { baseItem };
        }
        return null;
    }

    /// <summary>
    /// Stores the item returned by getPicId into data[0], where Show reads it back as the
    /// TipsUibase.
    /// </summary>
    public static void GeneratedData(ref object[] data, TipsUibase baseItem)
    {
        object[] tmp = getPicId(baseItem);
        data[0] = tmp[0];
    }

    public override void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
    {
        UIEventListener.Get(CloseBtn).onClick -= OnClick;
        base.Show(param, onClose, oncallbakckOneParam, cancelCallbackOneParam);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        for (int i = ModeRoot.transform.childCount - 1; i >= 0; i--)
        {
            if (ModeRoot.transform.GetChild(i))
            {
                Destroy(ModeRoot.transform.GetChild(i).gameObject);
            }
        }

        // Loaded assets are released before base.Hide runs.
        _wpon.ClearAndGC();
        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        // Only detaches itself from the close button before the base click handling; no request is
        // sent.
        UIEventListener.Get(CloseBtn).onClick -= OnClick;
        base.OnClick(go);
    }

    public void OnClickShare(GameObject go)
    {
        StartCoroutine(coCaptureScreenshot());
    }
    IEnumerator coCaptureScreenshot()
    {
        // Waiting for the end of the frame lets the current frame finish rendering before the
        // capture.
        yield return new WaitForEndOfFrame();
        // The rectangle starts at 0,0 and covers the full width and 0.90625 of the height. On a
        // 1920x1080 screen that is 1920 by 978.75 pixels.
        Rect rect = new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 0.906250f);
        string path = UITools.CaptureScreenshot(rect);
        PhonePlatformEvent.PlatformShare(path);
    }

    public override void Close(bool cancle = false)
    {
        Hide();
        base.Close(cancle);
    }
}
