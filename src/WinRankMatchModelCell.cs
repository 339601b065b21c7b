/*
 * Serves as one selectable cell of a ranking menu that acts as a mode entry (type 0), a match
 * entry (type 1) or a score entry (type 2), depending on which Init overload last ran. Each
 * overload records the type and its enum value, stores the click callback and writes the localized
 * label text chosen by a switch. A mode cell owns a container, AniRoot, into which AddMatchCell
 * clones match cells, and it scales that container open or flat whenever its selection changes.
 * Clicks reach the stored callback through UIEventListener, passing the cell itself so the
 * listener can read its enum values.
 */
using CSUI.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinRankMatchModelCell : MonoBehaviour
{
    /// <summary>
    /// Both labels get the same text. The match and score Init overloads check ActiveLabel for
    /// null, but the mode overload writes it directly, so mode cells need it assigned.
    /// </summary>
    public UILabel DefaultLabel;
    public UILabel ActiveLabel;

    private E_RANKMATCHTYPE _matchType;
    private E_RANKSCORETYPE _rankScoreType;
    private E_RANKMODETYPE _rankModeType;

    /// <summary>
    /// Element 0 is shown while selected and element 1 while not; further elements are never
    /// touched, and a null or empty array is skipped.
    /// </summary>
    public GameObject[] SeleteBg;

    /// <summary>
    /// Stays 0 until an Init overload runs, so an uninitialised cell reads as a mode cell.
    /// </summary>
    private int _cellType;//模式 0 类型 1 排行榜 2

    public E_RANKMATCHTYPE MatchType
    {
        get { return _matchType; }
    }
    public E_RANKSCORETYPE RankScoreType
    {
        get { return _rankScoreType; }
    }
    public E_RANKMODETYPE RankModeType
    {
        get { return _rankModeType; }
    }

    public int CellType
    {
        get { return _cellType; }
    }

    //对于模式的子集 
    public GameObject AniRoot;
    /// <summary>
    /// Created only by the mode Init, so AddMatchCell needs that Init first; GetMatchCell returns
    /// before reading it on non-mode cells.
    /// </summary>
    private List<WinRankMatchModelCell> _matchList;
    /// <summary>
    /// Duration in seconds shared by the scale tweens of AniRoot and the position tween of the
    /// cell.
    /// </summary>
    private float _aniTime = 0.5f;//动画时间 

    /// <summary>
    /// On the match prefab this is the height of one child; on a mode cell AddMatchCell overwrites
    /// it with the expanded height, which the scroll view uses to push later mode cells down.
    /// </summary>
    public int AniRootHeight;

    /// <summary>
    /// Makes the first AniModeCell call place the cell instantly instead of tweening.
    /// </summary>
    private bool _aniInit;//动画是否开始过 第一次把动画时间设为0 
    #region Test

    private System.Action<WinRankMatchModelCell> OnClickCallBack;
    private WinRankList2Manager _manager;
    #endregion
    /// <summary>
    /// Only objects carrying a UIButton get the click hook. The callback field is read at click
    /// time, so an Init that runs after Start still takes effect.
    /// </summary>
    private void Start()
    {
        if (gameObject.GetComponent<UIButton>() != null)
        {
            UIEventListener.Get(gameObject).onClick = OnCellClick;
        }
    }

    //添加模式子集
    public void AddMatchCell(E_RANKMATCHTYPE match, WinRankMatchModelCell cellPfb, Action<WinRankMatchModelCell> callBack = null)
    {
        // The clone is activated explicitly, so a hidden prefab still yields a visible cell; it is
        // parented under AniRoot at its origin, given the prefab's scale and then initialised as a
        // match cell with the caller's callback.
        GameObject go = Instantiate(cellPfb.gameObject) as GameObject;
        go.SetActive(true);
        go.transform.parent = AniRoot.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = cellPfb.transform.localScale;
        WinRankMatchModelCell script = go.GetComponent<WinRankMatchModelCell>();
        script.Init(match, callBack);
        _matchList.Add(script);
        // Counts every child of AniRoot, not only those in _matchList, so old children must be
        // gone before new ones are added. Example: prefab height 60 with a third child added gives
        // 60 * 3 = 180.
        AniRootHeight = cellPfb.AniRootHeight * AniRoot.transform.childCount;//把最初的高度乘以子集个数
        // Lets the UITable on AniRoot restack the children, which AddMatchCell placed all at the
        // origin.
        AniRoot.GetComponent<UITable>().Reposition();
    }
    /// <summary>
    /// Linear search that returns the first child with the given match type; null for non-mode
    /// cells or when no child matches.
    /// </summary>
    public WinRankMatchModelCell GetMatchCell(E_RANKMATCHTYPE matchType)
    {
        if (CellType != 0)
        {
            return null;
        }

        for (int i = 0; i < _matchList.Count; i++)
        {
            if (_matchList[i].MatchType == matchType)
            {
                return _matchList[i];
            }
        }

        return null;
    }
    //根据选中或未选中情况，进行动画
    public void AniMatchCell(bool show)
    {
        if (show)
        {
            TweenScale.Begin(AniRoot, _aniTime, Vector3.one).updateTable = true;
        }
        else
        {
            TweenScale.Begin(AniRoot, _aniTime, new Vector3(1, 0, 1)).updateTable = true;
        }
    }

    /// <summary>
    /// Runs the same tween as AniMatchCell, but only after a one-second wait when started as a
    /// coroutine.
    /// </summary>
    IEnumerator coAniMatchCell(bool show)
    {
        yield return new WaitForSeconds(1f);
        if (show)
        {
            TweenScale.Begin(AniRoot, _aniTime, Vector3.one).updateTable = true;
        }
        else
        {
            TweenScale.Begin(AniRoot, _aniTime, new Vector3(1, 0, 1)).updateTable = true;
        }
    }

    /// <summary>
    /// The first call uses zero duration, so the initial layout snaps into place; later calls
    /// animate over _aniTime. Example: a call during setup and then one on a click take 0 s and 0.5
    /// s.
    /// </summary>
    public void AniModeCell(Vector3 to)
    {
        float aniTime = _aniTime;
        if (!_aniInit)
        {
            _aniInit = true;
            aniTime = 0f;
        }

        TweenPosition.Begin(gameObject, aniTime, to);
    }

    #region Init

    /// <summary>
    /// Gives the cell a fresh child list, so references to earlier match children are dropped
    /// without destroying them; the scroll view clears AniRoot itself before re-initialising. Mode
    /// values not in the switch leave both labels empty.
    /// </summary>
    public void Init(E_RANKMODETYPE modeType, Action<WinRankMatchModelCell> callBack = null)
    {
        Init();
        _matchList = new List<WinRankMatchModelCell>();
        SetActive(true);
        _cellType = 0;
        OnClickCallBack = callBack;
        _rankModeType = modeType;
        string str = string.Empty;
        switch (_rankModeType)
        {
            case E_RANKMODETYPE.NONE:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_NONE);
                break;
            case E_RANKMODETYPE.GRID:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_GRID);
                break;
            case E_RANKMODETYPE.SPORTS:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_SPORTS);
                break;
            case E_RANKMODETYPE.CHALLENGE:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_CHALLENGE);
                break;
            case E_RANKMODETYPE.SPECIAL:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_SPECIAL);
                break;
            case E_RANKMODETYPE.TURNBASED:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_TURNBASED);
                break;
            case E_RANKMODETYPE.GUILD:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_GUILD);
                break;
        }
        DefaultLabel.text = str;
        ActiveLabel.text = str;
    }

    /// <summary>
    /// Paired values such as MODETR and GRID_MODETR share one label text, and unlisted values leave
    /// the labels empty. _matchList is not created here, so a match cell cannot hold children of
    /// its own.
    /// </summary>
    public void Init(E_RANKMATCHTYPE matchType, Action<WinRankMatchModelCell> callBack = null)
    {
        Init();
        SetActive(true);
        _cellType = 1;
        OnClickCallBack = callBack;
        _matchType = matchType;
        string str = string.Empty;
        switch (_matchType)
        {
            case E_RANKMATCHTYPE.MODETR:
            case E_RANKMATCHTYPE.GRID_MODETR:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODETR);
                break;
            case E_RANKMATCHTYPE.MODEGUIDEATH:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEGUIDEATH);
                break;
            case E_RANKMATCHTYPE.MODETRB:
            case E_RANKMATCHTYPE.GRID_MODETRB:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODETRB);
                break;
            case E_RANKMATCHTYPE.MODEINF:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEINF);
                break;
            case E_RANKMATCHTYPE.MODEWL:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEWL);
                break;
            case E_RANKMATCHTYPE.MODESN:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODESN);
                break;
            case E_RANKMATCHTYPE.MODESA:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODESA);
                break;
            case E_RANKMATCHTYPE.MODEGR:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEGR);
                break;
            case E_RANKMATCHTYPE.MODEPIS:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEPIS);
                break;
            case E_RANKMATCHTYPE.MODETEA:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODETEA);
                break;
            case E_RANKMATCHTYPE.MODEPER:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEPER);
                break;
            case E_RANKMATCHTYPE.GUILD_GVG:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_GUILD_GVG);
                break;
            case E_RANKMATCHTYPE.GUILD_GVG_INTERNATION:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_GUILD_GVG_INTERNATION);
                break;
            case E_RANKMATCHTYPE.GUILD_ACTIVE:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_GUILD_ACTIVE);
                break;
            case E_RANKMATCHTYPE.GUILD_KILL:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_GUILD_ACTIVE);
                break;
            case E_RANKMATCHTYPE.GUILD_RIFLEMAN:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_GUILD_RIFLEMAN);
                break;
            case E_RANKMATCHTYPE.MODESINGLE:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODESINGLE);
                break;
            case E_RANKMATCHTYPE.MODESPORTS:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODESPORTS);
                break;
            case E_RANKMATCHTYPE.MODEUAV:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEUAV);
                break;
            case E_RANKMATCHTYPE.MODESTRONGHOLD:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODESTRONGHOLD);
                break;
            case E_RANKMATCHTYPE.MODEEXPLOSION:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEEXPLOSION);
                break;
            case E_RANKMATCHTYPE.MODESHOOTING:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODESHOOTING);
                break;
            case E_RANKMATCHTYPE.MODEDOUBLETAP:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_MODEDOUBLETAP);
                break;
        }
        DefaultLabel.text = str;
        if (ActiveLabel != null)
        {
            ActiveLabel.text = str;
        }
    }

    /// <summary>
    /// The cell is activated first, and the GUILD value then hides it again with empty labels, so
    /// that score type never shows a cell. Several texts are looked up by literal key strings
    /// rather than LanguageKey members.
    /// </summary>
    public void Init(E_RANKSCORETYPE rankScoreType, Action<WinRankMatchModelCell> callBack = null)
    {
        Init();
        SetActive(true);
        _cellType = 2;
        _rankScoreType = rankScoreType;
        OnClickCallBack = callBack;
        gameObject.SetActive(true);
        string str = string.Empty;
        switch (_rankScoreType)
        {
            case E_RANKSCORETYPE.SCORE:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_SCORE);
                break;
            case E_RANKSCORETYPE.KILL:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_KILL);
                break;
            case E_RANKSCORETYPE.KDRATIO:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_KDRATIO);
                break;
            case E_RANKSCORETYPE.HEADSHOT:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_HEADSHOT);
                break;
            case E_RANKSCORETYPE.ONEROUNDKILL:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_ONEROUNDKILL);
                break;
            case E_RANKSCORETYPE.TOTALKILL:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_TOTALKILL);
                break;
            case E_RANKSCORETYPE.SEASON:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_SEASON);
                break;
            case E_RANKSCORETYPE.PRE_SEASON:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_PRE_SEASON);
                break;
            case E_RANKSCORETYPE.FIRSTTWOSEASON:
                str = LanguageManager.GetText(LanguageKey.WINRANKLIST_MODELBALE_FIRSTTWOSEASON);
                break;
            case E_RANKSCORETYPE.MONTH_CONSUME:
                str = LanguageManager.GetText("WINRANKLIST_MODELBALE_MONTH_CONSUME");
                break;
            case E_RANKSCORETYPE.WEEK_CONSUME:
                str =LanguageManager.GetText("WINRANKLIST_MODELBALE_MONTH_WEEK_CONSUME");
                 break;
            case E_RANKSCORETYPE.SUPERWEAPON:
                 str = LanguageManager.GetText("WINRANKLIST_MODELBALE_MONTH_SUPER_WEAPONS");
                break;
            case E_RANKSCORETYPE.GUILD:
                str = string.Empty;
                gameObject.SetActive(false);
                break;
        }
        DefaultLabel.text = str;
        if (ActiveLabel != null)
        {
            ActiveLabel.text = str;
        }
    }

    private void Init()
    {
    }
    #endregion

    /// <summary>
    /// Only mode cells run the collapse or expand tween, and only while active; an inactive mode
    /// cell keeps its current AniRoot scale.
    /// </summary>
    public void SetOnSeleted(bool selete)
    {
        if (SeleteBg != null)
        {
            if (SeleteBg.Length > 0)
            {
                SeleteBg[0].SetActive(selete);
            }
            if (SeleteBg.Length > 1)
            {
                SeleteBg[1].SetActive(!selete);
            }
        }

        if (CellType == 0)
        {
            if (gameObject.activeSelf)
            {
                AniMatchCell(selete);
            }
        }
    }

    public void SetActive(bool show)
    {
        gameObject.SetActive(show);
    }

    #region UI CallBack
    /// <summary>
    /// Ignores the clicked object and hands over this cell; nothing happens when Init was given no
    /// callback.
    /// </summary>
    public void OnCellClick(GameObject clickObj)
    {
        if (OnClickCallBack != null)
        {
            OnClickCallBack(this);
        }
    }
    #endregion
}
