/*
 * Share window listing the missions from mission config group 2. Start wires the close button and
 * creates five rows from the template. UpdataList then fills one row per mission, creating extra
 * rows when there are more than five and hiding unused ones. Each row is renamed to its mission id
 * so that a click on its shareButton can look the mission back up. Behavior 101 opens a warning
 * popup under "WinPanel"; 103 only logs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WingameShareManager : BaseWin
{
	private const int MAX_COUNT = 5;
	//场景上对应物体
	private UIButton mCloseBtn;
	public UIGrid mItemContain;
	public Transform m_ShareAttribute;
	//存放物品数量的合集
	private List<Transform> _gridItemList;
	//奖品信息
	private Dictionary<int, Mission> mList;
	//奖品的脚本
	private ShareAttribute mShareAtt;
	//警告的弹出框
	public GameObject warninPrefab;
	//初始化场景上的对应物体，按钮的响应
	void Start ()
	{
		// The close button must exist at the path Other/CloseButton under this window.
		mCloseBtn = transform.FindChild ("Other/CloseButton").GetComponent<UIButton> ();
		UIEventListener.Get (mCloseBtn.gameObject).onClick = ButtonClick;
		InitGridItem ();
		UpdataList ();
	}
	//初始化分享条目的设置
	void InitGridItem ()
	{
		//使用物品的合集来保存需要的实例化物体
		_gridItemList = new List<Transform> ();
		// Five rows are ready in advance, so a list of up to five missions needs no new rows.
		for (int i = 0; i < MAX_COUNT; i++) {
			CreateGridItem ();
		}
		mItemContain.GetComponent<UIGrid> ().enabled = true;
	}
	//实例化分享条目，并添加好相应的响应
	void CreateGridItem ()
	{
		Transform grid = Instantiate (m_ShareAttribute) as Transform;
		grid.parent = mItemContain.transform;
		grid.localScale = new Vector3 (1, 1, 1);
		grid.localPosition = new Vector3 (0, 0, 0);
		UIEventListener.Get (grid.FindChild ("shareButton").gameObject).onClick = OnItemClick;
		_gridItemList.Add (grid);
	}

	//条目上单物体的响应逻辑
	void OnItemClick (GameObject button)
	{
		string itemTag = "shareButton";
		if (itemTag == button.name) {
			// The button's parent is the row, whose name is its mission id.
			Transform itemTransform = button.transform.parent;
			Mission mission = XmlsManager.Inst.mission.getDataById (Convert.ToInt32 (itemTransform.name));
			if (mission.behavior == 101) {
				Debug.Log ("--->" + mission.title);
				OpenMiniWinByType (warninPrefab);
			} else if (mission.behavior == 103) {
				Debug.Log ("--->" + mission.title);
			}
			return;
		}
	}
	//更新条目上的信息内容，如果没有则创建新的，有更多的任务会另外进行逻辑处理
	void UpdataList ()
	{
		mList = XmlsManager.Inst.mission.GetDictionaryData (2);
		Transform itemTransform = null;
		int itemIndex = 0;
		int itemCount = _gridItemList.Count;
		foreach (Mission vData in mList.Values) {
			if (itemIndex < itemCount) {
				itemTransform = _gridItemList [itemIndex];
				
			} else {
				// Here itemIndex equals the row count, so the newly appended row sits at
				// itemIndex.
				CreateGridItem ();
				itemTransform = _gridItemList [itemIndex];
			}
			itemTransform.gameObject.SetActive (true);
			itemTransform.gameObject.GetComponent<BoxCollider> ().enabled = true;
			updataItem (vData, itemTransform);
			
			itemIndex++;
			
		}
		// For example, with three missions and five rows, rows 3 and 4 are hidden.
		SetGridItemActive (itemIndex);
		
	}
	//多余的条目进行隐藏
	void SetGridItemActive (int length)
	{
		for (int i = length; i <  _gridItemList.Count; i++) {
			_gridItemList [i].gameObject.SetActive (false);
		}
	}
	//object 数据，item条目
	public void updataItem (Mission vData, Transform shareItem)//数据 item 物品
	{
		//调用奖品脚本上对应的方法和变量
		mShareAtt = shareItem.GetComponent<ShareAttribute> ();
		// Setting a component's name renames its GameObject, which is the name OnItemClick reads
		// back.
		mShareAtt.name = vData.id.ToString ();//ID 分享条目上默认插入ID
		mShareAtt.InitShowInfo (vData);//InitShow 调用奖品脚本的方法
	}
	//实例化分享缓冲页面
	private void OpenMiniWinByType (GameObject objPrefab)
	{
		GameObject obj = (GameObject)Instantiate (objPrefab); 
		// The popup is parented under the scene object named "WinPanel", not under this window.
		obj.transform.parent = GameObject.Find ("WinPanel").transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;

        // The warning text is assigned after instantiation, from the language table.
        obj.GetComponent<WarningManager>().warningTxt = LanguageManager.GetText(LanguageKey.WINGAMESHAREMANAGER);
	}
	private void SendmsgToServer (string msgID)
	{
	} 
	void Update ()
	{
	}

	#region UI响应
	/// <summary>
	/// 点击界面关闭按钮后响应
	/// </summary>
	/// <param name="button">界面关闭按钮.</param>
	void ButtonClick (GameObject button)
	{
		onClose ();
	}
	#endregion
}
