/*
 * Draws a three-layer guild emblem from six ids: a bottom sprite, a design id shared by the middle
 * and top layers, and colours for the middle and top layers. Each id property except SpecialId
 * redraws at once through Refresh, while the Init overloads set every field and then redraw a
 * single time.
 */
using UnityEngine;

public class GuildIconItem : MonoBehaviour 
{
    public UISprite IconBottom, IconMiddle, IconTop;

    int _bottomId = 0;
    int _midTopId = 0;
    /// <summary>
    /// Refresh reads neither this field nor _coBottom, so changing them does not alter the drawn
    /// emblem.
    /// </summary>
    int _specialId = 0;
    int _coBottom = 0;
    int _coMiddle = 0;
    int _coTop = 0;

    public int BottomId
    {
        get { return _bottomId; }
        set 
        {
            _bottomId = value;
            Refresh();
        }
    }

    public int MidTopId
    {
        get { return _midTopId; }
        set
        {
            _midTopId = value;
            Refresh();
        }
    }

    public int SpecialId
    {
        get { return _specialId; }
        set
        {
            _specialId = value;
        }
    }

    public int CoBottom
    {
        get { return _coBottom; }
        set 
        {
            _coBottom = value;
            Refresh();
        }
    }

    public int CoMiddle
    {
        get { return _coMiddle; }
        set
        {
            _coMiddle = value;
            Refresh();
        }
    }

    public int CoTop
    {
        get { return _coTop; }
        set
        {
            _coTop = value;
            Refresh();
        }
    }



    #region 初始化
    public void Init(int iconId)
    {
        int[] iconData = ProxyGuild.GetIconData(iconId);
        // Falls back to the default emblem when the id unpacks to fewer than the six parts that
        // indexing [5] needs.
        if (iconData.Length < 6)
        {
            iconData = ProxyGuild.GetIconData(ProxyGuild.Instance.DefaultIcon);
        }
        Init(iconData[0], iconData[1], iconData[2], iconData[3], iconData[4], iconData[5]);
    }

    /// <summary>
    /// Writes the fields directly instead of through the properties, so the emblem redraws once
    /// rather than once per part.
    /// </summary>
    public void Init(int bId, int mId, int sId, int bCo, int mCo, int tCo)
    {
        _bottomId = bId;
        _midTopId = mId;
        _specialId = sId;
        _coBottom= bCo;
        _coMiddle = mCo;
        _coTop = tCo;
        Refresh();
    }
    #endregion



    #region 刷新
    public void Refresh()
    {
        // 刷新底部
        string str = ProxyGuild.GetIconString(ProxyGuild.GuildIcon.Bottom, _bottomId);
        // All three layers get the atlas resolved from the bottom sprite's name, so the middle and
        // top sprite names are looked up in that same atlas.
        IconBottom.atlas = UITools.UpdateAtlas(str);
        IconMiddle.atlas = UITools.UpdateAtlas(str);
        IconTop.atlas = UITools.UpdateAtlas(str);
        IconBottom.spriteName = str;

        // 刷新中间
        IconMiddle.spriteName = ProxyGuild.GetIconString(ProxyGuild.GuildIcon.Middle, _midTopId);
        IconMiddle.color = ProxyGuild.Instance.GetIconColor(_coMiddle);

        // 刷新上部
        IconTop.spriteName = ProxyGuild.GetIconString(ProxyGuild.GuildIcon.Top, _midTopId);
        IconTop.color = ProxyGuild.Instance.GetIconColor(_coTop);
    }
    #endregion
}
