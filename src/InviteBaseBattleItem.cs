/*
 * Rows of an invite-to-battle list and the panel that fills them. The panel moves the shared
 * LoopScrollView under its own ScrollView, and through OnItemChange gives each row the entry of
 * _dataList at that row's index. The row fills its labels through ChangeItemData. It then binds to
 * the InviteFriendState that ProxyQualifying returns for its player, whose ChangeStateCallback
 * redraws the button. Invoke_Invite only acts in the Free state: it sends a request and moves the
 * state to HasInvite, and while the state is ReadTime, Update writes a countdown on the button.
 * InviteFriendBattleItem reads friend or team-member data by TabType and sends a qualifying or
 * raid invitation by WinInviteFriendBattle's mode.
 */
using System.Collections.Generic;
using UIFight.Part;
using UnityEngine;

public class InviteBaseBattleItem : MonoBehaviour
{
    protected InviteBaseBattleListPanel _manager;
    protected DataBase _data;
    protected int _playerId;

    public UILabel PlayerNameLbl;
    public UISprite HeadIcon;
    public UISprite MilitaryRankSprite;
    public UILabel MilitaryRankLbl;
    public UILabel LevelLbl;
    public UISprite BtnBacSprite;
    public UILabel BtnLbl;
    public BoxCollider BtnBoxCollider;
    
    protected InviteFriendState _inviteState;

    public virtual void Init(InviteBaseBattleListPanel manager)
    {
        _manager = manager;
        // The state is fetched only when the row has none, and _playerId here is whatever
        // ChangeItemData last set; BindInviteState moves the binding once a row gets new data.
        if (_inviteState == null)
        {
            _inviteState = ProxyQualifying.Instance.GetInviteToBattleState(_playerId);
            _inviteState.ChangeStateCallback = UpdateInviteBtnDisplay;//设定状态切换方法
        }
    }

    private void Update()
    {
        InviteStateLogic();
    }

    void OnDestroy()
    {
        // The callback is cleared so the state no longer redraws a destroyed row.
        if (_inviteState != null)
        {
            _inviteState.ChangeStateCallback = null;
        }
    }

    /// <summary>
    /// The base ignores data and manager and only redraws the button; subclasses fill the row.
    /// </summary>
    public virtual void UpdateUI(DataBase data, InviteBaseBattleListPanel manager)
    {
        UpdateInviteBtnDisplay();
    }
    
    // Moves the state callback from the state of the row's last player to that of _playerId.
    protected void BindInviteState()
    {
        // The callback is cleared only while it still points at this row's method, so another row
        // bound to the same state keeps its own callback.
        if (_inviteState != null && _inviteState.ChangeStateCallback == UpdateInviteBtnDisplay)
        {
            _inviteState.ChangeStateCallback = null;
        }
        _inviteState = ProxyQualifying.Instance.GetInviteToBattleState(_playerId);
        _inviteState.ChangeStateCallback = UpdateInviteBtnDisplay;//设定状态切换方法
    }

    protected void ChangeItemData(int id, string name, int level, int iconId)
    {
        _playerId = id;
        PlayerNameLbl.text = name;
        UITools.SetHeadPortrait(HeadIcon, iconId);
        // Levels of 0 or below are looked up as level 1, so a level-0 player shows the level-1
        // rank name and icon.
        Levelup levelupData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(level > 0 ? level : 1);
        MilitaryRankLbl.text = levelupData.name;
        MilitaryRankSprite.spriteName = levelupData.icon;
        // The atlas is chosen from the icon name and set before MakePixelPerfect, so the sprite is
        // sized from the right atlas.
        UIAtlas ia = UITools.UpdateAtlas(levelupData.icon);
        MilitaryRankSprite.atlas = ia;
        MilitaryRankSprite.MakePixelPerfect();
        LevelLbl.text = UITools.GetLevelStr(level);
    }

    public virtual void Invoke_Invite()
    {
        if (_inviteState == null)
            return;
        // Only a Free state can invite, so clicks after the first are ignored until the state
        // returns to Free.
        if (_inviteState.State != InviteToBattleState.Free)
            return;
        new NetSendInviteQualifyingTeam(_playerId);
        _inviteState.ChangeState(InviteToBattleState.HasInvite);
    }

