/*
 * Defines DataRank, one rank-list row whose display rank and score are worked out on read, and
 * UIRankScrollList, which shows those rows in a grid of ten RankItem widgets created once.
 * ResetList starts UpdateView, which builds the widgets on first use and binds each to its row
 * with Refresh; afterwards the attached loop view calls OnChangeItem, which reads the row index
 * from the widget's name. WinCustomCell is a separate cell that stacks child cells under AniRoot
 * and tweens their scale and position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
///  排行 数据
/// </summary>
public class DataRank : DataBase
{
    public bool IsGuildData;
    public int id;
    public string name;
    public int rank;
    public string _strRank;
    public int cohorts;
    public int playerNum;
    public int level;
    public int icon;
    public int vip;
    public float _score;
    public int country;
    public int skin;
    public E_RANKSCORETYPE ScoreType;
    public int teamId;
    public bool Live;
    public int VipLevel;
    public bool VipActivation;

    public string StrRank
    {
        get
        {
            // Text set through the setter wins; with none set, or after setting null, the numeric
            // rank is shown, e.g. rank 3 gives "3".
            if (_strRank == null)
            {
                return rank.ToString();
            }
            return _strRank;
        }
        set
        {
            _strRank = value;
        }
    }
    public float Score
    {
        get
        {
            // For KDRATIO the stored value is divided by 100 on every read, so 253 reads as 2.53;
            // other score types read back unchanged.
            if(ScoreType == E_RANKSCORETYPE.KDRATIO)
            {
                return _score/100;
            }
            return _score;
        }
        set
        {
            _score = value;
        }
    }
}

public class UIRankScrollList : TeamOperateBase
{
    //显示UI的界面
    [HideInInspector]
    public WinRankList2Manager rankManager;
    GameObject mTemplate;
    public UIGrid mGird;

    List<DataRank> mDataList;
    int mMaxShowCount = 10;
    public Callback<DataRank> onCallback;

    public override void Init(List<DataRank> dataList)
    {
        // A null list keeps the previous rows; the grid is reactivated because ResetList hides it
        // when there are no rows.
        if (null != dataList)
            mDataList = dataList;

        mGird.gameObject.SetActive(true);

        base.Init();
    }

    public override void OpenPanel()
    {
        base.OpenPanel();

    }

    public void ResetList()
    {
        // Needs Init to have set mDataList first; with no rows the grid is hidden and no widgets
        // are built.
        if (mDataList.Count > 0)//有数据
            StartCoroutine(UpdateView());
        else
        {
            mGird.gameObject.SetActive(false);
        }
    }

    IEnumerator UpdateView()
    {
        // The first call waits for InitList to create the widgets and lays them out before
        // binding; later calls only rebind.
        if (mTemplate == null)
        {
            yield return StartCoroutine(InitList());
            mGird.Reposition();
        }
        UpdateListView();
    }

    void UpdateListView()
    {
        LoopScrollView_Seldador loopScrollSeldador = mGird.GetComponent<LoopScrollView_Seldador>();
        loopScrollSeldador.mScrollView.ResetPosition();
        loopScrollSeldador.UpdateList(mDataList.Count);
        List<UIWidget> widgetList = loopScrollSeldador.GetList();
        for (int i = 0; i < widgetList.Count; i++)
        {
            GameObject go = widgetList[i].gameObject;

            // Widgets beyond the row count keep whatever they showed, e.g. with ten widgets and
            // four rows only the first four are refreshed.
            if (i < mDataList.Count)
            {
                Refresh(i, go);
            }
        }
    }

    IEnumerator InitList()
    {
        if (mTemplate != null)
            yield break;

        mTemplate = Resources.Load("Hud/RankItem") as GameObject;
    

        //一次性全部创建出来
        for (int index = 0; index < mMaxShowCount; index++)
        {
            NGUITools.AddChild(mGird.gameObject, mTemplate);
        }
        LoopScrollView_Seldador view = mGird.gameObject.AddComponent<LoopScrollView_Seldador>();
        // The loop view is given this object and the method name as a string, so OnChangeItem must
        // keep that name.
        view.Init(this.gameObject, "OnChangeItem");
    }

    void OnChangeItem(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        // The widget's name is taken as its row index; a name that is not an integer makes
        // int.Parse throw.
        int number = int.Parse(go.name);

        if (mDataList == null)
        {
            return;
        }

        if (number >= mDataList.Count)
        {
            return;
        }

        Refresh(number, go);
    }

	//刷新 UI 信息
    void Refresh(int Index, GameObject item)
    {
        if (item == null)
        {
            return;
        }
        if (Index < mDataList.Count)
        {
            DataRank data = mDataList[Index];
            if (data != null)
            {
                RankMemberItem memberItem = item.GetComponent<RankMemberItem>();
                memberItem.Init(rankManager, data);
                memberItem.UpdateUI(data);
            }
        }
    }

    void OnClickItem(GameObject go)
    {
        if (go == null)
        {
            Debug.LogError("Click item ,but item is Null!!");
            return;
        }
    }
}

public class WinCustomCell : MonoBehaviour
{

    public UILabel cellName;
    public GameObject[] Bg;
    public GameObject AniRoot;
    public int CellHeight;
    public int offsetCellHeight;
    public int AniRootHeight;

    protected bool _aniInit;
    protected bool _seleted;
    protected float _aniTime = 0.5f;

    void Awake()
    {
    }

    void Start()
    {
        // Puts AniRoot half a cell below the cell's centre, raised by offsetCellHeight, e.g.
        // CellHeight 80 and offset 10 give y = -30.
        AniRoot.transform.localPosition = new Vector3(0, -CellHeight / 2f + offsetCellHeight, 0);
        if (gameObject.GetComponent<UIButton>() != null)
        {
            UIEventListener.Get(gameObject).onClick = OnCellClick;
        }
    }

    public void SetActive(bool show)
    {
        gameObject.SetActive(show);
    }

    protected virtual void Init()
    {
    }

    public virtual GameObject AddCell(WinCustomCell cell)
    {
        Vector3 objScale = cell.transform.localScale;
        cell.transform.parent = AniRoot.transform;
        cell.transform.localScale = objScale;
        // The name is the child count after adding, so the first cell added to an empty AniRoot is
        // named "1".
        int childIndex = AniRoot.transform.childCount;
        cell.name = childIndex.ToString();
        // Places the cell below the existing stack using the old AniRootHeight and cancelling
        // AniRoot's own offset, e.g. height 60, stack 0, AniRoot y -30 give y = -30; AniRootHeight
        // is then recounted from every WinCustomCell child.
        cell.transform.localPosition = new Vector3(0, -cell.CellHeight - AniRootHeight - AniRoot.transform.localPosition.y, 0);

        AniRootHeight = 0;
        for (int i = 0; i < AniRoot.transform.childCount; i++)
        {
            WinCustomCell a = AniRoot.transform.GetChild(i).GetComponent<WinCustomCell>();
            if (a != null)
            {
                AniRootHeight += a.CellHeight;
            }
        }

        return cell.gameObject;
    }

    public void AniSpreadCell(bool show)
    {
        AniSpreadCell(show, _aniTime);
    }

    public virtual void AniSpreadCell(bool show,float useTime)
    {
        if (show)
        {
            TweenScale.Begin(AniRoot, useTime, Vector3.one).updateTable = true;
        }
        else
        {
            TweenScale.Begin(AniRoot, useTime, new Vector3(1, 0, 1)).updateTable = true;
        }
    }
    public void AniMoveCell(Vector3 to)
    {
        float useTime = _aniTime;
        if (!_aniInit)
        {
            _aniInit = true;
            useTime = 0;
        }
        TweenPosition.Begin(this.gameObject, useTime, to);
    }
    public virtual void OnCellClick(GameObject clickObj)
    {
    }

    public virtual void RefreshSeleteType(bool seTy)
    {
        _seleted = seTy;
        // Bg[0] is shown when selected and Bg[1] when not; missing entries are skipped, while
        // RefreshSelete below toggles only Bg[0].
        if (Bg != null)
        {
            if (Bg.Length > 0)
                Bg[0].SetActive(_seleted);

            if (Bg.Length > 1)
                Bg[1].SetActive(!_seleted);
        }
    }
    public virtual void RefreshSelete(bool seTy)
    {
        _seleted = seTy;
        if (Bg != null && Bg.Length>0)
        {
                Bg[0].SetActive(_seleted);
        }
    }
}
