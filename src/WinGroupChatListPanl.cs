/*
 * Lets the player pick online friends and guild teammates to invite, and shows the weapon sets the
 * current mode allows. Start hides the row template, builds the weapon carousel once and wires the
 * call button to UpdateFriendList, which rebuilds one row per candidate. OnSendCallFriend gathers
 * the ticked rows, clears their ticks and passes them to the SendInviteFriendTeam delegate, which
 * the qualifying manager assigns. Centring a weapon item stores its index both here and in the
 * shared equipment list's Select.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinGroupChatListPanl : BaseWin 
{
    public GameObject cloneCallFriendItem;

    public UIGrid friendItemContain;

    public UIButton btnCallFriend;

    public delegate void OnCallBack(List<FriendData> list);
    /// <summary>
    /// Receives the chosen friends. It stays null until another component assigns it, which is why
    /// OnSendCallFriend checks it before calling.
    /// </summary>
    public OnCallBack SendInviteFriendTeam;

    public UIGrid WeaponUIgrid;

    public GameObject ReadyFightItemPrefab;

    public GameObject btnLeft;

    public GameObject btnRight;

    List<CallFriendItem> _callFriendList = new List<CallFriendItem>();
    /// <summary>
    /// Index of the weapon set in focus. It is -1 until the carousel sets one.
    /// </summary>
    private int select = -1;

    void Start()
    {
        cloneCallFriendItem.SetActive(false);
        initShowWeapons();
        UIEventListener.Get(btnCallFriend.gameObject).onClick = UpdateFriendList;
    }


    void UpdateFriendList(GameObject go)
    {
        List<FriendData> FriendList = new List<FriendData>();


        List<MsgTeamMemberData> vTeamList = ProxyGuild.Instance.MyTeamMemberDatas;

        Dictionary<int, FriendData> mdataFriendList = GameProData.Inst().mFriendManager.mFriendList;
        List<int> OnLineFriendIds = GameProData.Inst().mFriendManager.GetOnLineFriendIds();
        FriendData freindData = null;
        GuildData vGuildData =new GuildData();
        for (int i = 0; i < OnLineFriendIds.Count; i++)
        {
            // Each online ID is read with the dictionary indexer, so an online ID that is missing
            // from mFriendList throws KeyNotFoundException.
            freindData = mdataFriendList[OnLineFriendIds[i]];
            
                
            vGuildData =  ProxyGuild.Instance.FindTeamData(freindData.unionId);
            // When the looked-up team has GuildId 0, the friend keeps the team name it already
            // had.
            if (vGuildData.GuildId != 0)
            {
                freindData.teamName = vGuildData.Name;
            }
            FriendList.Add(freindData);
                
                
            
        }

        if (FriendList != null)
        {
            MsgTeamMemberData memberdata = null;
            // Teammates who are already friends, or who are the player, are skipped. Each
            // remaining teammate becomes a new FriendData that carries the player's own guild name
            // as its team.
            for (int i = 0; i < vTeamList.Count; i++)
            {
                memberdata = vTeamList[i];
                if (mdataFriendList.ContainsKey(memberdata.UserId))
                {
                    continue;
                }
                if (memberdata.UserId == GameProData.Inst().player.me.playerID)
                {
                    continue;
                }
                freindData = new FriendData();
                freindData.friendId = memberdata.UserId;
                freindData.level = memberdata.Level;
                freindData.name = memberdata.NickName;
                freindData.teamName = ProxyGuild.Instance.MyGuildData.Name;
                FriendList.Add(freindData);
            }
        }

        // An empty candidate list returns early and leaves the earlier rows on screen.
        if (FriendList.Count > 0)
        {
            // Previously spawned rows are destroyed before the tracking list is cleared,
            // so clicking again replaces the set.
            foreach (CallFriendItem old in _callFriendList)
            {
                if (old != null)
                {
                    Destroy(old.gameObject);
                }
            }
            _callFriendList.Clear();
            foreach (FriendData d in FriendList)
            {
                CreateCallfriendItem(d);
            }
        }
        else
        {
            return;
        }
    }

    void CreateCallfriendItem(FriendData dataFriend)
    {
        // Copies start inactive like the template and are activated only after their data, parent
        // and scale are set.
        CallFriendItem item = UnityEngine.Object.Instantiate(cloneCallFriendItem).GetComponent<CallFriendItem>();
        item.InitFriendData(dataFriend);
        _callFriendList.Add(item);
        item.transform.parent = friendItemContain.transform;
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        item.gameObject.SetActive(true);
    }

    //展示武器

    void initShowWeapons()
    {
	    GameObject vobjItem;
		// Without a UICenterOnChild on the grid nothing is built, because centring is what drives
		// the selection.
		UICenterOnChild d =WeaponUIgrid.GetComponent<UICenterOnChild>();
		if(d != null)
		{
			///绑定事件中心化子物体
			WeaponUIgrid.GetComponent<UICenterOnChild>().onCenter = CenterOnChildCallback;
		}
		else
		{
			return;
		}
        // The carousel is built only while the grid has no children, so a later call keeps the
        // items already there.
        if (WeaponUIgrid.GetChildList().Count <= 0)
        {
            string vstrKey = "Tr";
            // The mode row is looked up by the fixed key "Tr", and its weapons value becomes the
            // condition for CheckCondition, which returns weapon-ID arrays keyed by an int.
            Modes info = XmlsManager.Inst.modes.getDataByModeStr(vstrKey);
            if (info == null)
            {
                return;
            }
            int vNumble = info.weapons;
            Dictionary<int, int[]> WeaponIdsInfo = GameProData.Inst().equipList.CheckCondition(new int[] { vNumble }, false);
            if (WeaponIdsInfo == null)
            {
                return;
            }
            int CloneCount = 0;
            foreach (KeyValuePair<int, int[]> item in WeaponIdsInfo)
            {
                // The first key the dictionary yields becomes the initial selection, both here and
                // in equipList.Select. Dictionary enumeration order decides which key that is.
                if (CloneCount == 0)
                {
                    select = item.Key;
                    GameProData.Inst().equipList.Select = item.Key;
                }
                         

                vobjItem = (GameObject)Instantiate(ReadyFightItemPrefab);
                vobjItem.transform.parent = WeaponUIgrid.transform;
                // Each item is scaled to 0.86 inside the grid.
                vobjItem.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);


                FightReadyItem vmFightReadyItem = vobjItem.GetComponent<FightReadyItem>();

                if (vmFightReadyItem == null)
                {
                    // CloneCount advances even when the prefab has no FightReadyItem, so only the
                    // very first entry can set the initial selection.
                    CloneCount++;
                    continue;
                }
                vmFightReadyItem.gameObject.SetActive(true);
                vmFightReadyItem.Init(item.Key, item.Value,vNumble);
				CloneCount++;
            }

            WeaponUIgrid.enabled = true;
        }
    }

    void CenterOnChildCallback(GameObject go)
    {
        // The centred object's name must parse as an int, or int.Parse throws. Name "1" shows only
        // the right arrow, "0" shows only the left arrow, and any other value hides both.
        select = int.Parse(go.name);
        btnRight.SetActive(select == 1 ? true : false);
        btnLeft.SetActive(select == 0 ? true : false);
        GameProData.Inst().equipList.Select = select;
    }

    public void OnSendCallFriend()
    {
        if (_callFriendList == null || _callFriendList.Count == 0)
        {
            return;
        }
        int vcount = _callFriendList.Count;
        CallFriendItem tmpfriendItem = null;
        List<FriendData> vSelectFriend = new List<FriendData>();
        FriendData dataFriend = null;
        for (int i = 0; i < vcount; ++i)
        {
            tmpfriendItem = _callFriendList[i];
            // A row counts as chosen when GetIsSelect returns data. Its tick is then cleared so
            // the next send does not repeat the same friend.
            dataFriend = tmpfriendItem.GetIsSelect();
            if (dataFriend != null)
            {
                vSelectFriend.Add(dataFriend);
                tmpfriendItem.isSelect.value = false;
            }
        }
        // The notice and the delegate call happen only when at least one row was ticked.
        if (vSelectFriend.Count != 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_BEENISSUED"));

            if (SendInviteFriendTeam != null)
            {
                SendInviteFriendTeam(vSelectFriend);
            }
        }
    }
}