    public virtual void UpdateInviteBtnDisplay()
    {
        if (_inviteState == null)
            return;
        // A player already in playerDataRaidList is set straight to HasInvite (not through
        // ChangeState), so the button greys out even if the state was Free.
        List<PlayerData> list = GameProData.Inst().playerDataRaidList;
        foreach (var info in list)
        {
            if ( info.id == _playerId)
            {
                _inviteState.State = InviteToBattleState.HasInvite;
                break;
            }
        }
        if (_inviteState.State == InviteToBattleState.Free)
        {
            BtnBoxCollider.enabled = true;
            BtnBacSprite.color = new Color(1f, 1f, 1f, 1f);
            BtnLbl.text = LanguageManager.GetText("WINFRIEND_INVITEFRIEND_1");
        }
        else if (_inviteState.State == InviteToBattleState.HasInvite)
        {
            BtnBoxCollider.enabled = false;
            BtnBacSprite.color = new Color(0f, 0f, 0f, 1f);
            BtnLbl.text = LanguageManager.GetText("WINFRIEND_INVITEFRIEND_2");
        }
        else if (_inviteState.State == InviteToBattleState.InviteSuccess)
        {
            BtnBoxCollider.enabled = false;
            BtnBacSprite.color = new Color(0f, 0f, 0f, 1f);
            BtnLbl.text = LanguageManager.GetText("WINFRIEND_INVITEFRIEND_3");
        }
        else if (_inviteState.State == InviteToBattleState.ReadTime)
        {
            BtnBoxCollider.enabled = false;
            BtnBacSprite.color = new Color(0f, 0f, 0f, 1f);
        }
    }
    
    protected void InviteStateLogic()
    {
        if (_inviteState == null)
            return;
        if (_inviteState.State == InviteToBattleState.ReadTime)
        {
            // CalTime is truncated to a whole number before it is formatted.
            BtnLbl.text = Common.GetTimerString((int)_inviteState.CalTime, true);
        }

    }
}

public class InviteBaseBattleListPanel : MonoBehaviour
{
    public InviteFriendType TabType;
    public UIScrollView ScrollView;
    protected UIGrid Grid;
    protected LoopScrollView LoopScrollView;
    protected Dictionary<int, DataBase> _dataList = new Dictionary<int, DataBase>();

    protected WinInviteBaseBattle _manager;
    protected bool _open;

