/*
 * Builds a two-level raid drop browser. Raid chapters of the chosen mode type are grouped by
 * markid into expandable type cells, and each type cell holds one child cell per chapter.
 * Selecting a chapter fills reward grids from the goods strings of its nodes. ShowRaidList is the
 * entry point: it clears the old cells, sets the title and calls UpdateShowRaidList, which
 * rebuilds raidChapter and mDicRaidType before it creates cells. RaidModeClick expands or
 * collapses a type and picks a chapter, and RaidNodeClick highlights that chapter and passes it to
 * RefreshRaidRewardsList, which fills the grids through InitGridModedata and CreateItem.
 * mSeleteType, lastSeleteType and selRaidChapterId carry the selection between these calls, and 0
 * in mSeleteType means no type is expanded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PveDropPanel : MonoBehaviour
{
    public WinRaidCell RaidCellTypePbf;
    public WinRaidCell RaidCellPfb;
    public GameObject btnClose;
    public UIScrollView Normal;
    public UIScrollView difficulty;
    public UIScrollView purgatory;
    public UIScrollView svMulti;
    public UIScrollView ModeList;
    public GameObject ItemPrefab;
    public UIGrid Normalgrid;
    public UIGrid difficultygrid;
    public UIGrid purgatorygrid;
    public UIGrid gridMulti;
    public UILabel titletxt;
    public GameObject NormalTitle;
    public GameObject DifficultyTitle;
    public GameObject PurgatoryTitle;
    /// <summary>
    /// Type cells in the order of the mDicRaidType keys; the index j of each cell sets its vertical
    /// slot in RaidModeClick.
    /// </summary>
    WinRaidCell[] RoomCellType;
    /// <summary>
    /// Flat list of the chapter cells of every type, searched by RaidNodeClick to move the
    /// highlight.
    /// </summary>
    List<WinRaidCell> RoomCellMode;
    /// <summary>
    /// Display name and icon for each markid, rebuilt by RefreshRaidChapterData.
    /// </summary>
    Dictionary<int, RaidChapterInfo> raidChapter = new Dictionary<int, RaidChapterInfo>();
    /// <summary>
    /// Maps each markid to the chapter ids that share it, in the order they were enumerated.
    /// </summary>
    public Dictionary<int, List<int>> mDicRaidType = new Dictionary<int, List<int>>();
    /// <summary>
    /// Compared with each chapter's raidtype to filter the list; ShowRaidList overwrites it.
    /// </summary>
    int mRaidModeType = ((int)ERaidModeType.RMT_PvE);
    int mSeleteType = 0;
    int selRaidChapterId;
    public GameObject gobjRootMulti;
    public GameObject gobjRootSingle;
    int lastSeleteType;

    /// <summary>
    /// Passing type 1 formats the WINRAID_PVEDROP_3 title with WINRAID_PVEDROP_1; any other type
    /// uses WINRAID_PVEDROP_2.
    /// </summary>
    public void ShowRaidList(int type, int raidchapterid)
    {
        // Hides the template so only its clones appear in the list.
        ItemPrefab.SetActive(false);
        // Assigned with = rather than +=, so repeated calls do not stack close handlers.
        UIEventListener.Get(btnClose).onClick = Invoke_ClosePanel;
        // Must run before the rebuild, because UpdateShowRaidList replaces RoomCellType and
        // RoomCellMode and the old clones would otherwise stay in the scene.
        ClearRaidList();
        mRaidModeType = type;
        string text = LanguageManager.GetText("WINRAID_PVEDROP_3");
        if (mRaidModeType == 1)
        {
            titletxt.text = string.Format(text, LanguageManager.GetText("WINRAID_PVEDROP_1"));
        }
        else
        {
            titletxt.text = string.Format(text, LanguageManager.GetText("WINRAID_PVEDROP_2"));
        }
        // Has to be set before UpdateShowRaidList, which uses it to decide which type to expand.
        selRaidChapterId = raidchapterid;
        UpdateShowRaidList();
    }

    /// <summary>
    /// Multi shows only the multi root and Single shows only the single root; any other value hides
    /// both.
    /// </summary>
    void RefreshListType(ERaidType type)
    {
        gobjRootMulti.SetActive(type == ERaidType.Multi);
        gobjRootSingle.SetActive(type == ERaidType.Single);
    }

    public void Invoke_ClosePanel(GameObject btn)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Destroys every cloned type and chapter cell and resets mSeleteType, so the next build starts
    /// with every type collapsed.
    /// </summary>
    void ClearRaidList()
    {
        if (RoomCellType != null)
        {
            for (int i = 0; i < RoomCellType.Length; i++)
            {
                if (RoomCellType[i] != null)
                {
                    UnityEngine.Object.Destroy(RoomCellType[i].gameObject);
                }
            }
            RoomCellType = null;
        }
        if (RoomCellMode != null)
        {
            for (int j = 0; j < RoomCellMode.Count; j++)
            {
                if (RoomCellMode[j] != null)
                {
                    UnityEngine.Object.Destroy(RoomCellMode[j].gameObject);
                }
            }
            RoomCellMode.Clear();
        }
        mSeleteType = 0;
    }

    public void UpdateShowRaidList()
    {
        RefreshRaidChapterData();
        // Creation pass: each type cell is cloned under ModeList, and its chapter cells are cloned
        // under the type cell itself and registered with AddCell.
        RoomCellType = new WinRaidCell[mDicRaidType.Count];
        RoomCellMode = new List<WinRaidCell>();
        List<int> types = new List<int>(mDicRaidType.Keys);
        for (int j = 0; j < types.Count; j++)
        {
            Transform transform = GTool.CreateCloneItem(ModeList.transform, RaidCellTypePbf.transform);
            WinRaidCell component = transform.GetComponent<WinRaidCell>();
            component.SetActive(true);
            // The key is always present, because mDicRaidType is built from the keys of
            // raidChapter.
            RaidChapterInfo info1 = raidChapter[types[j]];
            component.InitType(types[j], info1.name, info1.modeicon, new Action<int>(RaidModeClick));
            RoomCellType[j] = component;
            List<int> nodes = mDicRaidType[types[j]];
            for (int k = 0; k < nodes.Count; k++)
            {
                RaidChapter info = GameProData.Inst().raidDataManager.mRaidChapterList[nodes[k]];
                Transform child = GTool.CreateCloneItem(transform, RaidCellPfb.transform);
                WinRaidCell mode = child.GetComponent<WinRaidCell>();
                mode.SetActive(true);
                mode.InitMode(nodes[k], info.levelname, info.modelable, new Action<int>(RaidNodeClick));
                component.AddCell(mode);
                RoomCellMode.Add(mode);
            }
        }
        // Expands the type that contains selRaidChapterId. lastSeleteType is set first so that
        // RaidModeClick reselects that chapter instead of the type's first one; if no type
        // contains it, everything stays collapsed and no rewards are shown.
        for (int i = 0; i < types.Count; i++)
        {
            int typekey = types[i];
            List<int> nodes = mDicRaidType[typekey];
            for (int k = 0; k < nodes.Count; k++)
            {
                if (nodes[k] == selRaidChapterId)
                {
                    lastSeleteType = typekey;
                    RaidModeClick(typekey);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Clicking the expanded type collapses it; clicking any other type expands that one and
    /// selects one of its chapters.
    /// </summary>
    void RaidModeClick(int type)
    {
        if (mSeleteType == type)
        {
            // Collapsed layout puts cell j at y = -CellHeight * j; with CellHeight 80, the third
            // cell (j = 2) sits at -160.
            mSeleteType = 0;
            for (int j = 0; j < RoomCellType.Length; j++)
            {
                RoomCellType[j].AniSpreadCell(false);
                RoomCellType[j].RefreshSeleteType(false);
                Vector3 mpos = new Vector3(RoomCellType[j].transform.localPosition.x, -RoomCellType[j].CellHeight * j, 0);
                RoomCellType[j].AniMoveCell(mpos);
            }
        }
        else
        {
            mSeleteType = type;
            bool isFirst = true;
            // sz starts past the last index, so no cell is pushed down until the loop reaches the
            // selected cell.
            int sz = RoomCellType.Length;
            for (int j = 0; j < RoomCellType.Length; j++)
            {
                if (RoomCellType[j].Type == type)
                {
                    if (isFirst) RoomCellType[j].AniSpreadCell(true, 0);
                    else RoomCellType[j].AniSpreadCell(true);
                    RoomCellType[j].RefreshSeleteType(true);
                    sz = j;
                }
                else
                {
                    if (isFirst) RoomCellType[j].AniSpreadCell(false, 0);
                    else RoomCellType[j].AniSpreadCell(false);
                    RoomCellType[j].RefreshSeleteType(false);
                }
                Vector3 mpos = new Vector3(RoomCellType[j].transform.localPosition.x, -RoomCellType[j].CellHeight * j, 0);
                // Cells below the selected one move down by its AniRootHeight. For example, with
                // sz = 1, AniRootHeight 200 and CellHeight 80, cell 2 goes to -160 - 200 = -360,
                // while cells 0 and 1 stay at 0 and -80.
                if (j > sz)
                    mpos.y -= RoomCellType[sz].AniRootHeight;
                RoomCellType[j].AniMoveCell(mpos);
            }
            if(mDicRaidType[mSeleteType].Count > 0)
            {
                List<int> nodes = mDicRaidType[mSeleteType];
                for (int k = 0; k < nodes.Count; k++)
                {
                    int nodetype = nodes[k];
                    // Switching to a different type selects its first chapter; reopening the same
                    // type restores selRaidChapterId.
                    if(lastSeleteType != type)
                    {
                        RaidNodeClick(nodetype);
                        break;
                    }
                    else if(lastSeleteType == type && nodetype == selRaidChapterId)
                    {
                        RaidNodeClick(nodetype);
                        break;
                    }
                }
            }
        }
        // After a collapse this becomes 0, so reopening any type counts as a switch and selects
        // its first chapter.
        lastSeleteType = mSeleteType;
    }
    void RaidNodeClick(int raidid)
    {
        selRaidChapterId = raidid;
        for (int j = 0; j < RoomCellMode.Count; j++)
        {
            // The cell Type compared here is the chapter id that was passed to InitMode.
            if (RoomCellMode[j].Type == raidid)
            {
                RoomCellMode[j].RefreshSelete(true);
            }
            else
            {
                RoomCellMode[j].RefreshSelete(false);
            }
        }
        if (GameProData.Inst().raidDataManager.mRaidChapterList.ContainsKey(raidid))
        {
            RaidChapter chapter = GameProData.Inst().raidDataManager.mRaidChapterList[raidid];
            RefreshRaidRewardsList(chapter);
        }
    }

    /// <summary>
    /// First pass: id holds the markid that was last added, so a run of chapters sharing a markid
    /// makes one entry that uses the name and icon of the run's first chapter.
    /// </summary>
    void RefreshRaidChapterData()
    {
        raidChapter.Clear();
        mDicRaidType.Clear();
        int id = 0;
        Dictionary<int, RaidChapter> raidMntory = GameProData.Inst().raidDataManager.mRaidChapterList;
        foreach (RaidChapter raid in raidMntory.Values)
        {
            if (id != raid.markid && mRaidModeType == raid.raidtype)
            {
                id = raid.markid;
                RaidChapterInfo info = new RaidChapterInfo();
                info.type = id;
                info.name = raid.chaptername;
                info.modeicon = raid.modeicon;
                raidChapter.Add(id, info);
            }
        }
        // Second pass: collects the ids of matching chapters for each markid in enumeration order.
        foreach (int mark in raidChapter.Keys)
        {
            List<int> ids = new List<int>();
            foreach (RaidChapter raid in raidMntory.Values)
            {
                if (mark == raid.markid && mRaidModeType == raid.raidtype)
                {
                    ids.Add(raid.id);
                }
            }
            mDicRaidType.Add(mark, ids);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    void RefreshRaidRewardsList(RaidChapter chapter)
    {
        RefreshListType((ERaidType)chapter.raidtype);
        // Every node rebuilds the same multi grid and title, so the node enumerated last decides
        // what stays on screen.
        if (chapter.raidtype == (int)ERaidType.Multi)
        {
            foreach (RaidChapterNode node in chapter.nodeDict.Values)
            {
                RefreshTitleForMulti(node.hard);
                InitGridModedata(svMulti, gridMulti, node.goodsstr);
            }
        }
        else if (chapter.raidtype == (int)ERaidType.Single)
        {
            foreach (RaidChapterNode node in chapter.nodeDict.Values)
            {
                int hard = node.hard;
                string goodsstr = node.goodsstr;
                // Difficulty 1, 2 and 3 fill the normal, difficulty and purgatory grids; nodes
                // with any other value are ignored.
                if (hard == 1)
                {
                    InitGridModedata(Normal, Normalgrid, goodsstr);
                }
                else if (hard == 2)
                {
                    InitGridModedata(difficulty, difficultygrid, goodsstr);
                }
                else if (hard == 3)
                {
                    InitGridModedata(purgatory, purgatorygrid, goodsstr);
                }
            }
        }
    }


    void RefreshTitleForMulti(int hard)
    {
        UILabel label = GTool.GetComponentInChildByPath<UILabel>(gobjRootMulti, "Title/Title");
        UISprite sp = GTool.GetComponentInChildByPath<UISprite>(gobjRootMulti, "Title/Sprite");
        UISprite shadow = GTool.GetComponentInChildByPath<UISprite>(sp.gameObject, "Sprite");
        UISprite bg = GTool.GetComponentInChildByPath<UISprite>(gobjRootMulti, "Title/Background");
        if (hard == 1)
        {
            label.text = LanguageManager.GetText("RAIDDIFFNORMAL");
            label.color = new Color32(8, 215, 8, 255);
            sp.color = new Color32(23, 209, 27, 255);
            shadow.color = new Color32(23, 209, 27, 255);
            bg.color = new Color32(26, 81, 21, 90);
        }
        else if (hard == 2)
        {
            label.text = LanguageManager.GetText("RAIDDIFFEM");
            label.color = new Color32(220, 149, 6, 255);
            sp.color = new Color32(209, 146, 23, 255);
            shadow.color = new Color32(209, 146, 23, 255);
            bg.color = new Color32(88, 80, 28, 90);
        }
        else if (hard == 3)
        {
            label.text = LanguageManager.GetText("RAIDDIFFDY");
            label.color = new Color32(216, 10, 04, 255);
            sp.color = new Color32(209, 23, 23, 255);
            shadow.color = new Color32(209, 23, 23, 255);
            bg.color = new Color32(78, 25, 25, 90);
        }
        else if (hard == 4)
        {
            label.text = LanguageManager.GetText("INCUBUS");
            label.color = new Color32(216, 10, 04, 255);
            sp.color = new Color32(209, 23, 23, 255);
            shadow.color = new Color32(209, 23, 23, 255);
            bg.color = new Color32(78, 25, 25, 90);
        }

    }
    void InitGridModedata(UIScrollView scrollview, UIGrid Grid, string goodsstr)
    {
        // Removes the old reward items, walking backwards so the child indices stay valid while it
        // removes them.
        for (int i = Grid.transform.childCount - 1; i >= 0; i--)
        {
            if (Grid.transform.GetChild(i))
            {
                UnityEngine.Object.Destroy(Grid.transform.GetChild(i).gameObject);
            }
        }
        List<PveRewardData> rewards = new List<PveRewardData>();
        // Goods have the form "id,count|id,count". For example, "1,500|2,10|11,30" gives 500 gold,
        // 10 diamonds and 30 exp. An empty or malformed entry makes int.Parse throw.
        var mStr = goodsstr.Split(new string[] { "|" }, StringSplitOptions.None);
        for (int i = 0; i < mStr.Length; i++)
        {
            var strSplit = mStr[i].Split(new string[] { "," }, StringSplitOptions.None);
            var mid = int.Parse(strSplit[0]);
            var nums = int.Parse(strSplit[1]);
            PveRewardData data = new PveRewardData();
            data.itemId = mid;
            data.itemNum = nums;
            RewardItem reward = CreateItem(scrollview, Grid);
            if (mid == 11)
            {
                reward.Init(BuyType.Exp, nums);
            }
            else if (mid == 1)
            {
                reward.Init(BuyType.Gold, nums);
            }
            else if (mid == 2)
            {
                reward.Init(BuyType.Diamond, nums);
            }
            else
            {
                // Any other id is looked up through EquipTool into reward.ui before the count is
                // shown.
                EquipTool.GetUIBaseByID(mid, ref reward.ui);
                reward.Init(reward.ui, nums);
            }
        }
        // Enables the grid again and returns the scroll view to its start so the new items show
        // from the top.
        Grid.enabled = true;
        scrollview.ResetPosition();
    }
    RewardItem CreateItem(UIScrollView scrollview, UIGrid Grid)
    {
        // Clones the hidden ItemPrefab; the clone is shown only after it is attached to the grid.
        GameObject obj = UnityEngine.Object.Instantiate(ItemPrefab.gameObject) as GameObject;
        UIDragScrollView dragSV = obj.GetComponent<UIDragScrollView>();
        // Links the item's drag handler to this scroll view, so dragging over a reward scrolls its
        // own list.
        dragSV.scrollView = scrollview;
        RewardItem reward = obj.GetComponent<RewardItem>();
        // Passing false keeps the prefab's local transform instead of its world position.
        reward.transform.SetParent(Grid.transform, false);
        reward.transform.localPosition = Vector3.zero;
        reward.gameObject.SetActive(true);
        return reward;
    }
}
