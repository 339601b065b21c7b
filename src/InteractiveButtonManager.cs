/*
 * Popup of actions for a selected friend: view info, private chat, delete, blacklist and close.
 * InteractiveToSomebody loads the friend from the shared friend list by id, shows the panel and
 * places it beside the clicked row. Each action button then sends its request or opens its window,
 * and hides the panel.
 */
using UnityEngine;

public class InteractiveButtonManager : MonoBehaviour {
	public GameObject SeeMessageButton;
	public GameObject SingleChatButton;
	public GameObject DeleteFriendButton;
	public GameObject SetBlackButton;
	public GameObject CloseButton;

	private int curSeletedPlayerId;
	private DataFriend vcurData;

	ManagerFriendWin _manager;
	public void Init(ManagerFriendWin manager)
	{
		_manager = manager;
	}

	void Start()
	{
		UIEventListener.Get(SeeMessageButton).onClick = OnInteractiveButtonClick;
		UIEventListener.Get(SingleChatButton).onClick = OnInteractiveButtonClick;
		UIEventListener.Get(DeleteFriendButton).onClick = OnInteractiveButtonClick;
		UIEventListener.Get(SetBlackButton).onClick = OnInteractiveButtonClick;
		UIEventListener.Get(CloseButton).onClick = OnInteractiveButtonClick;
	}

	void Update () {
	}

	public void InteractiveToSomebody(string vPlayerId)
	{
		curSeletedPlayerId = int.Parse(vPlayerId);
		// The string is parsed as an int, which must be a key of friendList; otherwise Parse or
		// the dictionary indexer throws.
		vcurData = GameProData.Inst().FriendListManager.friendList[curSeletedPlayerId];
		gameObject.SetActive(true);
		transform.position = ManagerFriendWin.curSelectedPos;
		// The panel opens below positions with local y above 0 and above the others; e.g. at local
		// y 40 it is shifted by (-112, -131).
		if (transform.localPosition.y > 0)
		{
			transform.localPosition += new Vector3(-112, -131, 0);
		}
		else {
			transform.localPosition += new Vector3(-112, +131, 0);
		}
	}



	private void OnInteractiveButtonClick(GameObject go)
	{
		switch (go.name)
		{
			case "SeeMessageButton":
				//从友人列表查看玩家信息, 把友人id传过去
				gameObject.SendMessageUpwards("OpenPlayerInfo", vcurData.friendId, SendMessageOptions.DontRequireReceiver);
				CloseInteractive();
				break;

			case "SingleChatButton":
				DatachatType.ChatMessageType chatType = DatachatType.ChatMessageType.Friend;
				// The chat target is handed over through a static field before the chat window is
				// opened.
				winAllChatManager.vPlayerId = vcurData.friendId;
				GameRunningData.Instance.OpenChatWin(chatType);
				CloseInteractive();
				break;

			case "DeleteFriendButton":
				new NetSendDeleteFriend(curSeletedPlayerId, vcurData.friendName);
				CloseInteractive();
				break;

			case "SetBlackButton":
				new NetSendAddOtherToBlack(curSeletedPlayerId, vcurData.friendName);
				CloseInteractive();
				break;

			case "CloseButton":
				CloseInteractive();
				break;
		}
	}

	public void CloseInteractive()
	{
		gameObject.SetActive(false);
	}

}
