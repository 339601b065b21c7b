/*
 * Builds and runs an in-battle screen where the player moves and pinch-scales battle controls and
 * saves the layout under their player ID. Init borrows the battle atlas and font from the fight
 * window and builds a panel under the pop-up root. It creates one GameObject per custom UI config
 * entry, adds save, default and cancel buttons, applies the saved layout and adds a full-screen
 * mask that reads pinches. Presses and drags on a control are forwarded to that mask, whose factor
 * scales the last pressed control. Save, cancel and player death all destroy the hierarchy and end
 * in Dispose.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;

public class winHotCustomUI : System.IDisposable
{
    public static winHotCustomUI Instance;

    UIButton btnCancel;

    public GameObject customRoot;

    GameObject customPVPRoot;

    Font useFont;

    List<string> keys;

    Dictionary<string, GameObject> _dicObj;

    /// <summary>
    /// Control last pressed; pinch scaling is applied to it.
    /// </summary>
    winCustomUIObject _seleteObj;

    winCustomUIMask _mask;

    /// <summary>
    /// Bounds for pinch scaling: factors above 1.5 become 1.5, and factors at or below 0.5 become
    /// 0.5.
    /// </summary>
    private float _scaleMax = 1.5f;

    private float _scaleMin = 0.5f;

    /// <summary>
    /// Drag bounds handed to each winCustomUIObject. This pair depends on Screen.width when the
    /// instance is created: a width of 1280 gives x from -1180 to 1180.
    /// </summary>
    private Vector2 _normalPositionMax = new Vector2(Screen.width - 100, 300);
    private Vector2 _normalPositionMin = new Vector2(-Screen.width + 100, -276);

    /// <summary>
    /// BtnShoot and TouchMobileMove get their own bounds; every other customizable control uses the
    /// normal pair.
    /// </summary>
    private Vector2 _firePositionMax = new Vector2(560, 300);
    private Vector2 _firePositionMin = new Vector2(0, - 300);

    private Vector2 _moveMotorPositionMax = new Vector2(0, 154);
    private Vector2 _moveMotorPositionMin = new Vector2(-560, -276);

    /// <summary>
    /// winCustomUI 的初始化函数
    /// </summary>
    public void Init()
    {
        Instance = this;
        EventNotify.Add(EventID.PlayerDie, PlayerDie);
        // Tells listeners that customization is on; the matching false is broadcast when the
        // screen is torn down.
        EventNotify.Broadcastmsg(EventID.FightUICustomStatus, true);

        // If the fight window is not open, it is shown just long enough to read its atlas and
        // font, then hidden again.
        bool pendingShow = false;
        UIBaseWindow fight = UIManager.GetInstance().GetGameWindow(HudType.winFightUIManage);
        if (fight == null)
        {
            pendingShow = true;
            UIManager.GetInstance().ShowWindow(HudType.winFightUIManage, null);
            
        }
        fight = UIManager.GetInstance().GetGameWindow(HudType.winFightUIManage);
        if (fight != null)
        {
            UIFightController[] array = fight.GetComponentsInChildren<UIFightController>();
            bool isLoaded = false;
            bool isGetFont = false;
            for (int i = 0; i < array.Length; i++)
            {
                UIFightController controller = array[i];
                if (controller != null)
                {
                    //和战图集
                    UISprite[] sprites = controller.GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < sprites.Length; j++)
                    {
                        UIAtlas atlas = sprites[j].atlas;
                        // The first sprite whose atlas name contains "batt" registers that atlas
                        // in AssetCache under "batt"; Dispose removes it again.
                        if (atlas != null && atlas.name.Contains("batt"))
                        {
                            AssetCache.Inst.AddUIAtlas("batt", atlas);
                            isLoaded = true;
                            break;
                        }
                    }
                    //加载字体
                    if (controller.btnPick.des != null)
                    {
                        useFont = controller.btnPick.des.trueTypeFont;
                        isGetFont = true;
                    }
                    if (isLoaded && isGetFont)
                    {
                        break;
                    }
                }
            }
        }
        if (pendingShow)
        {
            UIManager.GetInstance().HideWindow(HudType.winFightUIManage, null);
        }

        //初始化数据
        keys = new List<string>();
        // Both collections must exist before InitPVPCustomUI fills them; Dispose clears and drops
        // them.
        _dicObj = new Dictionary<string, GameObject>();
        //初始化 GameObject
        Transform winRepair = UIManager.GetInstance().GetTargetRoot(UIWindowType.PopUp);
        customRoot = new GameObject("winCustomUI");
        HotUpdateUITool.ChangeParent(customRoot.transform, winRepair);
        HotUpdateUITool.InitPanel(customRoot, 31);
        //初始化框
        GameObject root = new GameObject("Root");
        HotUpdateUITool.ChangeParent(root.transform, customRoot.transform);

        GameObject rootNew = new GameObject("winCustomUI");
        HotUpdateUITool.ChangeParent(rootNew.transform, root.transform);
        //初始化PVP的控件容器
        customPVPRoot = new GameObject("CustomPVPRoot");
        HotUpdateUITool.ChangeParent(customPVPRoot.transform, rootNew.transform);
        // Order matters. LoadUserCustom needs the controls that InitPVPCustomUI puts in _dicObj,
        // and the button labels use the font found above.
        InitPVPCustomUI(customPVPRoot);
        InitPVPBtns(customPVPRoot);
        //初始化数据
        LoadUserCustom();
        //初始化背景
        InitBg(customPVPRoot);
    }

    /// <summary>
    /// pvp自定义UI
    /// </summary>
    public void InitPVPCustomUI(GameObject root)
    {
        // Keys follow the config's enumeration order, and this same list drives loading, default
        // and save.
        keys.Clear();
        keys.AddRange(XmlsManager.Inst.CustomUIXToData.List.Keys);
        _dicObj.Clear();
        for (int i = 0; i < keys.Count; i++)
        {
            CustomUIData uiData = XmlsManager.Inst.CustomUIXToData.List[keys[i]];

            GameObject obj = new GameObject(uiData.name);
            HotUpdateUITool.ChangeParent(obj.transform, root.transform);
            // The default position is worked out from the config anchor and position;
            // LoadUserCustom may replace it with the player's saved value.
            Vector3 pos = UIFight.UIDefault.CalculateLocalPos(uiData.anchor, uiData.position);
            obj.transform.localPosition = pos;
            obj.transform.localScale = uiData.scale;
            BoxCollider collider = obj.AddComponent<BoxCollider>();
            collider.size = uiData.colliderSize;

            // Only entries with customAble 1 get a winCustomUIObject with drag bounds; the others
            // stay where they are placed.
            if (uiData.customAble == 1)
            {
                winCustomUIObject customUIObj = obj.AddComponent<winCustomUIObject>();
                if (uiData.name.Equals("BtnShoot"))
                {
                    customUIObj.Init(_firePositionMax, _firePositionMin, uiData.colliderSize, CustomSeleteCallBack);
                }
                else if (uiData.name.Equals("TouchMobileMove"))
                {
                    customUIObj.Init(_moveMotorPositionMax, _moveMotorPositionMin, uiData.colliderSize, CustomSeleteCallBack);
                }
                else
                {
                    customUIObj.Init(_normalPositionMax, _normalPositionMin, uiData.colliderSize, CustomSeleteCallBack);
                }
                customUIObj.DragCallBack = CustomObjOnDrag;
            }

            // Names must be unique, because Dictionary.Add throws on a second entry with the same
            // name.
            _dicObj.Add(uiData.name, obj);

            for (int j = 0; j < uiData.children.Count; j++)
            {
                CustomUIChildData child = uiData.children[j];
                // Child type 1 builds a sprite named by value and type 2 a label showing value;
                // other types add nothing.
                if (child.type == 1)//图片
                {
                    UISprite spr = HotUpdateUITool.InitSprite(obj,child.value,child.position,child.scale,child.depth, child.sliced, child.size);
                    // For a child whose pivot is not centre, the pivot is set and then the
                    // configured position is applied again.
                    if (child.pivot != UIWidget.Pivot.Center)//有Pivot示数
                    {
                        spr.pivot = child.pivot;
                        spr.transform.localPosition = child.position;
                    }
                }
                else if (child.type == 2)//文字
                {
                    HotUpdateUITool.InitLabel(obj, useFont, child.value, child.position, child.depth, child.size,child.color);
                }
            }
        }
    }

    /// <summary>
    /// 初始化PVP按钮
    /// </summary>
    public void InitPVPBtns(GameObject root)
    {
        GameObject container = new GameObject("Btns");
        HotUpdateUITool.ChangeParent(container.transform, root.transform);
        //保存按钮
        UIButton btnSave = HotUpdateUITool.InitBtn(container, "batt_6_btn_cz", new Vector2(120f, 60f));
        // All three buttons share y 283 and a 120x60 sliced sprite. They sit at x 125, 0 and -128,
        // each with a centred label at depth 1.
        btnSave.transform.localPosition = new Vector3(125f, 283f);
        UIEventListener.Get(btnSave.gameObject).onClick = OnClickSave;
        HotUpdateUITool.InitLabel(btnSave.gameObject, useFont, LanguageManager.GetText("WINCUSTOMUI_LABEL_SAVE"), new Vector3(0, 0, 0), 1, new Vector2(104, 26), Color.white);
        //默认按钮
        UIButton btnDefault = HotUpdateUITool.InitBtn(container, "batt_6_btn_cz_blue", new Vector2(120f, 60f));
        btnDefault.transform.localPosition = new Vector3(0, 283f);
        UIEventListener.Get(btnDefault.gameObject).onClick = OnClickDefault;
        HotUpdateUITool.InitLabel(btnDefault.gameObject, useFont, LanguageManager.GetText("WINCUSTOMUI_LABEL_DEFAULT"), new Vector3(0, 0, 0), 1, new Vector2(104, 26), Color.white);
        //取消按钮
        btnCancel = HotUpdateUITool.InitBtn(container, "batt_6_btn_cz_blue", new Vector2(120f, 60f));
        btnCancel.transform.localPosition = new Vector3(-128f, 283f);
        UIEventListener.Get(btnCancel.gameObject).onClick = OnClickCancel;
        HotUpdateUITool.InitLabel(btnCancel.gameObject, useFont, LanguageManager.GetText("WINCUSTOMUI_LABEL_CANCEL"), new Vector3(0, 0, 0), 1, new Vector2(104, 26), Color.white);
        // Registers the cancel button with PhoneEscapeHandle using its "OnClick" handler;
        // OnClickCancel unregisters it.
        PhoneEscapeHandle.OpenSub(btnCancel, "OnClick", null, null, HudType.WindowID_Invaild);
    }

    /// <summary>
    /// 初始化背景事件
    /// </summary>
    public void InitBg(GameObject root)
    {
        GameObject bgMaskRoot = new GameObject("bgMask");
        HotUpdateUITool.ChangeParent(bgMaskRoot.transform, root.transform);
        //背景遮罩
        UISprite mask = HotUpdateUITool.InitSprite(bgMaskRoot, "batt_6_board_list_head", Vector3.zero, Vector3.one, -2, 1, new Vector2(1920,1080));
        UISpriteData data = mask.GetAtlasSprite();
        data.borderLeft = 1;
        data.borderRight = 1;
        data.borderBottom = 1;
        data.borderTop = 1;
        mask.width = 1980;
        mask.height = 1080;
        mask.MakePixelPerfect();
        // The mask passes pinch factors to CustomScaleCallback. Its collider is fitted to the
        // sprite, so touches anywhere on it reach the mask.
        _mask = mask.gameObject.AddComponent<winCustomUIMask>();
        _mask.Init(CustomScaleCallback);
        mask.gameObject.AddComponent<BoxCollider>();
        mask.ResizeCollider();
        //横线
        GameObject lineHoriZontal = new GameObject("lineOne");
        HotUpdateUITool.ChangeParent(lineHoriZontal.transform, root.transform);
        UISprite line = HotUpdateUITool.InitSprite(lineHoriZontal, "batt_6_decorate_yellowLine", Vector3.zero, Vector3.one, -1, 1, new Vector2(980,2));
        UISpriteData lineData = line.GetAtlasSprite();
        lineData.borderLeft = 20;
        lineData.borderRight = 20;
        lineData.borderBottom = 1;
        lineData.borderTop = 1;
        line.width = 980;
        line.height = 2;
        line.MakePixelPerfect();
        //竖线
        GameObject lineVer = Object.Instantiate(lineHoriZontal) as GameObject;
        HotUpdateUITool.ChangeParent(lineVer.transform, root.transform);
        lineVer.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
        UISprite spr = lineVer.GetComponentInChildren<UISprite>();
        spr.width = 480;
        spr.MakePixelPerfect();
    }

    /// <summary>
    /// 加载自定义UI的偏移
    /// </summary>
    public void LoadUserCustom()
    {
        // Loads the saved layout under the player's ID, then asks it for each control's position
        // and scale, passing in the config values already set.
        UIFight.UIDefault.Load(GameProData.Inst().player.me.playerID.ToString());
        for (int i = 0; i < keys.Count; i++)
        {
            string key = keys[i];
            if (_dicObj.ContainsKey(key))
            {
                GameObject obj = _dicObj[key];
                obj.transform.localPosition = UIFight.UIDefault.GetLocalPosition(key, obj.transform.localPosition);
                obj.transform.localScale = UIFight.UIDefault.GetLocalScale(key, obj.transform.localScale);
            }
        }
    }

    /// <summary>
    /// 玩家死亡
    /// </summary>
    private void PlayerDie()
    {
        // Death ends customization the same way cancel does, but without showing the settings
        // window.
        GameObject.Destroy(customRoot);

        EventNotify.Broadcastmsg(EventID.FightUICustomStatus, false);
        Close();
        
    }

    /// <summary>
    /// Obj移动回调
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isDown"></param>
    private void CustomSeleteCallBack(winCustomUIObject obj,bool isDown)
    {
        // Remembers the pressed control and feeds the press to the mask, so a second finger can
        // start a pinch while a control is held.
        _seleteObj = obj;
        if (_mask != null)
        {
            _mask.OnCurtomPress(null, isDown);
        }
    }

    /// <summary>
    /// 触摸以后也可以触发Mask
    /// </summary>
    private void CustomObjOnDrag()
    {
        if (_mask != null)
        {
            // Drags on a control also reach the mask, so the pinch keeps updating while the
            // control is held.
            _mask.OnCurtomDrag(null, Vector2.zero);
        }
    }

    /// <summary>
    /// 缩放回调
    /// </summary>
    /// <param name="scaleValue"></param>
    private void CustomScaleCallback(float scaleValue)
    {
        if (_seleteObj != null)
        {
            //控制 scale 的范围
            if (scaleValue > _scaleMax)
            {
                scaleValue = _scaleMax;
            }

            if (scaleValue <= _scaleMin)
            {
                scaleValue = _scaleMin;
            }

            // The factor replaces the scale outright instead of multiplying it: a pinch from 200
            // to 300 pixels sets scale 1.5 whatever it was before. With the clamp, 2.0 becomes 1.5
            // and 0.4 becomes 0.5.
            _seleteObj.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
        }
    }


    /// <summary>
    /// 默认自定义UI点击
    /// </summary>
    /// <param name="clickObj"></param>
    private void OnClickDefault(GameObject clickObj)
    {
        // Resets every control to its config anchor position and to the config scale multiplied by
        // UIAdaption.Scale; nothing is stored until Save is clicked.
        for (int i = 0; i < keys.Count; i++)
        {
            CustomUIData uiData = XmlsManager.Inst.CustomUIXToData.List[keys[i]];
            if (_dicObj.ContainsKey(keys[i]))
            {
                Vector3 pos = UIFight.UIDefault.CalculateLocalPos(uiData.anchor, uiData.position);
                _dicObj[keys[i]].transform.localPosition = pos;
                _dicObj[keys[i]].transform.localScale = uiData.scale * UIAdaption.UIAdaption.Scale;
            }
        }
    }

    /// <summary>
    /// 保存自定义UI点击
    /// </summary>
    /// <param name="clickObj"></param>
    private void OnClickSave(GameObject clickObj)
    {
        // Copies every control's current position and scale into UIFight.UIDefault, writes them
        // under the player's ID, then closes through the cancel path.
        for (int i = 0; i < keys.Count; i++)
        {
            UIFight.UIDefault.SetLocalPosition(keys[i], _dicObj[keys[i]].transform.localPosition);
            UIFight.UIDefault.SetLocalScale(keys[i], _dicObj[keys[i]].transform.localScale);
        }
        UIFight.UIDefault.SaveCustomUI(GameProData.Inst().player.me.playerID.ToString(), keys);
        OnClickCancel(null);
    }

    /// <summary>
    /// 取消自定义UI点击
    /// </summary>
    /// <param name="clickObj"></param>
    private void OnClickCancel(GameObject clickObj)
    {
        // Destroys the built hierarchy, turns customization off, lets the PVP code react and
        // reopens the settings window before releasing data.
        GameObject.Destroy(customRoot);
        EventNotify.Broadcastmsg(EventID.FightUICustomStatus, false);

        PhotonTool.pvp.OnOpenOtherWin();
        UIManager.GetInstance().ShowWindow(HudType.WinSetting, null);

        Close();
        PhoneEscapeHandle.RemoveSub(btnCancel);
    }

    public void Close() 
    {
        Dispose();
    }

    public void Dispose() { 
        // Unsubscribes from player death and drops the font, both collections and the borrowed
        // atlas; Close makes the same call.
        EventNotify.Release(EventID.PlayerDie, PlayerDie);
        useFont = null;
        keys.Clear();
        keys = null;
        _dicObj.Clear();
        _dicObj = null;
        AssetCache.Inst.RemoveAtlas("batt");
    }

}
