/*
 * Hosts the friend window tabs: friends, requests, add friend and blacklist. Awake hands this
 * window to the two popups and to the friend and black lists. Start wires the tab toggles and
 * opens the friends tab. Each tab click shows one list by comparing GameObject names, asks every
 * list to rebuild and hides both popups.
 */
using UnityEngine;

public class ManagerFriendWin : BaseWin {

	public GameObject toggleObject;
	public FriendListManager      firendsList; 
	public FriendApplyListManager friendApply;
	public AddFriendManager       addFriend;
	public BlackListManager       blackList;
	/// <summary>
	/// Static so a row can store its click position and a popup can read it to place itself.
	/// </summary>
	public static Vector3		  curSelectedPos;
	
	public InteractiveButtonManager InteractiveButtonPanel;
	public InteractiveForBlackButtonManager InteractiveForBlackButtonPanel;

	/// <summary>
	/// Runs in Awake so these references are set before Start methods run.
	/// </summary>
	void Awake()
	{
		InteractiveButtonPanel.Init(this);
		InteractiveForBlackButtonPanel.Init(this);
		firendsList.Init(this);
		blackList.Init(this);
	}

	void Start () 
	{
		m_selfTransform =transform;
		initObjectAndEvent();
		initData();
	}

	void Update () {
	}

	/// <summary>
	/// 初始化对象，绑定对象函数
	/// </summary>
	void initObjectAndEvent()
	{
		GetObjectAndAddEventListen(toggleObject.transform,"friendlistToggle");
		GetObjectAndAddEventListen(toggleObject.transform,"friendApplyToggle");
		GetObjectAndAddEventListen(toggleObject.transform,"addfriendToggle");
		GetObjectAndAddEventListen(toggleObject.transform,"blacklistToggle");

		// Opens the friends tab without a click by calling the handler with that toggle's object.
		OnButtonClick(getGameObjForEvent(toggleObject.transform, "friendlistToggle"));
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	void initData()
	{

	}

	/// <summary>
	/// Tabs are matched by toggle GameObject name; unknown names fall through to default and are
	/// ignored.
	/// </summary>
	void OnButtonClick(GameObject vObj)
	{
		switch (vObj.name)
		{
			//--友人列表
			case "friendlistToggle": 
				SetSubWinShow("firendsList");
				// The add friend panel is opened for the friends, request and its own tabs, and
				// closed for the black list.
				addFriend.OpenPanel();
				break;

			case "friendApplyToggle":
				
				SetSubWinShow("friendApply");
				addFriend.OpenPanel();
				break; 

			//--寻找友人
			case "addfriendToggle":
				// "addFriend" matches none of the three lists SetSubWinShow toggles, so all three
				// are hidden and only the add friend panel remains.
				SetSubWinShow("addFriend");
				addFriend.OpenPanel();
				break;

			//--黑名单
			case "blacklistToggle":
				SetSubWinShow("blackList");
				addFriend.ClosePanel();
				break;
			default:
				break;
		}
		
	}

	private void ChatToFriendById(int vId)
	{
	}

	/// <summary>
	/// 外部设置显示
	/// </summary>
	/// <param name="vShowName">父节点子对象名字</param>
	private void SetSubWinShow(string vShowName)
	{
		//-- 友人列表显示
		firendsList.gameObject.SetActive((firendsList.name == vShowName)?true:false);
		// A list is active only when its GameObject name equals vShowName, so those names must
		// match the strings passed from OnButtonClick.
		friendApply.gameObject.SetActive((friendApply.name == vShowName)?true:false);
		//-- 黑名单显示
		blackList.gameObject.SetActive((blackList.name == vShowName)?true:false);

		// ReSetCount also runs on hidden lists. For friendApply the flag stays set while hidden,
		// and the rebuild happens when it is next shown.
		firendsList.ReSetCount();
		friendApply.ReSetCount();
		blackList.ReSetCount();

		InteractiveButtonPanel.CloseInteractive();
		InteractiveForBlackButtonPanel.CloseInteractive();
	}

	private void SetToggle(string vName)
	{
		GameObject tempObj = getGameObjForEvent(toggleObject.transform, vName);
		OnButtonClick(tempObj);
		// Also moves the toggle's own state, which OnButtonClick alone does not change.
		tempObj.GetComponent<UIToggle>().Set(true);
	}

	private void GetObjectAndAddEventListen(Transform vPerentTranform, string vPath)
	{
		GameObject tempObj = getGameObjForEvent(vPerentTranform, vPath);
		if (tempObj != null)
		{
			UIEventListener.Get(tempObj).onClick = OnButtonClick;
		}
	}

	/// <summary>
	/// Reached by name through SendMessageUpwards from the popups rather than by a direct call in
	/// this class.
	/// </summary>
	private void OpenPlayerInfo(int vPlayerId)
	{ //看玩家信息
		HudManager.Instance.OpenHud(HudType.OtherPlayerInfo, HudLoadType.Loader, true, false);
		new NetSendGetOtherPlayerDataForRankList(vPlayerId);
	}
}
