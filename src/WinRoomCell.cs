/*
 * List cell for the room-creation menu. It shows either a mode category or a single mode,
 * depending on which Init overload runs, and keeps that choice in _vType. The category form takes
 * its label from localized MODES_TYPE_NAME keys and its icon from sprite tables indexed by the
 * enum value. The mode form shows the mode's name, a fire marker, a lock and a badge. Selection
 * changes recolour the label, and a click passes the category or mode to the callback given to the
 * matching Init.
 */
using System;
using UnityEngine;
using CSUI.Core;

public class WinRoomCell : WinCustomCell
{
    #region status
    public enum LuckRangeType
    {
        Extreme, Diamond, Material
    }

    public enum RoomType
    {
        Type,
        Mode,
        MPMark
    }

    /// <summary>
    /// Each value's ordinal indexes the icon tables and builds the name key, so reordering the
    /// values changes labels and icons.
    /// </summary>
    public enum RoomTypeList
    {
        HOT_NEW,
        Expand,
        Anni,
        Competitive,
        Novice,
        Casual,
        Special,
        Duel ,
        Zom,
        None
    }
    #endregion
    #region child
    public UISprite Icon;
    public UISprite Lock;
    public GameObject EffectArchor;
    public GameObject ModeItemEffect;
    #endregion
    #region var not child
    /// <summary>
    /// On click, only the callback that matches _vType is used.
    /// </summary>
    System.Action<RoomTypeList> _typeCallBack;
    System.Action<Modelist> _modeCallBack;
    RoomTypeList _type;
    public UISprite logo;
    public GameObject fireLogo;
    Modelist _mode;
    RoomType _vType;
    #endregion
    #region 外部方法
    public RoomTypeList Type
    {
        get { return _type; }
        set { _type = value; }
    }
    public Modelist Mode
    {
        get { return _mode; }
        set { _mode = value; }
    }
    #endregion

    #region 函数
    /// <summary>
    /// Sets the view type to category, so clicks go to callBack with this type. Vietnamese layouts
    /// centre the label and shift it.
    /// </summary>
    public void Init(RoomTypeList type, System.Action<RoomTypeList> callBack)
    {
        Init();
        _vType = RoomType.Type;
        _typeCallBack = callBack;
        _type = type;
        cellName.text = ModeNameByType((int)_type);
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            var wid = cellName.GetComponent<UIWidget>();
            if (wid != null)
            {
                wid.pivot = UIWidget.Pivot.Center;
            }
            cellName.transform.localPosition = new Vector3(36f, 0f, 0f);
        }
        if (Icon != null)
        {
            if (LanguageManager.CurrentLanguage == Language.viVn)
            {
                // The index is the enum ordinal, so each sprite array needs an entry for every
                // value used.
                Icon.spriteName = GameException.CreateRoom_TypeSpriteByVivi[(int)_type];
            }
            else
            {
                Icon.spriteName = GameException.CreateRoom_TypeSprite[(int)_type];
            }
            Icon.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Vietnamese key numbers are one lower than in other languages, with 0 mapped to 9. Example:
    /// HOT_NEW (0) gives MODES_TYPE_NAME9 in Vietnamese and MODES_TYPE_NAME1 otherwise. Expand (1)
    /// gives NAME1 in Vietnamese and NAME2 otherwise.
    /// </summary>
    string ModeNameByType(int type)
    {
        string str = string.Empty;
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            if (type == 0)
            {
                str = LanguageManager.GetText(LanguageKey.MODES_TYPE_NAME9);
            }
            else
            {
                str = LanguageManager.GetText("MODES_TYPE_NAME" + type);
            }
            return str;
        }
        else
        {
            str = LanguageManager.GetText("MODES_TYPE_NAME" + (type + 1));
            return str;
        }
    }

