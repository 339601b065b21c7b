/*
 * Popup for inviting online friends: the list panel builds one row per online friend when it
 * starts, each showing name, rank name and icon, and team name. Rows forward select and unselect
 * calls to the panel, which keeps a list of selected friend ids with no duplicates. On invite, the
 * window reads each row's toggle instead, sends one team invite per checked friend, and
 * deactivates itself.
 */
using CSUI.Core;
using UnityEngine;
using System.Collections.Generic;

public class InviteFriendItem : MonoBehaviour
{
    /// <summary>
    /// Friend shown by this row; set by UpdateUI and read by the selection and invite code.
    /// </summary>
    DataFriend _data;
    public UILabel PlayerName;
    public UILabel RankLbl;
    public UISprite RankSprite;
    public UILabel TeamName;
    public UIToggle Toggle;
    private InviteFriendListPanel _manager;

    public DataFriend Data
    {
        get { return _data; }
    }
    /// <summary>
    /// Must run before Invoke_Select or Invoke_Unselect, which forward to this panel.
    /// </summary>
    public void Init(InviteFriendListPanel manager)
    {
        _manager = manager;
    }

    public void UpdateUI(DataFriend data)
    {
        _data = data;
        PlayerName.text = _data.friendName;
        // A rank of 0 or below is looked up as level 1, so rank 0 shows the level 1 name and icon.
        Levelup level = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.rank>0 ? _data.rank : 1);
        RankLbl.text = level.name;
        RankSprite.spriteName = level.icon;
        // The atlas is resolved from the icon name before resizing, so the sprite is sized from
        // the right atlas.
        UIAtlas atlas = UITools.UpdateAtlas(level.icon);
        RankSprite.atlas = atlas;
        RankSprite.MakePixelPerfect();
        GuildData teamData = ProxyGuild.Instance.FindTeamData(_data.teamId);
        // A team with GuildId 0 shows an empty team name.
        if (teamData.GuildId != 0)
        {
            TeamName.text = teamData.Name;
        }
        else
        {
            TeamName.text = string.Empty;
        }
    }

    public void Invoke_Select()
    {
        _manager.Select(this);
    }

    public void Invoke_Unselect()
    {
        _manager.UnSelect(this);
    }
}

public class InviteFriendListPanel : MonoBehaviour
{
    public GameObject ItemPref;
    public UIScrollView ScrollView;
    public UIGrid AliveItemsRoot;

    private WinInviteFriend _manager;
    private List<InviteFriendItem> _items = new List<InviteFriendItem>();
    /// <summary>
    /// Friend ids picked through row select calls; Select and UnSelect keep each id at most once.
    /// </summary>
    private List<int> _curSelectItemIds = new List<int>();
    private Dictionary<int,DataFriend> _friendList;

    public List<InviteFriendItem> Items
    {
        get { return _items;  }
    }

    void Start()
    {
        // The selection is reset on each start; with no friend list it returns before building any
        // rows.
        _curSelectItemIds = new List<int>();
        ItemPref.gameObject.SetActive(false);  
        _friendList = GameProData.Inst().FriendListManager.friendList;
        if (_friendList == null)
        {
            return;
        }
        if (_items != null)
        {
            // Old rows are destroyed before rebuilding, so repeated starts do not stack duplicate
            // rows.
            while (_items.Count != 0)
            {
                InviteFriendItem item = _items[0];
                _items.RemoveAt(0);
                Destroy(item.gameObject);
            }
        }

        //在线的好友就创建panel
        foreach (KeyValuePair<int, DataFriend> item in _friendList)
        {
            // Only online friends get a row, so offline friends cannot be invited from this list.
            if (item.Value.isOnline)
            {
                CreateItem(item.Value);
            }
        }
    }

    public void CreateItem(DataFriend data)
    {
        InviteFriendItem item = null;
        item = ((GameObject)Instantiate(ItemPref.gameObject)).GetComponent<InviteFriendItem>();
        // The row stays inactive while it is set up and parented, then is activated after the grid
        // is enabled and told to reposition.
        item.gameObject.SetActive(false);
        item.Init(this);
        item.UpdateUI(data);
        AliveItemsRoot.AddChild(item.transform);
        // Scale is reset to 1 after parenting.
        item.transform.localScale = new Vector3(1, 1, 1);
        AliveItemsRoot.enabled = true;
        AliveItemsRoot.repositionNow = true;
        item.gameObject.SetActive(true);
        _items.Add(item);
    }

    public List<int> CurSelectItemIds
    {
        get { return _curSelectItemIds; }
    }
    public void Select(InviteFriendItem item)
    {
        if (!_curSelectItemIds.Contains(item.Data.friendId))
        {
            _curSelectItemIds.Add(item.Data.friendId);
        }
    }

    public void UnSelect(InviteFriendItem item)
    {
        if (_curSelectItemIds.Contains(item.Data.friendId))
        {
            _curSelectItemIds.Remove(item.Data.friendId);
        }
    }

    void OnDestroy()
    {
        
    }
}

public class WinInviteFriend : UIBaseWindow
{
    public InviteFriendListPanel InviteFriendListPanel;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinFriendInviteQua;
        windowData.windowType = UIWindowType.PopUp;
        base.InitWindowOnAwake();
    }

    public override void ShowWindow()
    {
        // Re-runs awake setup on each show so the window id and popup type are set before the base
        // shows it.
        InitWindowOnAwake();
        base.ShowWindow();
    }
	
    public void Invoke_InviteFriend()
    {
        List<int> infos = new List<int>();
        // Reads each row's toggle, not CurSelectItemIds, so the panel's selection list plays no
        // part in who is invited.
        foreach (InviteFriendItem item in InviteFriendListPanel.Items)
        {
            if (item.Toggle.value)
            {
                infos.Add(item.Data.friendId);
            }
        }
        foreach (int item in infos)
        {
            new NetSendInviteQualifyingTeam(item);
        }
        // The window is deactivated directly here, while CloseCallBack hides it through the UI
        // manager.
        gameObject.SetActive(false);
    }

    public void CloseCallBack()
    {
        CSUI.Core.UIManager.GetInstance().HideWindow(GetID);
    }
}
