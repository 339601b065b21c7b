/*
 * Builds an invite list from the player's online guild team members, using a pool of cloned row
 * items under a grid, and hands the chosen entries to a callback. Init wires the buttons, hides
 * the template and pre-creates ten rows. OpenView shows the panel and calls UpdateFriendList,
 * which binds team members to rows, creates more rows when needed and hides the leftovers.
 * Pressing OK gathers the selected rows, clears their checkboxes, passes the entries to
 * SendInviteFriendFun and hides the panel. Init must run first, because UpdateFriendList does
 * nothing while the row pool is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WinInvitenGvGPanel : MonoBehaviour
{
    public delegate void OnCallBack(List<FriendData> list);

    public UIGrid itemContain;

    public Transform cloneItem;

    /// <summary>
    /// Pool of row transforms; it grows through CreateItem but never shrinks, and rows past the
    /// used count are hidden instead.
    /// </summary>
    private List<Transform> _friendItemList = new List<Transform>();
    public GameObject btnOk;
    public GameObject btnClose;

    private Dictionary<int, FriendData> _friendList = new Dictionary<int, FriendData>();
    /// <summary>
    /// Rows currently bound to data; OnSendCallFriend reads selections only from these.
    /// </summary>
    private List<CallFriendItem> _callFriendList = new List<CallFriendItem>();

    private static Dictionary<String, int> _remark;

    public OnCallBack SendInviteFriendFun;
    public GameObject NoFriendDisplay;

    /// <summary>
    /// A null argument keeps whatever callback was already assigned to the public field.
    /// </summary>
    public void Init(OnCallBack sendInviteFriendFun = null)
    {
        UIEventListener.Get(btnOk).onClick = OnBtnClick;
        UIEventListener.Get(btnClose).onClick = OnBtnClick;

        cloneItem.gameObject.SetActive(false);

        InitFriendList();


        if (sendInviteFriendFun != null)
        {
            SendInviteFriendFun = sendInviteFriendFun;
        }
    }


    private void InitFriendList()
    {

        Transform _tf;
        CallFriendItem _cf;
        // All ten pre-created rows are activated here, before any data is bound.
        for (int i = 0; i < 10; i++)
        {
            CreateItem();
            _tf = _friendItemList[i];
            _cf = _tf.GetComponent<CallFriendItem>();

            if (_cf != null)
            {
                _callFriendList.Add(_cf);
                _cf.gameObject.SetActive(true);
            }
        }
    }

    /**
     * 创建一个item
     * */

    private void CreateItem()
    {

        // Each clone goes under the grid with unit scale and zero local position, and its click
        // goes to OnClickItem, which does nothing.
        var _obj = Instantiate(cloneItem) as Transform;
        _obj.parent = itemContain.transform;
        _obj.localScale = new Vector3(1f, 1f, 1f);
        _obj.localPosition = new Vector3(0f, 0f, 0f);
        _obj.gameObject.SetActive(true);
        UIEventListener.Get(_obj.gameObject).onClick = OnClickItem;
        _friendItemList.Add(_obj);
    }




    /**
     * 设置item显示
     * */
    private void SetItemActive(int length)
    {
        if (_friendItemList == null)
        {
            return;
        }
        // Hides every row from index length onward, e.g. with 12 rows and length 3, rows 3 to 11
        // are hidden; rows below length are left as they are.
        for (int i = length; i < _friendItemList.Count; i++)
        {
            _friendItemList[i].gameObject.SetActive(false);
        }
    }

    #region 交互方法

    private void OnClickItem(GameObject obj)
    {

    }

    private void OnBtnClick(GameObject obj)
    {
        // Buttons are matched by GameObject name, so renaming them in the scene breaks this; other
        // names are ignored.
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

    private void OnClose()
    {
        gameObject.SetActive(false);
    }
    #endregion

    public void OpenView()
    {
        gameObject.SetActive(true);
        CSUI.Core.GameUtility.SetTargetMinPanel(gameObject, 100);

        UpdateFriendList();
    }

    /**
     * 更新item
     * */
    public void UpdateFriendList()
    {
        // Returns early when Init has not yet filled the pool.
        if (_friendItemList == null || _friendItemList.Count == 0)
        {
            return;
        }
        List<FriendData> friendList = new List<FriendData>();
        FriendData friendData = null;

        //从team的联机玩家 中更新 好友列表
		List<MsgTeamMemberData> memberList = ProxyGuild.Instance.MyTeamMemberDatas;

        if (friendList != null)
        {
            MsgTeamMemberData friend = null;
			for (int i = 0; i < memberList.Count; i++)
            {
				friend = memberList[i];
				// The local player and members whose ShowState is false are left out.
				if (friend.UserId == GameProData.Inst().player.me.playerID)
                {
                    continue;
                }
                if (!friend.ShowState())
                {
                    continue;
                }
                friendData = new FriendData();
                friendData.friendId = friend.UserId;
                friendData.level = friend.Level;
                friendData.name = friend.NickName;
                // Every entry gets the name of the player's own guild.
                friendData.teamName = ProxyGuild.Instance.MyGuildData.Name;
                friendData.icon = friend.icon;
                friendList.Add(friendData);
            }
        }

        int friendLength = friendList.Count;

        // With no members left, all rows are hidden and the empty-list display is shown.
        if (friendLength == 0)
        {
            SetItemActive(0);
            NoFriendDisplay.gameObject.SetActive(true);
            return;
        }
        else
        {
            NoFriendDisplay.gameObject.SetActive(false);
        }

        int index = 0;
        friendData = null;
        CallFriendItem _cfi;
        int _itemLength = _friendItemList.Count;
        Transform _tf = null;
        // 更新UI
        if (_callFriendList != null)
        {
            // The bound-row list is rebuilt so selections from an earlier opening are not read.
            _callFriendList.Clear();
            _callFriendList = null;
        }
        _callFriendList = new List<CallFriendItem>();
        for (int i = 0; i < friendLength; i++)
        {
            friendData = friendList[i];
            // Existing rows are reused first; past the pool end, CreateItem appends a row that
            // then sits at index, e.g. with 10 rows and 13 members, rows 10 to 12 are created.
            if (index < _itemLength)
            {
                _tf = _friendItemList[index];
            }
            else
            {
                CreateItem();
                _tf = _friendItemList[index];
            }
            _cfi = _tf.GetComponent<CallFriendItem>();
            if (_cfi != null)
            {
                _cfi.InitFriendData(friendData);
                _callFriendList.Add(_cfi);
                index++;
                _tf.gameObject.SetActive(true);
            }
        }
        _tf = null;
        // Hides rows beyond those bound, e.g. 3 members over 10 rows hides rows 3 to 9.
        SetItemActive(index);
    }

    /// <summary>
    /// Returns true when friendId matches an id in playerDataList; with exactly one player it
    /// returns false without searching.
    /// </summary>
    private bool IsInRoomByFriend(int friendId)
    {
        bool flag = false;

        int playerLength = GameProData.Inst().playerDataList.Count;
        PlayerData _data = null;
        int playerId = 0;
        if (playerLength == 1)
        {
            return false;
        }
        for (int i = 0; i < playerLength; i++)
        {
            _data = GameProData.Inst().playerDataList[i];
            playerId = _data.id;
            if (friendId == playerId)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    private void OnSendCallFriend()
    {
        // With no bound rows nothing is sent and the panel stays open.
        if (_callFriendList == null || _callFriendList.Count == 0)
        {
            return;
        }
        int length = _callFriendList.Count;
        CallFriendItem item = null;
        List<FriendData> friendList = new List<FriendData>();
        FriendData _f = null;
        for (int i = 0; i < length; i++)
        {
            item = _callFriendList[i];
            // A non-null result counts as selected; the checkbox is then cleared so the next send
            // starts empty.
            _f = item.GetIsSelect();
            if (_f != null)
            {
                friendList.Add(_f);
                item.isSelect.value = false;
            }
        }
        if (friendList.Count == 0)
        {
            // With nothing selected, a tip is queued and the panel stays open.
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_7"));
            return;
        }
        if (SendInviteFriendFun != null && friendList != null && friendList.Count != 0)
        {
            SendInviteFriendFun(friendList);
        }
        // The panel closes even when no callback is set.
        OnClose();
    }


}
