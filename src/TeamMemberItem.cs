/*
 * Shows one guild team member as a row: name, level, job, contribution, rank icon, online status,
 * VIP sprite and head portrait. A TeamMemberPanel binds data through the two-argument UpdateData.
 * While enabled, the row also listens for single-member broadcasts and refreshes only when the
 * user id matches its own. Its operate button broadcasts the member's id and job for a menu.
 * UpdateSelectState recolours the labels for selection and keeps the local player's name in its
 * highlight colour.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;
using Broadcast;

public class TeamMemberItem : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Name;
    public UILabel Level;
    public UILabel Job;
    public UILabel Activity;
    public UISprite Rank;
    public UILabel State;
    public UISprite SprPm;

    /// <summary>
    /// Hidden on the local player's own row and shown on every other row.
    /// </summary>
    public GameObject _operateBtn;

    private TeamMemberPanel _teamMemberPanel;

    private MsgTeamMemberData _data;

    public MsgTeamMemberData Data
    {
        get
        {
            return _data;
        }
    }

    void Start()
    {
        // Start deselects the row; UpdateSelectState returns early while _data is null, so a row
        // with no data yet is left unchanged.
        UIEventListener.Get(_operateBtn.gameObject).onClick = ClickOperate;

        UpdateSelectState(false);
    }

    private void OnEnable()
    {
        // Subscribed in OnEnable and released in OnDisable, so inactive rows get no member
        // updates.
        BroadcastMsg.Instance.AddListener<MsgTeamMemberData>(WinTeamMsg.UpdateMyTeamOneMember.ToString(), UpdateData);
    }

    private void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgTeamMemberData>(WinTeamMsg.UpdateMyTeamOneMember.ToString(), UpdateData);
    }

    public void UpdateData(MsgTeamMemberData data)
    {
        // Reads _data.UserId, so the row must already have data bound through the two-argument
        // overload.
        if (_data.UserId == data.UserId)
        {
            _data = data;
            Refresh();
        }
    }

    /// <summary>
    /// TeamMemberPanel calls this when it binds the row to a list position; the stored panel is
    /// what ClickItem reports back to.
    /// </summary>
    public void UpdateData(MsgTeamMemberData data, TeamMemberPanel teamMemberPanel)
    {
        _data = data;
        _teamMemberPanel = teamMemberPanel;

        Refresh();
    }

    private void Refresh()
    {
        Name.text = _data.NickName;
        if (_data.UserId == GameProData.Inst().player.me.playerID)
        {
            // The local player's name gets the same highlight colour that UpdateSelectState
            // restores on deselect.
            Name.color = new Color(1f, 0.7529412f, 0f, 1f);
        }
        else
        {
            Name.color = new Color(1f, 1f, 1f, 1f);
        }
        Level.text = "Lv" + _data.Level;
        Job.text = GameStaticData.GetTeamMemberJob((TeamJobType)_data.JobId);
        // Shows contribution as current over total, e.g. 30/120.
        Activity.text = _data.GongXian + "/" + _data.AllGongXian;
        // The honor-level icon for the member's level names both the atlas and the sprite.
        string levelImage = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.Level).icon.ToString();
        Rank.atlas = UITools.UpdateAtlas(levelImage);
        Rank.spriteName = levelImage;

        // Only a value of 1 counts as online; any other value falls through to the elapsed-time
        // text.
        if (_data.bOnline == 1)
        {
            State.text = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMEMBERITEM_STATE);
        }
        else
        {
            // Time since last seen, checked from the largest unit down: 7 or more days, then 4 to
            // 6, then 1 to 3, then hours, then minutes. Example: 2 days 5 hours gives Days 2 and
            // the 0DAY text; 40 seconds gives the UNONLINE text.
            var _timeSpan = DateTime.Now - _data.LastTime;

            if (_timeSpan.Days >= 7)
            {
                State.text = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMEMBERITEM_STATE_7DAY), _timeSpan.Days);
            }
            else if (_timeSpan.Days > 3)
            {
                State.text = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMEMBERITEM_STATE_3DAY), _timeSpan.Days);
            }
            else if (_timeSpan.Days > 0)
            {
                State.text = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMEMBERITEM_STATE_0DAY), _timeSpan.Days);
            }
            else if (_timeSpan.Hours > 0)
            {
                State.text = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMEMBERITEM_STATE_HOUR), _timeSpan.Hours);
            }
            else if (_timeSpan.Minutes > 0)
            {
                State.text = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMEMBERITEM_STATE_MINUTES), _timeSpan.Minutes);
            }
            else
            {
                State.text = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMEMBERITEM_STATE_UNONLINE);
            }
        }
        if (SprPm != null)
        {
            ChatItemVipManager.ItemVip(_data.VipLevel, SprPm);
        }

        // The button is shown first and hidden again for the local player, so a row rebound from
        // the player to another member gets it back.
        if (_operateBtn != null)
        {
            _operateBtn.gameObject.SetActive(true);
            int _id = GameProData.Inst().player.me.playerID;
            if (_id == _data.UserId)
            {
                _operateBtn.gameObject.SetActive(false);
            }
        }
        UITools.SetHeadPortrait(Icon, _data.icon);
    }

    public void ClickOperate(GameObject obj)
    {
        // Sends the button transform with the member's id and job; TeamMemberPanel.OnClickOperate
        // listens for this message while it is enabled.
        BroadcastMsg.Instance.Broadcast(WinTeamMsg.OpenSelectBtnTeamPanel.ToString(), _operateBtn.transform, _data.UserId, _data.JobId);
    }

    public void ClickItem()
    {
        if (_teamMemberPanel == null)
        {
            return;
        }
        _teamMemberPanel.ClickItem(this);
    }

    public void UpdateSelectState(bool isSelect)
    {
        // Does nothing before data is bound or while no player exists.
        if (GameProData.Inst().player == null || _data == null)
        {
            return;
        }

        // Selected rows use black text and unselected rows white; the local player's name goes
        // back to its highlight colour instead of white when deselected.
        var sColor = new Color(1f, 1f, 1f, 1f);
        if (isSelect)
        {
            sColor = new Color(0f, 0f, 0f, 1f);
        }
        else
        {
            sColor = new Color(1f, 1f, 1f, 1f);
        }
        if (_data.UserId == GameProData.Inst().player.me.playerID)
        {
            if (isSelect)
            {
                Name.color = sColor;
            }
            else
            {
                Name.color = new Color(1f, 0.7529412f, 0f, 1f);
            }
        }
        else
        {
            Name.color = sColor;
        }
        Level.color = sColor;
        Job.color = sColor;
        State.color = sColor;
        Activity.color = sColor;
    }
}
