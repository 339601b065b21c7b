/*
 * Shows the small chapters of the selected big chapter. SecletedTask loads the big chapter's
 * config and rebuilds the view. RefreshView destroys the old tiles and splits _subTask on '=' into
 * ids. It clones one tile per id, named after that id, and selects the stored curSmallId or else
 * the first id. It then shifts the grid so the selected tile's column comes first. OnClickSubTask
 * stores the choice and fills in the description and up to three extra challenge lines.
 * OnClickStartGame requests entry only for a chapter that has progress data.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmallChapterObjectManager : BaseWin
{
	public List<TaskRewardUI> TaskRewardUIs;
	public List<ExTaskItem> ExTaskItems;

	public bool isRefresh = false;

	public UIGrid grid;
    public GameObject mapToggleItemPrefab;

    private BigChapterData vBigData;
    private Pvedate curSeletedXmlData;


	private GameObject __Lobby;

    private Dictionary<int, SmallChapterItemManager> objList = new Dictionary<int, SmallChapterItemManager>();

    private void Awake()
    {
		// The template stays hidden; each clone is activated once it is set up.
		mapToggleItemPrefab.SetActive (false);

		// Reward slots start hidden, and OnClickSubTask hides them again on every selection.
		for (int i = 0;i < TaskRewardUIs.Count; i ++)
		{
			TaskRewardUIs [i].gameObject.SetActive (false);
		}

    }

	private void Start()
	{
		__Lobby = GameObject.Find ("__Lobby");
	}

    // Update is called once per frame
    void Update()
    {
        if (isRefresh)
        {
            // The outer window sets this flag when plot data changes; the rebuild reuses the
            // current vBigData and only clears the tiles if it is null.
            RefreshView();
            isRefresh = false;
        }
    }

    public void SecletedTask(int vId)
    {
        vBigData = XmlsManager.Inst.pvedate.getBigDataById(vId);
        RefreshView();
    }
	private float offSetX;

    private void RefreshView()
    {
        // objList is emptied here so the same ids can be added again during the rebuild.
        ClearAll();

        if (vBigData == null)
        {
            
            return;
        }
        RefreshTitleLable(vBigData._name);

        GameObject tObj;
        // For example "101=102=103" gives three ids; every part must parse as an integer or
        // int.Parse throws.
        string[] vSmallIdsArray = vBigData._subTask.Split(new char[]{ '='});
        int vCount = vSmallIdsArray.Length;
        int i = 0;
        int vId;
		float index = 0;
        for (; i < vCount; i++)
        {
            vId = int.Parse(vSmallIdsArray[i]);
            tObj = (GameObject)Instantiate(mapToggleItemPrefab);
            tObj.transform.parent = grid.transform;
            tObj.name = vSmallIdsArray[i];
            tObj.transform.localScale = Vector3.one;
            tObj.transform.localPosition = Vector3.zero;

            SmallChapterItemManager item = tObj.GetComponent<SmallChapterItemManager>();
            item.isRefresh = true;
            item.ResetCheckMarkColor();

            grid.AddChild(tObj.transform);

			// Add throws if the same id appears twice in _subTask.
			objList.Add(vId, item);

            UIEventListener.Get(item.gameObject).onClick = OnClickMapToggle;

            tObj.gameObject.SetActive(true);
			// index is the selected tile's position in the list, used below for the grid shift.
			if (vId == GameProData.Inst().pvePlotManager.curSmallId)
			{
				index = i;
			}

        }
        grid.enabled = true;
        if (objList.ContainsKey(GameProData.Inst().pvePlotManager.curSmallId))
        {
            OnClickSubTask(GameProData.Inst().pvePlotManager.curSmallId);
        }
        else
        {
            // With no stored selection in this chapter, the first listed id is selected.
            OnClickSubTask(int.Parse(vSmallIdsArray[0]));
        }


		// The previous shift is undone before the new one is applied. For example, with cellWidth
		// 200, a previous index of 2 and a new index of 0, x gains 400 and then loses 0.
		grid.gameObject.transform.localPosition += new Vector3 (offSetX, 0, 0);

		offSetX = index * grid.cellWidth;

		grid.gameObject.transform.localPosition -= new Vector3 (offSetX, 0, 0);

	}

    private void RefreshTitleLable(string vTitleStr)
    {
        updateLabelShow(m_selfTransform, "TitleLabel", vTitleStr);
    }


    private void OnClickSubTask(int vId)
    {
        // Ids not in the current list are ignored, so curSmallId only ever holds a listed id.
        if (objList.ContainsKey(vId))
        {
            GameProData.Inst().pvePlotManager.curSmallId = vId;
            Debug.Log("选中子任务 id = " + vId);
            // The tile's NGUI toggle is turned on as well as its mark, so the visual state matches
            // the selection.
            objList[vId].GetComponent<UIToggle>().Set(true);
            objList[vId].SetSelectCheckMarkColor();

            curSeletedXmlData = XmlsManager.Inst.pvedate.getDataById(vId);
            if (curSeletedXmlData != null)
            {

                updateLabelShow(m_selfTransform, "MsgLabel", curSeletedXmlData.des);
                updateLabelShow(m_selfTransform, "TotleLabel", curSeletedXmlData.name);

				for(int i = 0;i < ExTaskItems.Count; i++)
				{
					ExTaskItems[i].gameObject.SetActive(false);
				}

				//额外挑战任务描述 赋值
				string str = string.Empty;
				// A behavior of 0 means that slot has no challenge; slots 1 to 3 map to
				// ExTaskItems 0 to 2, so the list needs three entries.
				if(curSeletedXmlData.behavior1 != 0)
				{
					// The reward text is wrapped in an NGUI colour tag that [-] closes.
					str = curSeletedXmlData.behaviordes1 + "([feef00]" +  GetTypeNameByType(curSeletedXmlData.startreward1, curSeletedXmlData.rewarddate1) + "[-])";
					ExTaskItems[0].UpdateUI(str);
					ExTaskItems[0].gameObject.SetActive(true);
				}
				if(curSeletedXmlData.behavior2 != 0)
				{
					str = curSeletedXmlData.behaviordes2 + "([feef00]" +  GetTypeNameByType(curSeletedXmlData.startreward2, curSeletedXmlData.rewarddate2)+ "[-])";
					ExTaskItems[1].UpdateUI(str);
					ExTaskItems[1].gameObject.SetActive(true);
				}
				if(curSeletedXmlData.behavior3 != 0)
				{
					str = curSeletedXmlData.behaviordes3 + "([feef00]" +  GetTypeNameByType(curSeletedXmlData.startreward3, curSeletedXmlData.rewarddate3)+ "[-])";
					ExTaskItems[2].UpdateUI(str);
					ExTaskItems[2].gameObject.SetActive(true);
				}

				for (int i = 0;i < TaskRewardUIs.Count; i ++)
				{
					TaskRewardUIs [i].gameObject.SetActive (false);
				}

            }
            else
            {
                updateLabelShow(m_selfTransform, "MsgLabel", string.Empty);
                updateLabelShow(m_selfTransform, "TotleLabel", string.Empty);
                updateLabelShow(m_selfTransform, "optionalLabel", string.Empty);
                updateLabelShow(m_selfTransform, "maybeLabel", string.Empty);
            }

        }
    }

	/// <summary>
	/// Gives the reward name and count. For example, type 4 with num 50 gives "ExpX50", and an
	/// unmatched type gives only "X50".
	/// </summary>
	private string GetTypeNameByType(int type, int num)
	{
		string str = string.Empty;
		
		switch (type)
		{
			case 1:
				str = LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_1);
				break;
			case 2:
				str = LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_2);
				break;
			case 3:
				str = LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_3);
				break;
			case 4:
				str = "Exp";
				break;
		}
		
		
		return str + "X" + num;
		
	}
    /// <summary>
    /// 设置物体到中心
    /// </summary>
    /// <param name="vObj">传入物体</param>
    void SetObjCenter(GameObject vObj)
    {
        UIPanel currentClip = NGUITools.FindInParents<UIPanel>(vObj);
        //这里的判断判断选中的对象是否处于剪切状态，如果不是，则跳过下面的操作。
        if (currentClip != null && currentClip.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView scrollView = currentClip.GetComponent<UIScrollView>();

            Vector3 moveVector = -currentClip.cachedTransform.InverseTransformPoint(base.transform.position);

            // On any axis the scroll view cannot move, the panel keeps its current local
            // coordinate instead of the computed one.
            if (!scrollView.canMoveHorizontally)
            {
                moveVector.x = currentClip.cachedTransform.localPosition.x;
            }

            if (!scrollView.canMoveVertically)
            {
                moveVector.y = currentClip.cachedTransform.localPosition.y;
            }

            // Animates the clipped panel to the target position with spring strength 6 rather than
            // jumping.
            SpringPanel.Begin(currentClip.cachedGameObject, moveVector, 6f);
        }
    }

    void OnClickMapToggle(GameObject go)
    {
        // All marks are cleared first; OnClickSubTask then marks only the clicked tile.
        foreach (SmallChapterItemManager item in objList.Values)
        {
            item.ResetCheckMarkColor();
        }
        OnClickSubTask(int.Parse(go.name));
    }

    /// <summary>
    /// 删除所有列表
    /// </summary>
    private void ClearAll()
    {
        List<Transform> tGrid = grid.GetChildList();
        int VCount = tGrid.Count;
        // Walks the children from the last index down to 0.
        while (--VCount > -1)
        {
            Destroy(tGrid[VCount].gameObject);
        }
        if (objList != null)
        {
            objList.Clear();
        }
    }

	public void OnClickStartGame()
	{


		if (null != curSeletedXmlData)
		{
            //开启验证关卡
			if (null != GameProData.Inst().pvePlotManager.GetDataById (curSeletedXmlData.id))
			{
                GameProData.Inst().pvePlotManager.curSelectChapterId = curSeletedXmlData.id;
                //这是打开关卡
                GameProData.Inst().pvePlotManager.curSelectPveId = curSeletedXmlData.id;
                // Created with the chapter id; the instance is not kept.
                new NetSendPveInto(curSeletedXmlData.id);
           }
			else
			{
				Debug.Log ("请先通关前面的关卡");
			}
		}
	}

}
