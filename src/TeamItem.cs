/*
 * Draws one team row in a list or the player's own-team slot: icon, name, declaration, level,
 * members, id, experience and rank, plus join controls. Refresh(data) creates the icon clone
 * lazily on first use, and a zero GuildId switches the row to placeholder dashes. While enabled,
 * the row listens for team data updates and for join replies, and redraws or marks itself as
 * applied when the id matches. ReqJoin checks the join rules locally before sending the join
 * request.
 */
using UnityEngine;
using System;

public class TeamItem : MonoBehaviour
{
    public GuildIconItem IconItemPfb;
    public GameObject IconArchor;
    private GuildIconItem _iconItem;

    public UILabel TeamName;
    public UILabel TeamDeclaration;
    public UISprite TeamLevel;
    public UILabel TeamMemberCount;
    public UISprite SprBg;
    public UILabel LblGuildId;
    public UILabel LblExp;
    public UISprite SprRank;
    public UILabel LblRank;
    public UIButton BtnAskJoin;
    public UISprite SprJoinApplyed;
    public UIButton BtnFight;

    private GuildData _data;
    public GuildData Data { get { return _data; } }
    [HideInInspector]
    private bool _InitEd = false;
    [HideInInspector]
    public Transform self;

    void Awake()
    {
        self = transform;
        if(BtnAskJoin != null)
        {
            // The join button is optional; rows without one never send join requests.
            UIEventListener.Get(BtnAskJoin.gameObject).onClick = ReqJoin;
        }
    }

    void OnDestroy()
    { 
    }

