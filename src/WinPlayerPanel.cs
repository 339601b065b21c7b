/*
 * Room side panel that combines chat and friend recruiting. Start builds ten rows from a template,
 * binds the send button found by child name, and subscribes OnChatByWaitRoom to CHAT_INFO events,
 * which OnDestroy releases. Outgoing chat is filtered and wrapped as a room message, and
 * OnSendChatInfo can also relay text to the server. Incoming lines arrive either as [id, name,
 * text] arrays or through GameProData.addChatData, and each is added to the text list with NGUI
 * colour tags. UpdateFriendList and OnSendCallFriend follow the same pool-and-select scheme as the
 * invite panel, but without the empty-state display, icons or closing.
 */
using UnityEngine;
using System.Collections.Generic;
public class WinPlayerPanel : BaseWin
{
	/// <summary>
	/// Rows pre-built in Start. UpdateFriendList clones more when needed.
	/// </summary>
	const int MAX_COUNT = 10; 
	List<Transform> _friendItemList;
	List<CallFriendItem> _callFriendList; 
	public GameObject roomChatPanel;//聊天界面
	public GameObject callFriendPanel;//叫好友界面
	public UIGrid friendItemContain;
	public Transform cloneCallFriendItem;
	public UITextList textList;
	public UIInput input;
	public OnCallBack SendInviteFriendFun;
	public delegate void OnCallBack(List<FriendData> list);
	Transform _tranform;
	Dictionary<int, FriendData> _friendList = new Dictionary<int, FriendData>();
	void Start()
	{
		_tranform = transform;
		InitItem();
		AddEventListener();
		// Limits the chat input's label to a single line.
		input.label.maxLineCount = 1;
	}

	void InitItem()
	{
		_friendItemList = new List<Transform>();
		for (int i = 0; i < MAX_COUNT; i++)
		{
			CreateItem();
		}
	}
	void CreateItem()
	{
		// Unlike the rows filled in UpdateFriendList, clones made here are not activated and get
		// no click handler.
		Transform goitem = Instantiate(cloneCallFriendItem) as Transform;
		goitem.parent = friendItemContain.transform;
		goitem.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		goitem.localPosition = new Vector3(0, 0, 0);
		_friendItemList.Add(goitem);
	}
	void SetItemActive(int length)
	{
		if (_friendItemList == null) { return; }
		for (int i = length; i < _friendItemList.Count; i++)
		{
			_friendItemList[i].gameObject.SetActive(false);
		}
	}

	void AddEventListener()
	{
		GameObject goSend = null;
		goSend = roomChatPanel.transform.FindChild("btnSendChat").gameObject;
		UIEventListener.Get(goSend).onClick = OnClick;
		FightEventManager.Instance.AddListener((byte)EnumNotify.CHAT_INFO, OnChatByWaitRoom);
	}

	void OnDestroy()
	{
		FightEventManager.Instance.ReleaseListener((byte)EnumNotify.CHAT_INFO, OnChatByWaitRoom);
	}

