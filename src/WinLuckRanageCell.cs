/*
 * A menu cell used in two roles in the lottery window: a top-level tab set up by InitType, or a
 * sub-entry set up by InitMode, with _vType recording which. Both roles store a type id and a
 * callback that OnCellClick invokes, but only while the owning WinLuckRanageManager allows clicks.
 * Selection is shown by setting the name label's alpha to 1 when selected and 0.4 when not,
 * keeping its RGB.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinLuckRanageCell : WinCustomCell {
    public int Type;
    public string strName;
    public string wponicon;

    public UISprite modeicon;
    public UISprite modehight;
    public UILabel Name;
    public UISprite highbg;
    public UISprite lowbg;
    public UISprite diamondIcon;
    public UISprite diamondIconBG;

    private System.Action<int> _typeCallBack;

    /// <summary>
    /// Defaults to the tab role; InitType and InitMode each set it explicitly.
    /// </summary>
    private WinRoomCell.RoomType _vType = WinRoomCell.RoomType.Type;

    private WinLuckRanageManager _root;
    public NotifityPoint RedPoint;
    public Transform RedPointRoot;
    public UISprite SelectIcon;
    public UISprite UnSelectIcon;

    private static Dictionary<string, int> ph;
    /// <summary>
    /// The tab sprite comes from GameException.LuckRanage_TypeSprite indexed by type, so type must
    /// be a valid index there. The normal and highlight sprites get the same name.
    /// </summary>
    public void InitType(int type, string name, string modeIcon, System.Action<int> callBack, WinLuckRanageManager root) {
        _vType = WinRoomCell.RoomType.Type;
        Type = type;
        _typeCallBack = callBack;
        if (Name != null) {
            Name.text = name;
        }

        if (modeicon != null && modehight != null) {
            modeicon.spriteName = GameException.LuckRanage_TypeSprite[type];
            modehight.spriteName = GameException.LuckRanage_TypeSprite[type];
        }

        // For type 2, a notification point is created under RedPointRoot. The cell's own RedPoint
        // object is hidden in both branches.
        if (RedPoint != null && RedPointRoot != null) {
            if (type == 2) {
                NotifityPointManager.Instance.CreateNotifityPointEspecial(0, NotifityPointType.Luck, RedPointRoot);
                this.RedPoint.gameObject.SetActive(false);
            }
            else {
                this.RedPoint.gameObject.SetActive(false);
            }
        }


        _root = root;
    }

    /// <summary>
    /// index picks the sprite set, since the high, low and background arrays are all indexed by it.
    /// type is the id later passed to the callback. Index 0 under viVn swaps icons by item name,
    /// and index 3 shifts the icons and uses a fixed background.
    /// </summary>
    public void InitMode(int index, int type, string name, string icon, System.Action<int> callBack, WinLuckRanageManager root) {
        _vType = WinRoomCell.RoomType.Mode;
        Type = type;
        _typeCallBack = callBack;
        if (Name != null) {
            Name.text = name;
        }

        if (modeicon != null && modehight != null) {
            modeicon.spriteName = GameException.LuckRanage_HighSprite[index];
            modehight.spriteName = GameException.LuckRanage_lowSprite[index];
            if (index == 0) {
                // The name is normalized and matched only when the language is viVn. Names that
                // match no case keep the index-0 array sprites.
                if (LanguageManager.CurrentLanguage == Language.viVn) {
                    name = GameStaticData.GetNormalName(name);
                    switch (name) {
                        case "Blood":
                            modeicon.spriteName = "comm_1_icon_wpn01_tab_0";
                            modehight.spriteName = "comm_1_icon_wpn01_tab_1";
                            break;
                        case "Dragon":
                            modeicon.spriteName = "comm_1_icon_wpn02_tab_gragon";
                            modehight.spriteName = "comm_1_icon_wpn02_tab_gragon";
                            break;
                        case "Cobra":
                            modeicon.spriteName = "comm_1_icon_wpn02_tab_cobra";
                            modehight.spriteName = "comm_1_icon_wpn02_tab_cobra";
                            break;
                    }
                }
            }
            else if (index == 3) {
                // For index 3, both icons move up 10 units and the normal icon also moves left 10,
                // before pixel-perfect sizing.
                modeicon.transform.localPosition = new Vector3(-10, 10, 0);
                modehight.transform.localPosition = new Vector3(0, 10, 0);
            }
            modeicon.MakePixelPerfect();
            modehight.MakePixelPerfect();
        }

        // An icon string of four characters or fewer leaves both select icons untouched. The
        // manager's calls pass string.Empty, so both blocks are skipped there.
        if (SelectIcon != null && icon.Length > 4) {
            SelectIcon.spriteName = icon;
            SelectIcon.atlas = UITools.UpdateAtlas(SelectIcon.spriteName);
            SelectIcon.MakePixelPerfect();
            this.SelectIcon.transform.localScale = Vector3.one * 0.62f;
        }

        if (UnSelectIcon != null && icon.Length > 4) {
            UnSelectIcon.spriteName = icon;
            // The unselected copy is drawn at 30% alpha. In both copies, the 0.62 scale is set
            // after MakePixelPerfect.
            UnSelectIcon.alpha = 0.3f;
            UnSelectIcon.atlas = UITools.UpdateAtlas(UnSelectIcon.spriteName);
            UnSelectIcon.MakePixelPerfect();
            this.UnSelectIcon.transform.localScale = Vector3.one * 0.62f;
        }



        if (highbg != null && lowbg != null) {
            // For index 3, only highbg gets the fixed sprite and neither background is resized.
            // For any other index, both use the same LuckRanage_SelectBG entry.
            if (index != 3) {
                highbg.spriteName = GameException.LuckRanage_SelectBG[index];
                lowbg.spriteName = GameException.LuckRanage_SelectBG[index];
                highbg.MakePixelPerfect();
                lowbg.MakePixelPerfect();
            }
            else {
                highbg.spriteName = "comm_1_board_secondtab_lottery_1";
            }
        }

        _root = root;
    }

    /// <summary>
    /// Tab-level selection; besides the base behaviour, only the name label's alpha changes.
    /// </summary>
    public override void RefreshSeleteType(bool seTy) {
        base.RefreshSeleteType(seTy);
        if (seTy) {
            if (Name != null) Name.color = new Color(Name.color.r, Name.color.g, Name.color.b, 1);
        }
        else {
            if (Name != null) Name.color = new Color(Name.color.r, Name.color.g, Name.color.b, 0.4f);
        }
    }

    /// <summary>
    /// Same dimming as RefreshSeleteType, applied to sub-entry selection.
    /// </summary>
    public override void RefreshSelete(bool seTy) {
        base.RefreshSelete(seTy);
        if (seTy) {
            if (Name != null) Name.color = new Color(Name.color.r, Name.color.g, Name.color.b, 1);
        }
        else {
            if (Name != null) Name.color = new Color(Name.color.r, Name.color.g, Name.color.b, 0.4f);
        }
    }

    /// <summary>
    /// Clicks are dropped while the manager's IsCellClick returns false, and _root must already be
    /// set by one of the Init methods. Tab clicks broadcast the RanageArmsLuck key after the
    /// callback; sub-entry clicks only call back.
    /// </summary>
    public override void OnCellClick(GameObject clickObj) {
        if (!_root.IsCellClick())
            return;

        if (_vType == WinRoomCell.RoomType.Type) {
            if (_typeCallBack != null) {
                _typeCallBack(Type);
                Broadcast.BroadcastMsg.Instance.Broadcast(NotifityPointType.RanageArmsLuck.ToString());
            }
        }
        else if (_vType == WinRoomCell.RoomType.Mode) {
            if (_typeCallBack != null) {
                _typeCallBack(Type);
            }
        }
    }
}
