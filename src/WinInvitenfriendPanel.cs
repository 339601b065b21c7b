/*
 * Builds a list of people the player can invite: online friends who are not already in the current
 * room, plus members of the player's own team who are neither friends nor the player. Init wires
 * the OK and close buttons and pre-builds ten rows cloned from a hidden template. OpenView shows
 * the panel and calls UpdateFriendList, which fills rows in order, clones more rows when the list
 * outgrows the pool and hides the leftovers. OK collects the picked rows, clears their check state
 * and hands the picks to the callback given to Init. _callFriendList is rebuilt on each non-empty
 * refresh, and it is what the OK handler reads.
 */
using UnityEngine;
using System.Collections.Generic;
public class WinInvitenfriendPanel : MonoBehaviour
{
	/// <summary>
	/// Row pool in creation order. Rows are reused by index and never removed, so the count only
	/// grows.
	/// </summary>
	private List<Transform> _friendItemList = new List<Transform>();
	private Dictionary<int, FriendData> _friendList = new Dictionary<int, FriendData>();
	/// <summary>
	/// Rows currently bound to data, in display order. The list is replaced on every refresh that
	/// finds at least one candidate.
	/// </summary>
	private List<CallFriendItem> _callFriendList = new List<CallFriendItem>();
	public UIGrid itemContain;
	public Transform cloneItem;
	public GameObject btnOk;
	public GameObject btnClose;
	public GameObject NoFriendDisplay;
	public OnCallBack SendInviteFriendFun;
	public delegate void OnCallBack(List<FriendData> list);
	/// <summary>
	/// The buttons are told apart by GameObject name in OnBtnClick. A null callback keeps whatever
	/// SendInviteFriendFun already holds.
	/// </summary>
	public void Init(OnCallBack sendInviteFriendFun = null)
	{
		UIEventListener.Get(btnOk).onClick = OnBtnClick;
		UIEventListener.Get(btnClose).onClick = OnBtnClick;
		// The template is hidden so that only its clones appear in the grid.
		cloneItem.gameObject.SetActive(false);
		InitFriendList();
		if (sendInviteFriendFun != null)
		{
			SendInviteFriendFun = sendInviteFriendFun;
		}
	}
	void InitFriendList()
	{
		Transform t = null;
		FriendData tempFriend = null;
		CallFriendItem callFriendItem = null;
		// Pre-builds ten rows. Each row that has a CallFriendItem is listed as selectable until
		// the first refresh replaces the list.
		for (int i = 0; i < 10; i++)
		{
			CreateItem();
			t = _friendItemList[i];
			callFriendItem = t.GetComponent<CallFriendItem>();
			if (callFriendItem != null)
			{
				tempFriend = new FriendData();
				_callFriendList.Add(callFriendItem);
				callFriendItem.gameObject.SetActive(true);
			}
		}
	}

	void CreateItem()
	{
		// Each clone is parented under the grid at unit scale and at the local origin, and gets
		// OnClickItem as its click handler.
		Transform goitem = Instantiate(cloneItem) as Transform;
		goitem.parent = itemContain.transform;
		goitem.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		goitem.localPosition = new Vector3(0, 0, 0);
		goitem.gameObject.SetActive(true);
		UIEventListener.Get(goitem.gameObject).onClick = OnClickItem;
		_friendItemList.Add(goitem);
	}

	/// <summary>
	/// Hides every pooled row from index length onward, so a length of 0 hides them all.
	/// </summary>
	void SetItemActive(int length)
	{
		if (_friendItemList == null) { return; }
		for (int i = length; i < _friendItemList.Count; i++)
		{
			_friendItemList[i].gameObject.SetActive(false);
		}
	}


	void OnClickItem(GameObject obj)
	{

	}

	void OnBtnClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "OkButton":
			OnSendCallFriend();
			break;
		case "CloseBtn":
			OnClose();
			break;
		default:
			break;
		}
	}

	void OnClose()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The list is refreshed on every open, so it reflects who is online and in the room at that
	/// moment.
	/// </summary>
	public void OpenView()
	{
		gameObject.SetActive(true);
		CSUI.Core.GameUtility.SetTargetMinPanel(gameObject, 100);
		UpdateFriendList();
	}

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
		// The dictionary indexer requires every online id to be a key in mFriendList. Friends
		// already in the room are skipped, and the team name is filled in only when FindTeamData
		// returns a nonzero GuildId.
		for (int i = 0; i < OnLineIdList.Count; i++)
		{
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
				// Team members who are friends, online or not, are skipped, and so is the player.
				// This way nobody appears twice.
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
				friendData.icon = tempMemberData.icon;

				friendList.Add(friendData);
			}
		}

		int friendListLength = friendList.Count;
		// With nobody to show, all rows are hidden and the empty-state object is shown instead.
		if (friendListLength == 0)
		{
			SetItemActive(0);
			NoFriendDisplay.gameObject.SetActive(true);
			return;
		}
		else
		{
			NoFriendDisplay.gameObject.SetActive(false);
		}

		int length = 0;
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
		// length counts the filled rows and is also the next pool index. Example: with a pool of
		// 10 and 12 entries, rows 0-9 are reused, two more are cloned, and SetItemActive(12) hides
		// nothing. With 3 entries, rows 3-9 are hidden. A row without a CallFriendItem does not
		// advance length, so the next entry lands on that same row.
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
	/// Returns true when friendId matches the id of a player in playerDataList. Only ids are
	/// compared.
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
		// Nothing is sent before any row has been bound.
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
			// A non-null result marks the row as picked. Its toggle is reset so that the next open
			// starts unchecked.
			fdata = callFriendItem.GetIsSelect();
			if (fdata != null)
			{
				selectFriendList.Add(fdata);
				callFriendItem.isSelect.value = false;
			}
		}

		string info = string.Empty;

		// With no pick, a localized prompt is queued and the panel stays open. Otherwise the
		// callback gets the picks and the panel closes.
		if (selectFriendList.Count == 0)
		{
			info = LanguageManager.GetText(LanguageKey.WINCREATEROOM_SELECT_ONT_TARGET);
			InfoQueue.I.Enqueue(info);
		}

		if (SendInviteFriendFun != null && selectFriendList != null && selectFriendList.Count != 0)
			SendInviteFriendFun(selectFriendList);
		if (selectFriendList.Count != 0)
			OnClose();
	}
}