    private void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<GuildData>(WinTeamMsg.UpdateGuildData.ToString(), OnGuildDataUpDate);
        // The join reply is registered under a numeric message name; OnMeJoinTeam expects an
        // MsgTeamJoinTeam.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(3202.ToString(), OnMeJoinTeam);
    }
    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<GuildData>(WinTeamMsg.UpdateGuildData.ToString(), OnGuildDataUpDate);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(3202.ToString(), OnMeJoinTeam);
    }
    public void Init(GuildData data)
    {
        // Set before Refresh(data) below so that call skips Init instead of calling it again.
        _InitEd = true;
        Transform go1 = GTool.CreateCloneItem(IconArchor.transform, IconItemPfb.transform);
        go1.gameObject.SetActive(true);
        _iconItem = go1.gameObject.GetComponent<GuildIconItem>();
        Refresh(data);
    }

    public void Refresh(GuildData data)
    {
        if (!_InitEd)
        {
            Init(data);
        }
        // Data is stored before the private Refresh reads it.
        _data = data; 
        Refresh();
    }

    private void Refresh()
    {
        if(_data.GuildId == 0)
        {
            SetEmpty();
            return;
        }
        // Re-shown here because SetEmpty hides the icon.
        _iconItem.gameObject.SetActive(true);
        _iconItem.Init(_data.IconId);
        if (TeamName != null)
        {
            TeamName.text = _data.Name;
        }
        if (TeamDeclaration != null)
        {
            TeamDeclaration.text = _data.StateMent;
        }
        TeamLevel.gameObject.SetActive(true);
        TeamLevel.spriteName = ProxyGuild.GetSprLevel(_data.Level);
        TeamLevel.MakePixelPerfect();
        TeamMemberCount.text = ProxyGuild.GetMemberCount(_data.CurrentCount,_data.MaxCount);

        // Both join controls are hidden first; at most one is shown again below.
        if (SprJoinApplyed != null)
        {
            SprJoinApplyed.gameObject.SetActive(false);
        }
        if (BtnAskJoin != null)
        {
            BtnAskJoin.gameObject.SetActive(false);
        }
        // Join controls appear only when the player belongs to no team: the applied mark if a
        // request is on record, else the button unless the team is closed to joining.
        bool noGuild = ProxyGuild.Instance.MyGuildData.GuildId == 0 ? true : false;
        if (noGuild)
        {
            if (ProxyGuild.Instance.HasReqJoinTeamList.Contains(_data.GuildId))
            {
                if (SprJoinApplyed != null)
                {
                    SprJoinApplyed.gameObject.SetActive(true);
                }
            }
            else if(_data.JoinAble != ProxyGuild.GuildJoinType.NoJoin)
            {
                if (BtnAskJoin != null)
                {
                    BtnAskJoin.gameObject.SetActive(true);
                }
            }
        }

        if (LblGuildId != null)
        {
            LblGuildId.text = _data.GuildId.ToString();
        }
        if (LblExp != null)
        {
            LblExp.text = _data.TeamExp.ToString();
        }
        // Rank display needs both widgets; either alone leaves rank untouched.
        if (SprRank != null && LblRank != null)
        {
            SprRank.gameObject.SetActive(false);
            LblRank.gameObject.SetActive(false);
            string rank = ProxyGuild.Instance.GetGuildRank(_data.GuildId);
            int intRank = 1000;
            // TryParse overwrites the 1000 default; a non-numeric rank leaves both rank widgets
            // hidden.
            if (int.TryParse(rank, out intRank))
            {
                // Ranks 1–3 use medal sprites; any other number, such as 4 or 57, is shown as
                // text.
                if (intRank == 1)
                {
                    SprRank.gameObject.SetActive(true);
                    SprRank.spriteName = "comm_1_icon_1st_phb";
                }
                else if (intRank == 2)
                {
                    SprRank.gameObject.SetActive(true);
                    SprRank.spriteName = "comm_1_icon_2nd_phb";
                }
                else if (intRank == 3)
                {
                    SprRank.gameObject.SetActive(true);
                    SprRank.spriteName = "comm_1_icon_3rd_phb";
                }
                else
                {
                    LblRank.gameObject.SetActive(true);
                    LblRank.text = rank;
                }
            }
        }
    }

    public void UpdateBtnDisplay(bool bReq)
    {
    }

    public void HideOperateBtn()
    {
    }

    public void ReqJoin(GameObject obj)
    {
        // Closed teams are refused with a tip and no request is sent.
        if (_data.JoinAble == ProxyGuild.GuildJoinType.NoJoin)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_UNABLEJOIN) });
            return;
        }
        if (_data.JoinTerm == ProxyGuild.GuildJoinTerm.Level)
        {
            // With a level rule, JoinValue is the minimum level: 30 against a player at 25 shows a
            // tip with 30 and stops.
            if (_data.JoinValue > GameProData.Inst().player.me.level)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_JOIN_GUILD_RESULT_UNABLE), _data.JoinValue) });
                return;
            }
        }
        new NetSendTeamJoinTeam(new ReqTeamJoinTeam() { UserId = GameProData.Inst().player.me.playerID, TeamId = _data.GuildId });
    }

    public void ClickItem()
    {

    }

    public void UpdateSelectState(bool isSelect)
    {
        Color curColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        if (isSelect)
        {
            curColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        }
        else
        {
            curColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
    }

    private void OnMeJoinTeam(MsgBase msg)
    {
        MsgTeamJoinTeam rev = msg as MsgTeamJoinTeam;
        // Replies for other teams, or to an empty row, are ignored; only Result 0 marks the row as
        // applied.
        if (_data.GuildId != 0 && _data.GuildId == rev.TeamId)
        {
            if (rev.Result == 0)
            {
                SprJoinApplyed.gameObject.SetActive(true);
                BtnAskJoin.gameObject.SetActive(false);
            }
        }
    }

    public void SetEmpty()
    {
        // Assumes Init has made the icon clone.
        _iconItem.gameObject.SetActive(false);
        if (TeamName != null)
        {
            TeamName.text = "--";
        }
        if (TeamDeclaration != null)
        {
            TeamDeclaration.text = string.Empty;
        }
        // TeamLevel is hidden here, and Refresh shows it again when the slot is filled
        // later.
        TeamLevel.gameObject.SetActive(false);
        TeamMemberCount.text = "--";
        if (SprJoinApplyed != null)
        {
            SprJoinApplyed.gameObject.SetActive(false);
        }
        if (BtnAskJoin != null)
        {
            BtnAskJoin.gameObject.SetActive(false);
        }
        if (LblGuildId != null)
        {
            LblGuildId.text = "--";
        }
        if (LblExp != null)
        {
            LblExp.text = "--";
        }
        if (SprRank != null && LblRank != null)
        {
            SprRank.gameObject.SetActive(false);
            // The rank label is shown with dashes so the placeholder fills the rank column.
            LblRank.gameObject.SetActive(true);
            LblRank.text = "--";
        }

    }

    private void OnGuildDataUpDate(GuildData gData)
    {
        // The broadcast object is used only to match the id; the row redraws from its own stored
        // data.
        if (_data != null && _data.GuildId == gData.GuildId)
        {
            Refresh();
        }
    }
}
