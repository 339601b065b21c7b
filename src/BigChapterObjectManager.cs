/*
 * Builds the clickable big-chapter list and keeps one item selected. Start runs initData, which
 * copies every big-chapter config entry into a DataBigChapterItem. It then runs initObj, which
 * clones the prefab once per entry, names the clone by its id and keys it in itemList by that id.
 * Finally it selects the stored curBigId, or else the first grid child. OnClickButton reads the id
 * back from the clicked object's name and acts only on open items. An outer window sets isRefresh,
 * and the next Update passes that flag to every item.
 */
using UnityEngine;
using System.Collections.Generic;

public class BigChapterObjectManager : BaseWin
{

    private List<DataBigChapterItem> list;

    private Dictionary<int, BigChapterItemManager> itemList;

    public bool isRefresh = false;

    public GameObject BigChapterItemPrefab;

    public UIGrid grid;

    private BigChapterItemManager _curSelectItem;


    
	/// <summary>
	/// 标题
	/// </summary>
	public UILabel TitleLabel;

    private void Awake()
    {
        // The template stays hidden; each clone is activated explicitly once it is set up.
        BigChapterItemPrefab.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        initData();
        initObj();

        int curBigId = GameProData.Inst().pvePlotManager.curBigId;

        if (itemList.ContainsKey(curBigId))
        {
            // OnClickButton ignores items whose isOpen is false, so chapter 0 is opened here
            // before the click is simulated.
            if (curBigId == 0)
            {
                itemList[curBigId]._data.isOpen = true;
            }
            OnClickButton(itemList[curBigId].gameObject);
        }
        else if(itemList.Count > 0)
        {
            // Falls back to the first grid child; like every item, its name is its id, which
            // OnClickButton parses.
            OnClickButton(grid.GetChild(0).gameObject);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (isRefresh)
        {
            foreach (BigChapterItemManager cObj in itemList.Values)
            {
                cObj.isRefresh = true;
            }
            isRefresh = false;
        }

    }

    private void initObj()
    {
        itemList = new Dictionary<int, BigChapterItemManager>();
        int tLen = list.Count;
        for (int i = 0; i < tLen; i++)
        {
            GameObject tObj = Instantiate(BigChapterItemPrefab) as GameObject;
            tObj.transform.parent = grid.transform;
            tObj.transform.localScale = Vector3.one;
            // The name carries the id: OnClickButton runs int.Parse on it, so any other name would
            // throw.
            tObj.name = list[i].id.ToString();

            tObj.GetComponent<BigChapterItemManager>()._data = list[i];
            UIEventListener.Get(tObj).onClick = OnClickButton;
            // Dictionary.Add throws if two config entries share the same _id.
            itemList.Add(list[i].id, tObj.GetComponent<BigChapterItemManager>());
            grid.AddChild(tObj.transform);
            tObj.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void initData()
    {
        list = new List<DataBigChapterItem>();
        DataBigChapterItem tItem;
        Dictionary<int, BigChapterData> tLsit = XmlsManager.Inst.pvedate.bigChapterLsit;
        foreach(BigChapterData data in tLsit.Values)
        {
            tItem = new DataBigChapterItem();
            tItem.id = data._id;
            tItem.msg = data._msg;
            tItem.name = data._name;
            tItem.smallChapterIdsStr = data._subTask;
            list.Add(tItem);
        }
    }

    /// <summary>
    /// 点击按钮触发此方法
    /// </summary>
    /// <param name="go"></param>
    void OnClickButton(GameObject go)
    {
       

        int tId = int.Parse(go.name);

		bool isOpen = false;
		foreach (KeyValuePair<int,BigChapterItemManager> pair in itemList)
		{
			if (pair.Value._data.id == tId && pair.Value._data.isOpen)
			{
				{
					GameProData.Inst().pvePlotManager.curBigId = tId;
					
					// The message reaches any ancestor component with OnClickBigChapter;
					// DontRequireReceiver means nothing fails if none exists.
					SendMessageUpwards("OnClickBigChapter", tId, SendMessageOptions.DontRequireReceiver);
					_curSelectItem = pair.Value;
					pair.Value.ClickFinish ();
					isOpen =  true;
					// The displayed number is id + 1, so id 0 shows as chapter 1.
					TitleLabel.text = string.Format (LanguageManager.GetText (LanguageKey.WINSINGLEMISSION_TIP_BIG_CHAP), _curSelectItem._data.id + 1, _curSelectItem._data.name);
				}
			}
		}
		// If the clicked item was closed, _curSelectItem still points at the earlier selection, so
		// that item keeps its mark and all others are cleared.
		foreach (KeyValuePair<int,BigChapterItemManager> pair in itemList)
        {
            if (_curSelectItem != pair.Value)
            {
                pair.Value.ResetMarkCheck();
            }
        }
    }
}