	void OnClick(GameObject gameObj)
	{
		switch (gameObj.name)
		{
		case "btnSendChat":
			// A nonzero playGag blocks sending and queues a notice instead.
			if (GameStaticData.playGag == 0)
			{

				// Two checks apply: the text without spaces and the text without newlines must
				// both be non-empty. Example: three spaces give 0 bytes once spaces are removed,
				// so nothing is sent. "hi" followed by a newline gives 3 and 2 bytes, so it is
				// sent.
				string senMsgF = input.value.Replace(" ", string.Empty);
				int senLoF = System.Text.Encoding.UTF8.GetBytes(senMsgF).Length;
				string senMsg = input.value.Replace("\n", string.Empty);
				int senLo = System.Text.Encoding.UTF8.GetBytes(senMsg).Length;

				if (senLoF != 0 && senLo != 0)
				{
					// The raw input is masked with '*' by ShieldDirtyStr, stripped of NGUI
					// symbols, and passed through GetArabicCompile before being wrapped as a room
					// chat message.
					string shiledStr = NGUIText.StripSymbols(NameManager.Instance.ShieldDirtyStr(input.value, "*"));
					shiledStr = UITools.GetArabicCompile(shiledStr);
					NetSendPlayerChat sendChat = new NetSendPlayerChat(shiledStr, AllChatType.RoomChat);
				}


			}
			else
			{
				InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_TIP_CURRENTOFGAG"));
			}
			// The input is cleared and unfocused whether or not anything was sent.
			input.value = string.Empty;
			input.isSelected = false;
			break;
		case "btnCallFriend":
			OnSendCallFriend();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// With isServer, the local id and name are read from the Photon player's custom properties,
	/// and the playerID cast needs that property to hold an int. The text goes to the server as
	/// [id, name, text], the same layout OnChatByWaitRoom reads, and is shown locally with a
	/// coloured name prefix. Without isServer, the line shows only the coloured text.
	/// </summary>
	public void OnSendChatInfo(string text, bool isServer = true)
	{
		if (!string.IsNullOrEmpty(text))
		{
			text = NameManager.Instance.ShieldDirtyStr(text, "*");
			input.value = string.Empty;
			input.isSelected = false;
			string name = string.Empty;
			if (isServer)
			{
				int id = (int)PhotonNetwork.player.customProperties[NormalConstCustom.playerID];
				name = (string)PhotonNetwork.player.customProperties[NormalConstCustom.UserName];

				CustomEventManager.SendToServer((byte)EnumNotify.CHAT_INFO, new object[] { id, name, text });

				name = "[00ffe4]" + name + "[-]" + ":";
			}
			text = name + "[ff8a00]" + text + "[-]";
			textList.Add(text);
		}

	}

	public void OnSendChatInfo()
	{
		// Locks on the shared addChatData object while reading it. The sender's name is looked up
		// in playerDataList, and an unknown pid is only logged.
		lock (GameProData.Inst().addChatData)
		{
			ChatData chat = GameProData.Inst().addChatData;
			string name = GetPlayerNameById(chat.pid);
			if (name != string.Empty)
			{
				string text = "[00ffe4]" + name + "[-]" + ":[ff8a00]" + chat.info + "[-]";
				textList.Add(text);
			}
			else
			{
				Debug.Log("----------------chat info is error");
			}
		}
	}

	/// <summary>
	/// The first player with a matching id wins. Returns an empty string when none matches, which
	/// OnSendChatInfo treats as an error.
	/// </summary>
	string GetPlayerNameById(int pid)
	{
		string name = string.Empty;
		List<PlayerData> prolist = GameProData.Inst().playerDataList;
		PlayerData p = null;
		for (int i = 0; i < prolist.Count; i++)
		{
			p = prolist[i];
			if (p.id == pid)
			{
				name = GameStaticData.GetNormalName(p.name);
				break;
			}
		}
		return name;
	}
	#region 招募好友
	/// <summary>
	/// Uses the same selection as WinInvitenfriendPanel.UpdateFriendList: online friends outside
	/// the room first, then team members who are neither friends nor the player. Entries built from
	/// team members carry no icon here.
	/// </summary>
	public void UpdateFriendList()
	{
		if (_friendItemList == null || _friendItemList.Count == 0)
		{
			return;
		}

		List<FriendData> friendList = new List<FriendData>();
		List<MsgTeamMemberData> memberDatas = ProxyGuild.Instance.MyTeamMemberDatas;

		Dictionary<int, FriendData> allFriends = GameProData.Inst().mFriendManager.mFriendList;
		List<int> OnLineIdList = GameProData.Inst().mFriendManager.GetOnLineFriendIds();

		FriendData friendData = null;
		GuildData tempTeam = new GuildData();
		for (int i = 0; i < OnLineIdList.Count; i++)
		{
			// Every online id must be a key of mFriendList, or the indexer throws.
			friendData = allFriends[OnLineIdList[i]];

			if (IsInRoomByFriend(friendData.friendId)) { continue; }

			tempTeam = ProxyGuild.Instance.FindTeamData(friendData.unionId);
			if (tempTeam.GuildId != 0)
			{
				friendData.teamName = tempTeam.Name;
			}
			friendList.Add(friendData);
		}
		if (friendList != null)
		{

			MsgTeamMemberData tempMemberData = null;
			for (int i = 0; i < memberDatas.Count; i++)
			{
				tempMemberData = memberDatas[i];
				if (allFriends.ContainsKey(tempMemberData.UserId))
				{
					continue;
				}
				if (tempMemberData.UserId == GameProData.Inst().player.me.playerID)
				{
					continue;
				}

				friendData = new FriendData();
				friendData.friendId = tempMemberData.UserId;
				friendData.level = tempMemberData.Level;
				friendData.name = tempMemberData.NickName;
				friendData.teamName = ProxyGuild.Instance.MyGuildData.Name;

				friendList.Add(friendData);
			}
		}

		int friendListLength = friendList.Count;
		// With no candidates, all rows are hidden and the method returns, leaving _callFriendList
		// as it was.
		if (friendListLength == 0)
		{
			SetItemActive(0);
			return;
		}

		int length = 0;//可用的cell 数
		FriendData tempFriend = null;
		CallFriendItem callFriendItem = null;
		int listCount = _friendItemList.Count;
		Transform t = null;
		if (_callFriendList != null)
		{
			_callFriendList.Clear();
			_callFriendList = null;
		}
		_callFriendList = new List<CallFriendItem>();

		// length is both the count of filled rows and the next pool index. A row without a
		// CallFriendItem is not counted, so the next entry lands on that same row. Rows at or
		// after length are hidden afterwards.
		for (int i = 0; i < friendListLength; i++)
		{
			tempFriend = friendList[i];
			if (length < listCount)
			{
				t = _friendItemList[length];
			}
			else
			{
				CreateItem();
				t = _friendItemList[length];
			}
			callFriendItem = t.GetComponent<CallFriendItem>();
			if (callFriendItem != null)
			{
				callFriendItem.InitFriendData(tempFriend);
				_callFriendList.Add(callFriendItem);
				length++;
				t.gameObject.SetActive(true);
			}
		}
		t = null;
		SetItemActive(length);
	}
	/// <summary>
	/// A room holding only the player returns false at once. Otherwise the method does a linear id
	/// match against playerDataList.
	/// </summary>
	bool IsInRoomByFriend(int friendId)
	{
		bool isIn = false;
		int len = GameProData.Inst().playerDataList.Count;
		PlayerData playerData = null;
		int id = 0;
		if (len == 1) //当前房间只有自己,好友全部显示
		{
			return false;
		}
		else
		{
			for (int i = 0; i < len; i++)
			{
				playerData = GameProData.Inst().playerDataList[i];
				id = playerData.id;
				if (friendId == id)
				{
					isIn = true;
					break;
				}
			}
		}
		return isIn;
	}

	void OnSendCallFriend()
	{
		if (_callFriendList == null || _callFriendList.Count == 0)
		{
			return;
		}

		int length = _callFriendList.Count;
		CallFriendItem callFriendItem = null;

		List<FriendData> selectFriendList = new List<FriendData>();
		FriendData fdata = null;
		for (int i = 0; i < length; i++)
		{
			callFriendItem = _callFriendList[i];
			fdata = callFriendItem.GetIsSelect();
			if (fdata != null)
			{
				selectFriendList.Add(fdata);
				callFriendItem.isSelect.value = false;
			}
		}
		// The confirmation text is queued only when something was picked. This panel stays open
		// afterwards and gives no prompt on an empty pick.
		string _mInputChat = LanguageManager.GetText("WINQUALIFYING_BEENISSUED");
		if (selectFriendList.Count != 0)
		{
			InfoQueue.I.Enqueue(_mInputChat);
		}
		if (SendInviteFriendFun != null && selectFriendList.Count != 0)
			SendInviteFriendFun(selectFriendList);
	}

	#endregion
	/// <summary>
	/// Null or empty strings are ignored.
	/// </summary>
	public void UpdateChatList(string chatInfo)
	{
		if (!string.IsNullOrEmpty(chatInfo))
		{
			textList.Add(chatInfo);
		}
	}

	/// <summary>
	/// Expects data as [int id, string name, string text], and other types make the casts throw.
	/// The name and the text get separate colours.
	/// </summary>
	public void OnChatByWaitRoom(object[] data)
	{
		int _pId = (int)data[0];
		string name = (string)data[1];
		string chatInfo = (string)data[2];
		string str = "[00ffe4]" + name + ":[-][ff8a00]" + chatInfo + "[-]";
		textList.Add(str);
	}
}
