/*
 * Builds a two-level raid picker for one raid mode: category buttons, one per markid, and under
 * the selected category a list of its chapters. ShowRaidList rebuilds the markid data, clears the
 * old category items, then starts a coroutine that creates the category buttons. The coroutine
 * clicks the first category in code, which fills the chapter grid and clicks its first chapter,
 * storing its id in selRaidId. Confirm looks that id up and sends level requests for the chapter's
 * first node with hard equal to 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RaidTeamPanel : MonoBehaviour 
{
	public GameObject btnClose;
	public GameObject btnConfirm;

	public GameObject ItemPrefab;
	public GameObject MapItemPrefab;
	public UIScrollView mScrollView;
	public UIGrid mGrid;

    public UIScrollView mMapScrollView;
    public UIGrid mMapGrid;
    
    /// <summary>
    /// Holds the id of the last chapter item clicked, in code or by the player; it stays 0 until a
    /// chapter is clicked.
    /// </summary>
    int selRaidId = 0;
        
	/// <summary>
	/// raidChapter is keyed by markid and holds each category's display data, and mDicRaidType maps
	/// the same markids to their chapter ids.
	/// </summary>
	Dictionary< int, RaidChapterInfo > raidChapter = new Dictionary< int, RaidChapterInfo >();
    public Dictionary<int,List<int>> mDicRaidType = new Dictionary<int, List<int>>();
	int mRaidModeType=1;

    public void ShowRaidList(int aRaidModeType, int raidchapterid, int levelid)
	{
		// Assigning onClick replaces any earlier handler, so calling ShowRaidList again does not
		// stack listeners.
		UIEventListener.Get(btnClose).onClick = Invoke_ClosePanel;
		UIEventListener.Get(btnConfirm).onClick = Invoke_BtnDownConfirm;

		mRaidModeType=aRaidModeType;
		RefreshRaidChapterData();
		ClearRaidList();
		
		StartCoroutine( coUpdateShowRaidList() );
	}
	public void Invoke_ClosePanel(GameObject btn)
	{
		this.gameObject.SetActive(false);
	}
	public void Invoke_BtnDownConfirm(GameObject btn)
	{
		OnBtnSelectLevelClick(selRaidId);
	}

	void ClearRaidList()
	{
		List<Transform> childList = mGrid.GetChildList();

		// Children are detached before they are destroyed because Unity only destroys them at the
		// end of the frame, and until then the grid would still count them.
		mGrid.transform.DetachChildren();
		for(int i = 0; i < childList.Count; i++)
		{
			childList[i].gameObject.SetActive(false);
			DestroyObject(childList[i].gameObject);
		}
	}

    void ClearRaidChapterList()
    {
        List<Transform> childList = mMapGrid.GetChildList();

        mMapGrid.transform.DetachChildren();
        for (int i = 0; i < childList.Count; i++)
        {
            childList[i].gameObject.SetActive(false);
            DestroyObject(childList[i].gameObject);
        }
    }

	IEnumerator coUpdateShowRaidList()
	{
		yield return new WaitForEndOfFrame();
		
        // The keys are copied into a list so they can be indexed, and categories appear in the
        // dictionary's enumeration order.
        List<int> keys = new List<int> (mDicRaidType.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
			RaidChapterInfo info = raidChapter[keys[i]];
			Transform typeTra = GTool.CreateCloneItem(this.mGrid.transform,this.ItemPrefab.transform);
			typeTra.gameObject.SetActive(true);
            // The markid is stored as the item's name, and the click handler parses it back;
            // markid 3 becomes the name "3", which int.Parse turns back into 3.
            typeTra.name = string.Empty + info.type;
            UIEventListener.Get(typeTra.gameObject).onClick = Invoke_BtnDownRaid;
			
			UILabel name = typeTra.GetComponentInChildren< UILabel >();
			if (name != null) {
				name.text = info.name;
			}

			// Clicking the first category from code fills the chapter grid right away, so the
			// panel never opens with an empty chapter list.
			if( i == 0 )
			{		
                Invoke_BtnDownRaid(typeTra.gameObject);
			}
        }
        
        mGrid.Reposition();
        mMapScrollView.ResetPosition();
	}
	
	public void Invoke_BtnDownRaid(GameObject btn)
    {
        int id = int.Parse(btn.name);
		
		UIToggle toggle = btn.GetComponent<UIToggle>();
		// Setting the toggle from code makes a selection made in code look the same as a click;
		// the item prefab must carry a UIToggle.
		toggle.value = true;
		
		ShowRaidChapterList(id);
    }
    
    void ShowRaidChapterList(int chapterid)
    {
		ClearRaidChapterList();
		
		// A chapterid that is missing from mDicRaidType throws here, so only ids taken from built
		// category items should reach this method.
		List<int> idlist = mDicRaidType[chapterid];
		int len = idlist.Count;
		
		for (int i = 0; i < len; i++)
		{
			RaidChapter rc = GameProData.Inst().raidDataManager.mRaidChapterList[idlist[i]];
			Transform typeTra = GTool.CreateCloneItem(this.mMapGrid.transform,this.MapItemPrefab.transform);
			typeTra.gameObject.SetActive(true);
            typeTra.name = string.Empty + rc.id;
            UIEventListener.Get(typeTra.gameObject).onClick = Invoke_BtnDownRaidChapter;
            
            UILabel name = typeTra.GetComponentInChildren< UILabel >();
			if (name != null) {
				name.text = rc.levelname;
			}
			UITexture icon = typeTra.GetComponentInChildren< UITexture >();
			string iconStr = rc.boss_icon;
			if (icon != null)
            {
				// The boss icon is loaded through AssetCache under the MATERIAL asset type and
				// cast to a Texture.
				icon.mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, iconStr);
			}

			if (i==0)
            {
				// Selecting the first chapter sets selRaidId, so Confirm works without a click on
				// a chapter.
				Invoke_BtnDownRaidChapter(typeTra.gameObject);
			}
		}
		mMapGrid.Reposition();
    }

    public void Invoke_BtnDownRaidChapter(GameObject btn)
    {
		int id = int.Parse(btn.name);
		selRaidId=id;

		UIToggle toggle = btn.GetComponent<UIToggle>();
		toggle.value = true;
    }

	/// <summary>
	/// A markid opens a new category only the first time it is seen in this mode; later repeats of
	/// a markid are skipped.
	/// </summary>
	void RefreshRaidChapterData()
	{
		raidChapter.Clear();
		mDicRaidType.Clear();
		int mTypeId = 0;
		Dictionary<int,RaidChapter> rclist=GameProData.Inst().raidDataManager.mRaidChapterList;
		foreach(RaidChapter rc in rclist.Values)
		{
			// Because mTypeId starts at 0, a markid of 0 is skipped until another category has
			// been opened.
			if (mTypeId != rc.markid && mRaidModeType==rc.raidtype && !raidChapter.ContainsKey(rc.markid))
            {
				mTypeId = rc.markid;
				
				RaidChapterInfo rci = new RaidChapterInfo();
                rci.type = mTypeId;
                rci.name = rc.chaptername;
                rci.modeicon = rc.modeicon;
				raidChapter.Add(mTypeId, rci);
			}
		}
		// A second pass collects, for each category, the ids of every chapter in this mode with
		// that markid, in the order of the chapter list.
		foreach(int markid in raidChapter.Keys)
        {
			List<int> idlist = new List<int>();
			foreach(RaidChapter rc in rclist.Values)
            {
				if (markid == rc.markid && mRaidModeType==rc.raidtype)
                {
					idlist.Add(rc.id);
				}
			}
			
			mDicRaidType.Add(markid, idlist);
		}
	}
	
	void OnBtnSelectLevelClick(int raidchapterid)
    {
		Dictionary<int,RaidChapter> rclist=GameProData.Inst().raidDataManager.mRaidChapterList;
		if (rclist.ContainsKey(raidchapterid))
        {
			RaidChapter levelList = rclist[raidchapterid];
			WinRaidTeam.currRaidChapter=levelList;
			
			// Only the first node with hard == 1 in enumeration order is sent. If no node matches,
			// currRaidChapter is still set but the panel stays open.
			if (levelList.nodeDict.Count>0) {
	            foreach (RaidChapterNode node in levelList.nodeDict.Values) {
	                if (node.hard == 1) {
	                    int nodeid = node.id;
	                    new NetSendRaidLevel(nodeid);
	                    new NetSendRaidSelectHard(nodeid);
	                    
						CloseUI();
	                    break;
	                }
	            }
			}
		}
	}
    #region 调用方法
    void CloseUI()
    {
        this.gameObject.SetActive(false);
    }
    #endregion
}
