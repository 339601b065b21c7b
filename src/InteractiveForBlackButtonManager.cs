/*
 * Popup of actions for a blacklisted player: view info, remove from blacklist, add as friend and
 * close. InteractiveToSomebodyForBlack loads the entry from the shared blacklist and places the
 * panel beside the selected row. Remove and add first ask for confirmation through a dialog.
 * SwapCallback receives the type number given to ShowTips and sends the matching request.
 */
using UnityEngine;

public class InteractiveForBlackButtonManager : MonoBehaviour {

	public GameObject SeeMessageButton;
	public GameObject DeletedBlackButton;
	public GameObject AddFriendButton;
	public GameObject CloseButton;
	
	private int curSeletesBalckId;
	private DataFriend vcurData;

	ManagerFriendWin _manager;
	public void Init(ManagerFriendWin manager)
	{
		_manager = manager;
	}

	void Start()
	{
		UIEventListener.Get(SeeMessageButton).onClick = OnClickInteractiveForBlack;
		UIEventListener.Get(DeletedBlackButton).onClick = OnClickInteractiveForBlack;
		UIEventListener.Get(AddFriendButton).onClick = OnClickInteractiveForBlack;
		UIEventListener.Get(CloseButton).onClick = OnClickInteractiveForBlack;
	}
	
	void Update () {
	}
	
	private void OnClickInteractiveForBlack(GameObject go)
	{
		switch (go.name)
		{
			case "SeeMessageButton":
				gameObject.SendMessageUpwards("OpenPlayerInfo", vcurData.friendId, SendMessageOptions.DontRequireReceiver);
				CloseInteractive();
				break;
				
			case "DeletedBlackButton":
				// The panel stays open here. CloseInteractive runs in SwapCallback instead of at
				// this point.
				ShowTips(string.Format("{0}{1}", LanguageManager.GetText(LanguageKey.WINFRIEND_INVITEFRIEND_5), vcurData.friendName), 1);
				break;
				
			case "AddFriendButton":
				ShowTips(string.Format(LanguageManager.GetText(LanguageKey.WINFRIEND_INVITEFRIEND_6), GameStaticData.GetNormalName(vcurData.friendName)), 2);
				break;

			case "CloseButton":
				CloseInteractive();
				break;
		}
	}

	public void InteractiveToSomebodyForBlack(string vPlayerId)
	{
		curSeletesBalckId = int.Parse(vPlayerId);
		// Looked up in blackList, not friendList; the parsed id must be a key there or the indexer
		// throws.
		vcurData = GameProData.Inst().FriendListManager.blackList[curSeletesBalckId];
		gameObject.SetActive(true);
		transform.position = ManagerFriendWin.curSelectedPos;
		// Same above-or-below rule as the friend popup, but with a vertical offset of 105.
		if (transform.localPosition.y > 0)
		{
			transform.localPosition += new Vector3(-112, -105, 0);
		}
		else {
			transform.localPosition += new Vector3(-112, +105, 0);
		}
	}

	public void CloseInteractive()
	{
		gameObject.SetActive(false);
	}

	void ShowTips(string vString, int vType)
	{
		// The object array carries the message and the type number. SwapCallback casts its
		// parameter to int, so the dialog must pass back a boxed int.
		TipExpand.AddTipMsg(this,
		                    TipType.DialogBox,
		                    new object[] { vString, vType}, 
		                    SwapCallback,
		                    null);
	}
	
	void SwapCallback(object param)
	{
		int value = (int)param;
		// Type 1 removes the player from the blacklist. Type 2 sends a friend request with the
		// default message. Any other value only closes the panel.
		if (value == 1)
		{
			//删除滤人列表
			new NetSendDeleteOtherFromBlack(curSeletesBalckId);
		}
		else if (value == 2)
		{
			new NeSendApplyAddFriendOther(curSeletesBalckId.ToString(), string.Empty, GameStaticData.AddFriendMsgDefult, false);
		}
		CloseInteractive();
	}

}