    /// <summary>
    /// A null mode leaves the cell after the base Init with its earlier view type and callbacks.
    /// </summary>
    public void Init(Modelist mode, System.Action<Modelist> callBack)
    {
        Init();
        if (mode != null)
        {
            _vType = RoomType.Mode;
            _modeCallBack = callBack;
            _mode = mode;
            // Default label offset. The Vietnamese branch below recentres the label at the origin.
            cellName.transform.localPosition = new Vector3(99f, 0f, 0f);
            if (cellName != null)
            {
                cellName.text = mode.modelname;
                if (LanguageManager.CurrentLanguage == Language.viVn)
                {
                    var wid = cellName.GetComponent<UIWidget>();
                    if (wid != null)
                    {
                        wid.pivot = UIWidget.Pivot.Center;
                    }
                    cellName.transform.localPosition = new Vector3(0f, 0f, 0f);
                }
            }
            if (fireLogo != null)
            {
                // The fire marker is shown for ids 405 and 406 only and is hidden for every other
                // mode.
                if (mode.id == 405 || mode.id == 406)
                {
                    fireLogo.SetActive(true);
                }
                else
                {
                    fireLogo.SetActive(false);
                }
            }
            if (Lock != null)
            {
                Modes m = XmlsManager.Inst.modes.getDataById(mode.id.ToString());
                // The lock shows only when mode.hide is 2.
                Lock.gameObject.SetActive(mode.hide == 2 ? true : false);
            }
            setlogo(mode.modelable);
        }
    }

    /// <summary>
    /// After the base animation, each direct child of AniRoot that is a WinRoomCell shows or hides
    /// its effect to match.
    /// </summary>
    public override void AniSpreadCell(bool show, float useTime)
    {
        base.AniSpreadCell(show, useTime);
        for (int i = 0; i < AniRoot.transform.childCount; i++)
        {
            var t = AniRoot.transform.GetChild(i).GetComponent<WinRoomCell>();
            if (t != null)
            {
                t.ShowEffect(show);
            }
        }
    }

    public override void RefreshSelete(bool selete)
    {
        base.RefreshSelete(selete);
        ChangeLabelColor(selete);
    }

    public override void RefreshSeleteType(bool selete)
    {
        base.RefreshSeleteType(selete);
        ChangeLabelColor(selete);
    }

    /// <summary>
    /// The colour is taken from the _seleted field. It is white when selected and light blue (RGB
    /// about 0.67, 0.88, 0.95) otherwise, the same for both view types.
    /// </summary>
    private void ChangeLabelColor(bool selete)
    {
        if (_vType == RoomType.Type)
        {
            if (_seleted) cellName.color = Color.white;
            else cellName.color = new Color(0.6666667f, 0.8784314f, 0.9490196f);
        }
        else if (_vType == RoomType.Mode)
        {
            if (_seleted) cellName.color = Color.white;
            else cellName.color = new Color(0.6666667f, 0.8784314f, 0.9490196f);
        }
    }

    /// <summary>
    /// Dispatches by view type. A missing callback makes the click do nothing, which also applies
    /// to a cell never initialised by either overload.
    /// </summary>
    public override void OnCellClick(GameObject clickObj)
    {
        if (_vType == RoomType.Type)
        {
            if (_typeCallBack != null)
            {
                _typeCallBack(_type);
            }
        }
        else if (_vType == RoomType.Mode)
        {
            if (_modeCallBack != null)
            {
                _modeCallBack(_mode);
            }
        }
    }

    public void ShowEffect(bool show)
    {
        EffectArchor.SetActive(show);
    }

    /// <summary>
    /// modelable values 1, 2 and 3 pick the new, hot and classic badge sprites. Any other value
    /// clears the sprite.
    /// </summary>
    void setlogo(int type)
    {
        if (logo == null)
        {
            return;
        }
        switch (type)
        {
            case 1:
                logo.spriteName = "comm_1_mode_new2";
                break;
            case 2:
                logo.spriteName = "comm_1_mode_hot2";
                break;
            case 3:
                logo.spriteName = "comm_1_mode_classic2";
                break;
            default:
                logo.spriteName = string.Empty;
                break;
        }
    }
    #endregion


}