    public virtual void Init(WinInviteBaseBattle manager)
    {
        // A null manager, as OpenPanel passes, keeps the earlier _manager, so the panel needs one
        // Init with a manager before OpenPanel; otherwise _manager.LoopScrollView throws.
        if (manager != null)
        {
            _manager = manager;
        }
        UpdateData();

        LoopScrollView = _manager.LoopScrollView;
        Grid = _manager.LoopScrollView.GetComponent<UIGrid>();
        // The rows are moved under this panel's ScrollView, and each row's UIDragScrollView points
        // at it, so drags on a row scroll this panel.
        _manager.LoopScrollView.transform.parent = ScrollView.transform;
        _manager.LoopScrollView.m_scrollView = ScrollView;

        List<InviteBaseBattleItem> itemScripts = _manager.LoopScrollView.GetItemList<InviteBaseBattleItem>();
        foreach(var i in itemScripts)
        {
            i.GetComponent<UIDragScrollView>().scrollView = ScrollView;
        }

        LoopScrollView.Init(false);
        LoopScrollView.SetDelegate(OnItemChange, null);
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    protected void OnChangeTeamMember()
    {
        RefreshData(false);
    }

    protected void OnRemoveTeamMember()
    {
        RefreshData(false);
    }

    protected void OnChangeFriendData()
    {
        RefreshData(false);
    }

    protected void OnItemChange(GameObject scrollItem)
    {
        // LoopScrollView names each row by its entry index; the loop walks _dataList.Values in
        // enumeration order, so index 2 gets the third value, and it does not stop after a match.
        int itemIndex = int.Parse(scrollItem.name);
        int count = 0;
        foreach (DataBase info in _dataList.Values)
        {
            if (count == itemIndex)
            {
                scrollItem.GetComponent<InviteBaseBattleItem>().UpdateUI(info, this);
            }

            count++;
        }
    }

    public void OpenPanel()
    {
        // Reopening an open panel does nothing; ClosePanel clears the flag.
        if (_open)
            return;
        Init(null);
        RefreshData(true);
        gameObject.SetActive(true);
        _open = true;
    }

    public void ClosePanel()
    {
        _open = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Empty here; subclasses load their data and may call ReadyReposition.
    /// </summary>
    protected virtual void RefreshData(bool resetPosition)
    {
    }

    protected void ReadyReposition(bool resetPosition)
    {
        // The grid is re-enabled so it lays out its children again, and the panel is moved back to
        // zero position and zero clip offset; resetPosition also calls ResetPosition.
        Grid.enabled = true;
        ScrollView.transform.localPosition = new Vector3(0, 0, 0);
        ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        if (resetPosition)
        {
            ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            ScrollView.ResetPosition();
        }
    }

    public virtual void UpdateData() { }
}

public class InviteFriendBattleItem : InviteBaseBattleItem
{
    PartPlayerUavItem uav = new PartPlayerUavItem();

    public override void Init(InviteBaseBattleListPanel manager)
    {
        _manager = manager;
        if (_inviteState == null)
        {
            _inviteState = ProxyQualifying.Instance.GetInviteToBattleState(_playerId);
            _inviteState.ChangeStateCallback = UpdateInviteBtnDisplay;//设定状态切换方法
        }
    }

    private void Update()
    {
        InviteStateLogic();
    }

    void OnDestroy()
    {
        if (_inviteState != null)
        {
            _inviteState.ChangeStateCallback = null;
        }
    }

    public override void UpdateUI(DataBase data, InviteBaseBattleListPanel manager)
    {
        _data = data;
        _manager = manager;
        int uavid = 0;
        int uavlv = 0;
        // TabType picks the data type; if the cast fails the method returns early and the row
        // keeps showing its previous player.
        if (_manager.TabType == InviteFriendType.Friend)
        {
            FriendData friend = _data as FriendData;
            if (friend == null)
            {
                return;
            }
            uavid = friend.uavid;
            uavlv = friend.uavLv;
            ChangeItemData(friend.friendId, friend.name, friend.level, friend.icon);
        }
        else if (_manager.TabType == InviteFriendType.TeamMember)
        {
            MsgTeamMemberData member = _data as MsgTeamMemberData;
            if (member == null)
            {
                return;
            }
            uavid = member.uavid;
            uavlv = member.uavLv;
            ChangeItemData(member.UserId, member.NickName, member.Level, member.icon);
        }

        // In raid mode the head icon is hidden when SetData returns true, and the uav model is
        // placed at the icon's position.
        if (WinInviteFriendBattle.mInviteFriendType == InviteFriendModeType.Raid)
        {
            HeadIcon.enabled = !uav.SetData(transform, uavid, uavlv, 1f);
            uav.SetLocalPosition(HeadIcon.transform.localPosition);
        }

        // Binding happens after ChangeItemData, so the state is the one for the new _playerId.
        BindInviteState();
        UpdateInviteBtnDisplay();
    }

    public override void Invoke_Invite()
    {
        if (_inviteState == null)
            return;
        if (_inviteState.State != InviteToBattleState.Free)
            return;
        // Here the state changes before the request is sent, which the base does the other way
        // round.
        _inviteState.ChangeState(InviteToBattleState.HasInvite);

        if (WinInviteFriendBattle.mInviteFriendType == InviteFriendModeType.Qualifying)
        {
            new NetSendInviteQualifyingTeam(_playerId);
        }
        else if (WinInviteFriendBattle.mInviteFriendType == InviteFriendModeType.Raid)
        {
            string levelName = string.Empty;
            // hardid 1, 2 and 3 pick the difficulty text; any other value leaves levelName empty.
            if (WinRaidTeam.currRaidLevelDetails.hardid == 1)
            { //简单
                levelName = LanguageManager.GetText(LanguageKey.RAIDDIFFNORMAL);
            }
            else if(WinRaidTeam.currRaidLevelDetails.hardid == 2)
            {//中等
                levelName = LanguageManager.GetText(LanguageKey.RAIDDIFFEM);
            }
            else if(WinRaidTeam.currRaidLevelDetails.hardid == 3)
            {//困难
                levelName = LanguageManager.GetText(LanguageKey.RAIDDIFFDY);
            }
            // WINFRIEND_INVITEFRIEND_4 is formatted with the raid level's name first and the
            // difficulty text second.
            string str = string.Format(LanguageManager.GetText("WINFRIEND_INVITEFRIEND_4"), WinRaidTeam.currRaidLevelDetails.name, levelName);
            new NetSendInvitationTeam(_playerId, str);
        }
    }
}
