/*
 * Builds a two-level ranking menu from a dictionary mapping each mode to its match types: one mode
 * cell per key, each holding match child cells. UpdateList reuses a pool of mode cells, clearing
 * their children and adding cells from ModePfb when short, then RefreshModeCell initialises them
 * and the first mode is selected. Selecting a mode tweens every mode cell into a vertical stack
 * with room opened below the chosen one, then selects that mode's remembered match, which is
 * passed with the mode to the manager. Init or UpdateList must run before any click, since the
 * selection arrays are allocated there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;

public class WinRankMatchScrollView : MonoBehaviour
{
    public WinRankMatchModelCell ModePfb;
    private WinRankMatchModelCell[] _modeCells;
    public float ModeHeight;//每个模式按钮的高度， 取决于sprite的尺寸

    public WinRankMatchModelCell MatchPfb;
    public int MatchHeight;
    //滚动条 
    public UIScrollView ScrollArchor;

    /// <summary>
    /// Parsed from the selected cell's GameObject name, which UpdateList sets to its index in
    /// _Cellslist.
    /// </summary>
    private int _seleteModeIndex;
    private E_RANKMODETYPE _seleteMode;
    private WinRankMatchModelCell _seleteModeCell;
    /// <summary>
    /// One slot per mode index, five in all, remembering the last match chosen in each mode; a
    /// default zero entry means none chosen yet.
    /// </summary>
    private E_RANKMATCHTYPE[] _seleteMatch;
    private WinRankMatchModelCell[] _seleteMatchCell;

    private Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> _dicMode;
    private WinRankList2Manager _manager;

    /// <summary>
    /// Every mode cell ever created; it only grows, and cells beyond the current key count stay
    /// hidden.
    /// </summary>
    private List<WinRankMatchModelCell> _Cellslist = new List<WinRankMatchModelCell>();
    public E_RANKMODETYPE SeleteMode
    {
        get { return _seleteMode; }
    }
    public E_RANKMATCHTYPE SeleteMatch
    {
        get { return _seleteMatch[_seleteModeIndex]; }
    }

    void Awake()
    {
    }

    public void Init(Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> dic, WinRankList2Manager manager)
    {
        _manager = manager;
        UpdateList(dic);
    }

    public void UpdateList(Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> dic)
    {
        if (dic != null)
        {
            _dicMode = dic;
            List<E_RANKMODETYPE> listWholeModeKey = new List<E_RANKMODETYPE>(dic.Keys);
            _modeCells = new WinRankMatchModelCell[listWholeModeKey.Count];
            // DestroyImmediate removes the children within this frame, so AddMatchCell's
            // childCount starts from zero; a deferred Destroy would still count the old children
            // when computing AniRootHeight.
            for (int j = 0; j < _Cellslist.Count; j++)
            {
                Transform goAniRoot = _Cellslist[j].AniRoot.transform;
                int childCount = goAniRoot.childCount;
                for (int i = childCount - 1; i >= 0; i--)
                {
                    Transform child = goAniRoot.GetChild(i);
                    DestroyImmediate(child.gameObject);
                }
                _Cellslist[j].SetActive(false);
            }

            // Only the shortfall is instantiated. Each new cell is named after its pool index,
            // which OnModeClick parses back, and its start Y uses the same -47 offset as the
            // stacking in OnModeClick.
            if (_modeCells.Length > _Cellslist.Count)
            {
                int count = _modeCells.Length - _Cellslist.Count;
                for (int i = 0; i < count; i++)
                {
                    GameObject go = Instantiate(ModePfb.gameObject) as GameObject;
                    go.name = _Cellslist.Count.ToString();
                    go.transform.parent = ModePfb.gameObject.transform.parent;
                    go.transform.localPosition = new Vector3(-109f, -47f, 0f);
                    go.transform.localScale = ModePfb.gameObject.transform.localScale;
                    WinRankMatchModelCell script = go.GetComponent<WinRankMatchModelCell>();
                    _modeCells[i] = script;
                    _Cellslist.Add(script);
                }
            }

            // The first cell is shown expanded and selected and the rest deselected, which
            // collapses any that are active.
            for (int i = 0; i < listWholeModeKey.Count; i++)
            {
                if (_Cellslist[i] != null)
                {
                    if (i == 0)
                    {
                        _Cellslist[i].AniRoot.transform.localScale = Vector3.one;
    
                        _Cellslist[i].SetOnSeleted(true);
                    }
                    else _Cellslist[i].SetOnSeleted(false);
                    _modeCells[i] = _Cellslist[i];
                }
            }

            ModePfb.SetActive(false);
            // New arrays here forget the matches remembered from the previous list.
            _seleteMatch = new E_RANKMATCHTYPE[5];
            _seleteMatchCell = new WinRankMatchModelCell[5];
            Show(true);
            List<E_RANKMODETYPE> listType = new List<E_RANKMODETYPE>(_dicMode.Keys);
            _seleteMode = listType[0];
            // RefreshModeCell must come before OnModeClick, because it creates the match cells the
            // selection looks up.
            RefreshModeCell();
            OnModeClick(_seleteMode);

            StartCoroutine(waiting());
        }
    }

    IEnumerator waiting()
    {
        yield return new WaitForFixedUpdate();
        ScrollArchor.gameObject.SetActive(false);

        ScrollArchor.gameObject.SetActive(true);
    }

    /// <summary>
    /// Relies on _modeCells having a cell for every key. Both callbacks bind the overloads taking a
    /// WinRankMatchModelCell, since those match Action&lt;WinRankMatchModelCell&gt;.
    /// </summary>
    void RefreshModeCell()
    {
        List<E_RANKMODETYPE> listWholeModeKey = new List<E_RANKMODETYPE>(_dicMode.Keys);
        for (int i = 0; i < listWholeModeKey.Count; i++)
        {
            _modeCells[i].SetActive(true);
            _modeCells[i].Init(listWholeModeKey[i], OnModeClick);
            List<E_RANKMATCHTYPE> typeList = _dicMode[listWholeModeKey[i]];
            for (int j = 0; j < typeList.Count; j++)
            {
                _modeCells[i].AddMatchCell(typeList[j], MatchPfb, OnMatchClick);
            }
        }
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }

    #region UI CallBack
    //代码调用功能 参数模式或者类型  先点击模式
    void OnModeClick(E_RANKMODETYPE mode)
    {
        for (int i = 0; i < _modeCells.Length; i++)
        {
            if (_modeCells[i].RankModeType == mode)
            {
                OnModeClick(_modeCells[i]);
            }
            break;
        }
    }

    void OnModeClick(WinRankMatchModelCell obj)//使用每个模式cell的设置状态，触发cell父子关系的UI表现，然后触发排行榜数据更新
    {
        obj.SetOnSeleted(true);
        if (_seleteModeCell != null)
        {
            if (obj != _seleteModeCell)
            {
                _seleteModeCell.SetOnSeleted(false);
            }
        }
        _seleteModeCell = obj;
        _seleteMode = _seleteModeCell.RankModeType;
        _seleteModeIndex = int.Parse(obj.name);

        // Example: ModeHeight 80 and index 1 selected with AniRootHeight 180: cell 0 goes to Y
        // -47, cell 1 to -127, cell 2 to -207 - 180 = -387.
        for (int i = 0; i < _modeCells.Length; i++)
        {
            Vector3 tov3 = new Vector3(0,0,0);
                tov3 = new Vector3(_modeCells[i].transform.localPosition.x, -ModeHeight * i - 47f, 0f);
            if (i > _seleteModeIndex)
            {
                tov3.y = tov3.y - _modeCells[_seleteModeIndex].AniRootHeight;
            }
            _modeCells[i].AniModeCell(tov3);
        }
        ScrollArchor.ResetPosition();

        // With nothing remembered, the mode's first match is taken; an empty match list would
        // throw here.
        if (_seleteMatch[_seleteModeIndex] == 0)
        {
            List<E_RANKMATCHTYPE> matchList = _dicMode[_seleteMode];
            _seleteMatch[_seleteModeIndex] = matchList[0];
        }
        OnMatchClick(_seleteMatch[_seleteModeIndex]);
    }
    //代码调用功能
    void OnMatchClick(E_RANKMATCHTYPE match)
    {
        if (_seleteModeCell != null)
        {
            WinRankMatchModelCell cell = _seleteModeCell.GetMatchCell(match);
            if (cell != null)
            {
                OnMatchClick(cell);
            }
        }
    }

    /// <summary>
    /// Deselects the mode's previous match cell if it differs, records the new one for the current
    /// mode index, then notifies the manager when one was given.
    /// </summary>
    void OnMatchClick(WinRankMatchModelCell obj)
    {
        obj.SetOnSeleted(true);
        if (_seleteMatchCell[_seleteModeIndex] != null)
        {
            if (obj != _seleteMatchCell[_seleteModeIndex])
            {
                _seleteMatchCell[_seleteModeIndex].SetOnSeleted(false);
            }
        }
        _seleteMatchCell[_seleteModeIndex] = obj;
        _seleteMatch[_seleteModeIndex] = obj.MatchType;

        if (_manager != null)
        {
            _manager.OnModeMatchSwith(_seleteMode, _seleteMatch[_seleteModeIndex]);
        }
    }
    #endregion
}
