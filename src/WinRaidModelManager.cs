/*
 * Builds the raid selection list from raidDataManager.mRaidChapterList. Chapters are grouped by
 * markid into header cells, and each header holds one child cell per chapter of raidtype 1 or 2.
 * ShowRaidList clears the list and sets a flag, so Update rebuilds it on the next frame. Clicking
 * a header expands it, collapses the others and moves them into place. Clicking a chapter records
 * the choice in GameProData, updates the highlights and sends NetSendBestFall and
 * NetSendRaidLevel. Static fields expose the current chapter and title to other code.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinRaidModelManager : MonoBehaviour {

    public WinRaidCell RaidCellTypePbf;
    public WinRaidCell RaidCellPfb;
	public WinRaidCell RaidCellMPPfb;
	
	/// <summary>
	/// Chapter last chosen by RaidNodeClick; SelectHardRaidNodeClick changes its selectHardRaidId.
	/// </summary>
	public static RaidChapter currRaidChapter;

    public static string currChapterTitle = "";
    public static string currChapterTitleSub = "";
	public static int curRaidType = 1;

    public static int currMaxPlayer = 0;
    public static int currRaidDifLevel = 0;

    /// <summary>
    /// Header cells in mark order, plus every child cell across all headers; ClearRaidList destroys
    /// and resets both.
    /// </summary>
    private WinRaidCell[] RoomCellMark;
    private List<WinRaidCell> RoomCellMode;

    /// <summary>
    /// markid of the expanded header, or 0 when none is expanded.
    /// </summary>
    private int mSeleteMarkid;
    private int mRaidModeType;
    private List<int> mSeleteMode;

    //队伍模式
    public Dictionary<int, List<int>> mDicRaidMarks = new Dictionary<int, List<int>>();

    /// <summary>
    /// Update rebuilds only when both flags are set, and it clears isShow first so each
    /// ShowRaidList call causes one rebuild.
    /// </summary>
    private bool isRunning = false;
    private bool isShow = false;
    private Dictionary<int, RaidChapterInfo> raidChapter = new Dictionary<int, RaidChapterInfo>();

    void Start()
    {
        isRunning = true;
    }
	
	void Update () 
    {
        if (!isRunning)
        {
            return;
        }

        if (isShow)
        {
            isShow = false;
            UpdateShowRaidList();
        }
	}

    /// <summary>
    /// Stays true until the first disable or the first header click. While it is true,
    /// RaidModeClick passes 0f to AniSpreadCell for the first layout.
    /// </summary>
    private bool _initAnimate = true;
    void OnDisable()
    {   
        _initAnimate = false;
    }

    private bool firstOpen = true;

    public void Init()
    {
    }

    /// <summary>
    /// Stores the mode type in PlayerPrefs under RaidModeType and leaves the rebuild to Update.
    /// </summary>
    public void ShowRaidList(int type)
    {
        ClearRaidList();
        mRaidModeType = type;
        PlayerPrefs.SetInt("RaidModeType", mRaidModeType);
        isRunning = true;
        isShow = true;
    }

    /// <summary>
    /// Works in two passes. The first adds a header each time markid differs from the previous
    /// chapter's, so chapters sharing a markid must be adjacent in dictionary order or Add throws
    /// on the duplicate key. A markid of 0 never starts a header, because curRaidMarkID starts at
    /// 0.
    /// </summary>
    void RefreshRaidChapterData()
    {
        ClearRaidList();
        raidChapter.Clear();
        mDicRaidMarks.Clear();
        //构造形象列表
        int curRaidMarkID = 0;
		
		Dictionary<int,RaidChapter> dicChapters = GameProData.Inst().raidDataManager.mRaidChapterList;
		foreach(RaidChapter itemRC in dicChapters.Values)
        {
            if (curRaidMarkID != itemRC.markid)
            {
                curRaidMarkID = itemRC.markid;

                RaidChapterInfo info = new RaidChapterInfo();
                info.type = curRaidMarkID;
                info.name = itemRC.chaptername;
                info.modeicon = itemRC.modeicon;
                raidChapter.Add(curRaidMarkID,info);
            }
        }
        // The second pass collects, in dictionary order, every chapter id under each header's
        // markid.
        foreach (int markid in raidChapter.Keys)
        {
            List<int> updateModeList = new List<int>();
            

            foreach (RaidChapter itemRC in dicChapters.Values)
            {
                if (markid == itemRC.markid)
                {
                    updateModeList.Add(itemRC.id);
                }
            }
            mDicRaidMarks.Add(markid, updateModeList);
        }
    }

    /// <summary>
    /// Destroys each cell GameObject and forgets the expanded header; the data dictionaries are
    /// cleared separately in RefreshRaidChapterData.
    /// </summary>
    private void ClearRaidList()
    {
        if (RoomCellMark != null)
        {
            for (int i = 0; i < RoomCellMark.Length; i++)
            {
                if (RoomCellMark[i] != null)
                {
                    Destroy(RoomCellMark[i].gameObject);
                }
            }
            RoomCellMark = null;
        }
        if (RoomCellMode != null)
        {
            for (int i = 0; i < RoomCellMode.Count; i++)
            {
                if (RoomCellMode[i] != null)
                {
                    Destroy(RoomCellMode[i].gameObject);
                }
            }
            RoomCellMode.Clear();
        }

        mSeleteMarkid = 0;
    }

    /// <summary>
    /// Rebuilds the data first, then creates one header per markid and one child per chapter; a
    /// chapter whose raidtype is neither 1 nor 2 gets no cell.
    /// </summary>
    public void UpdateShowRaidList()
    {
        //显示第一章
        RefreshRaidChapterData();

        RoomCellMark = new WinRaidCell[mDicRaidMarks.Count];
        RoomCellMode = new List<WinRaidCell>();

        List<int> keys = new List<int>(mDicRaidMarks.Keys);

        for (int i = 0; i < keys.Count; i++)
        {
            int markid = keys[i];
            Transform markObj = Instantiate(RaidCellTypePbf.transform) as Transform;
            markObj.parent = this.transform;
            markObj.localScale = Vector3.one;
            // The header position comes from the UIAdaption component on this object.
            markObj.localPosition = this.gameObject.GetComponent<UIAdaption.UIAdaption>().CalculateGridPosition();

            WinRaidCell markCell = markObj.GetComponent<WinRaidCell>();

            markCell.SetActive(true);
            RaidChapterInfo raidInfo = raidChapter[markid];
            markCell.InitType(markid, raidInfo.name,raidInfo.modeicon, RaidModeClick);
            RoomCellMark[i] = markCell;

            List<int> vcellx = mDicRaidMarks[markid];

            for (int j = 0; j < vcellx.Count; j++)
            {
                RaidChapter itemRC = GameProData.Inst().raidDataManager.mRaidChapterList[vcellx[j]];

                if (itemRC.raidtype == 1)
                {
                    Transform subObj = GTool.CreateCloneItem(markObj, RaidCellPfb.transform);


                    WinRaidCell roomCell = subObj.GetComponent<WinRaidCell>();

                    roomCell.SetActive(true);
                    roomCell.InitMode(vcellx[j], itemRC.levelname, itemRC.modelable, RaidNodeClick);
                    // AniRootHeight ends at the value for the last child. That is 8 + j*70 here,
                    // so three children give 148; the MP branch uses -11 + j*107, giving 203.
                    markCell.AniRootHeight = 8 + j * 70;
                    markCell.AddCell(roomCell);
                    RoomCellMode.Add(roomCell);
                }
				else if(itemRC.raidtype == 2)
				{
					Transform subObj = GTool.CreateCloneItem(markObj, RaidCellMPPfb.transform);
					
					
					WinRaidCell roomCell = subObj.GetComponent<WinRaidCell>();
					
					roomCell.SetActive(true);
					roomCell.InitModeForMP(itemRC, RaidNodeClick);
					markCell.AniRootHeight = -11 + j * 107;
					markCell.AddCell(roomCell);
					RoomCellMode.Add(roomCell);
				}
            }

           
        }
        // Opens the first header, then selects its first chapter directly, which overrides any
        // remembered choice RaidModeClick picked. The list is never empty, because each header
        // comes from at least one chapter.
        if (keys.Count > 0)
        {
            RaidModeClick(keys[0]);
            int raidid =  mDicRaidMarks[keys[0]][0];
            RaidNodeClick(raidid);
        }

    }


    /// <summary>
    /// Clicking the expanded header again collapses all headers and stacks them at CellHeight steps
    /// below the first. Otherwise the clicked header expands, the others collapse, and the headers
    /// after it shift down by its AniRootHeight.
    /// </summary>
    private void RaidModeClick(int markid)
    {
        if (this.mSeleteMarkid == markid)
        {
            this.mSeleteMarkid = 0;
            float rootH = 0;
            for (int i = 0; i < RoomCellMark.Length; i++)
            {
                RoomCellMark[i].AniSpreadCell(false);
                RoomCellMark[i].RefreshSeleteType(false);
                rootH = RoomCellMark[0].transform.localPosition.y;
                Vector3 newPos = new Vector3(RoomCellMark[i].transform.localPosition.x, rootH - (RoomCellMark[i].CellHeight * i), 0);
                RoomCellMark[i].AniMoveCell(newPos);
            }
            return;
        }
		currChapterTitle = raidChapter[markid].name;
        

        bool vinitAnimate = _initAnimate;
        this._initAnimate = false;
        int last = RoomCellMark.Length;
        for (int i = 0; i < RoomCellMark.Length; i++)
        {
            if (RoomCellMark[i].Type == markid)
            {
                if (vinitAnimate)
                {
                    RoomCellMark[i].AniSpreadCell(true, 0f);
                    RoomCellMark[i].RefreshSeleteType(true);
                }
                else
                {
                    RoomCellMark[i].AniSpreadCell(true);
                    RoomCellMark[i].RefreshSeleteType(true);
                }
                last = i;
            }
            else
            {
                if (vinitAnimate)
                {
                    RoomCellMark[i].AniSpreadCell(false, 0f);
                    RoomCellMark[i].RefreshSeleteType(false);
                }
                else
                {
                    RoomCellMark[i].AniSpreadCell(false);
                    RoomCellMark[i].RefreshSeleteType(false);
                }
            }

            // For example, with CellHeight 80 and header 1 expanded with AniRootHeight 148, header
            // 2 moves to rootH - 160 - 148.
            float rootH = RoomCellMark[0].transform.localPosition.y;
            Vector3 newPos = new Vector3(RoomCellMark[i].transform.localPosition.x, rootH - (RoomCellMark[i].CellHeight * i), 0);
            if (i > last)
            {
                newPos.y = newPos.y - RoomCellMark[last].AniRootHeight;
            }
            RoomCellMark[i].AniMoveCell(newPos);
        }
        this.mSeleteMarkid = markid;
        if (mDicRaidMarks[markid].Count > 0)
        {
            int raidid =  mDicRaidMarks[markid][0];

			// Reopening the same header in the same raid type restores the chapter stored in
			// GameProData instead of the first one.
			if(lastSeleteType == markid && GameProData.Inst().SelectRaidType == curRaidType){
				raidid = GameProData.Inst().SelectRaid;
			}
			RaidNodeClick(raidid);
        }
		lastSeleteType = mSeleteMarkid;
    }

    int lastSeleteType;

    /// <summary>
    /// Stores the choice in GameProData, sends NetSendBestFall and highlights only the child cell
    /// whose Type matches. When the id is a known chapter, it also sends NetSendRaidLevel for that
    /// chapter's selectHardRaidId.
    /// </summary>
    private void RaidNodeClick(int raidid)
    {
		GameProData.Inst().SelectRaidType = curRaidType;
        GameProData.Inst().SelectRaid = raidid;
        new NetSendBestFall(raidid);
        for (int i = 0; i < RoomCellMode.Count; i++)
        {
            if (RoomCellMode[i].Type == raidid)
            {
                RoomCellMode[i].RefreshSelete(true);
            }
            else
            {
                RoomCellMode[i].RefreshSelete(false);
            }
        }
	
		if(GameProData.Inst().raidDataManager.mRaidChapterList.ContainsKey(raidid)){
			RaidChapter itemRC = GameProData.Inst().raidDataManager.mRaidChapterList[raidid];
            currRaidChapter = itemRC;
            new NetSendRaidLevel(currRaidChapter.selectHardRaidId);
        }
    }

    /// <summary>
    /// Looks for nodes with the given hard value and islock 1. It returns false when none match or
    /// no chapter is set. If several match, each one sends a request and the last one sets
    /// selectHardRaidId.
    /// </summary>
    public bool SelectHardRaidNodeClick(int hard)
    {
        bool selectFindHard = false;
        if (currRaidChapter != null)
        {

            foreach (RaidChapterNode node in currRaidChapter.nodeDict.Values)
            {
                if (node.hard == hard && node.islock == 1)
                {
                    selectFindHard = true;
                    currRaidChapter.selectHardRaidId = node.id;
                    new NetSendRaidLevel(node.id);
                }
            }
        }

        return selectFindHard;
    }
}
