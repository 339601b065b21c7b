/*
 * Shows the local player's qualifying team. Init copies the member count, name, rank badge, team
 * icon and the current season's statistics from ProxyQualifyingTeam into the labels. It also picks
 * the dismiss or quit wording by whether the player leads the team. Renaming and changing the icon
 * are leader-only: renaming goes through QTeamModifyName, whose OK button calls SearchCallback,
 * and SearchCallback checks the name locally before building the rename request. Server replies
 * reach UpdatePlayerNanme and UpdateTeamIcon through broadcast listeners that exist only while the
 * component is enabled, so replies that arrive while it is disabled do not update it.
 */
using System;
using UnityEngine;
using CSUI.Core;

public class MyTeamDetailPanel : MonoBehaviour
{
//--------------
    #region Field


    #endregion

//------------
    #region Field ui

    public UISprite Icon;

    public UILabel NameLabel;

    public UILabel CountLabel;

    public UISprite RankIcon;     //排行榜段位

    public UILabel ScoreLabel;    //排行榜分数

    public UILabel KillNumLabel;    //击杀

    public UILabel HeadShotLabel;   //爆头

    public UILabel FightCountLbl;

    public UILabel WinCountLbl;

    public UILabel RankingLbl;      //排行



    public UILabel DismissBtnLbl;

    /// <summary>
    /// Hidden whenever Invoke_Dissolve or Invoke_ChangeTeamName opens a dialog; UpdatePlayerNanme
    /// shows it again when a rename reply arrives.
    /// </summary>
    public GameObject TeamQManagerPanel;

    public GameObject DismissPanel;

    public GameObject QuitTeamPanel;

    public QTeamModifyName ModifyNamePanel;

    /// <summary>
    /// Hidden at the end of every Init call, even when there is no team data; Invoke_OpenIconPanel
    /// is the shown way to open it.
    /// </summary>
    public QTeamIconPanel IconPanel;

    public GameObject InfoPanel;

    #endregion

//---------------
    #region MonoBehaviour

    private void OnEnable()
    {
        // The message id is cast to ushort before ToString, so the key is the numeric id text;
        // OnDisable builds the identical key and handler so the release matches this registration.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)(MsgDefine.QTEAM_UPDATE_PLAYER_NAME)).ToString(), UpdatePlayerNanme);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)(MsgDefine.QTEAM_UPDATE_ICON)).ToString(), UpdateTeamIcon);
    }


    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)(MsgDefine.QTEAM_UPDATE_PLAYER_NAME)).ToString(), UpdatePlayerNanme);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)(MsgDefine.QTEAM_UPDATE_ICON)).ToString(), UpdateTeamIcon);
    }

    #endregion

//------------------
    #region function


    /// <summary>
    /// 实体初始化 
    /// </summary>
    public void Init()
    {
        // When TeamData is null nothing below is refreshed: labels keep their earlier values and
        // InfoPanel is left as it was, but the icon panel is still hidden.
        if (ProxyQualifyingTeam.Instance.TeamData != null)
        {
            MsgQualifyingTeamPersonalData teamData = ProxyQualifyingTeam.Instance.TeamData;

            // NGUI colour markup: the colour tag covers the member count and the slash, and [-]
            // ends it, so 3 members out of 5 reads as a coloured "3/" followed by "5".
            CountLabel.text = string.Format("[00c6ff]{0}/[-]{1}", ProxyQualifyingTeam.Instance.TeamData.PersonDatas.Count, ProxyQualifyingTeam.Instance.MaxMember);

            NameLabel.text = GameStaticData.GetNormalName(teamData.TeamName);

            // The badge sprite is chosen from the team's qualifying score. The sprite name must be
            // set before UpdateAtlas, which is given that name to find the atlas, and the badge is
            // then scaled to a height of 71.
            RankIcon.spriteName = XmlsManager.Inst.teamdan.getDataPic(ProxyQualifyingTeam.Instance.TeamData.QualifyingScore);
            RankIcon.atlas = UITools.UpdateAtlas(RankIcon.spriteName);
            GTool.MakeSpritePerfectByHeight(RankIcon, 71);

            // The team icon follows the same name-then-atlas order but keeps the sprite's native
            // size.
            string spriteName = GameStaticData.GetTeamIconSprite(teamData.HonorId);
            Icon.spriteName = spriteName;
            Icon.atlas = UITools.UpdateAtlas(spriteName);
            Icon.MakePixelPerfect();

            // Statistics come from the current season; UpdateUI can also be called with another
            // season id.
            UpdateUI(ProxyQualifyingTeam.Instance.CurSeasonId);


            // Leaders see the dismiss text and other members the quit text; Invoke_Dissolve makes
            // the same check, so the label and the action agree.
            if (ProxyQualifyingTeam.Instance.IsTeamLeader(GameProData.Inst().player.me.playerID))
            {
                DismissBtnLbl.text = LanguageManager.GetText("WINQUALIFYING_MYTEAMDETAIL_1");// 解散战队
            }
            else
            {
                DismissBtnLbl.text = LanguageManager.GetText("WINQUALIFYING_MYTEAMDETAIL_2");// 退出战队
            }

            InfoPanel.gameObject.SetActive(true);

        }
        IconPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Leaves every statistic label unchanged when SeasonDic has no entry for seasonId, so a
    /// missing season still shows whatever was written last.
    /// </summary>
    public void UpdateUI(int seasonId)
    {
        if (ProxyQualifyingTeam.Instance.SeasonDic.ContainsKey(seasonId))
        {
            MsgTQSeasonInfo seasonInfo = ProxyQualifyingTeam.Instance.SeasonDic[seasonId];

            KillNumLabel.text = seasonInfo.KillCount.ToString();
            HeadShotLabel.text = seasonInfo.HeadCount.ToString();
            FightCountLbl.text = seasonInfo.TotalCount.ToString();
            WinCountLbl.text = seasonInfo.WinTeamCount.ToString();
            ScoreLabel.text = seasonInfo.Score.ToString();
            RankingLbl.text = seasonInfo.Rank.ToString();
        }
    }

    /// <summary>
    /// Leaders get the dismiss confirmation and other members the quit confirmation; either way the
    /// team manager panel is hidden while the dialog is up.
    /// </summary>
    public void Invoke_Dissolve()
    {
        int playerId = GameProData.Inst().player.me.playerID;

        if (ProxyQualifyingTeam.Instance.IsTeamLeader(playerId))
        {
            DismissPanel.SetActive(true);
            TeamQManagerPanel.SetActive(false);
        }
        else
        {
            QuitTeamPanel.SetActive(true);
            TeamQManagerPanel.SetActive(false);
        }
    }


    /// <summary>
    /// Only the leader may rename. The dialog's hint text comes from a language key, and its OK
    /// button later passes the typed text to SearchCallback.
    /// </summary>
    public void Invoke_ChangeTeamName()
    {
        if (ProxyQualifyingTeam.Instance.IsTeamLeader(GameProData.Inst().player.me.playerID))
        {
            ModifyNamePanel.OpenPanel<string>(LanguageManager.GetText("WINQUALIFYING_MYTEAMDETAIL_3"), SearchCallback);
            TeamQManagerPanel.SetActive(false);
        }
        else
        {
            // 没有权限.
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_QUANXIAN));
        }
    }

    /// <summary>
    /// Checks run in this order: blank input, same as the current name, character rules, length
    /// under 2, then sensitive words. The first failure shows one tip and stops, so a one-character
    /// name that passes CheckStringIsOk gets the too-short tip.
    /// </summary>
    public void SearchCallback(string nameStr)
    {
        if (nameStr == null || nameStr.Trim() == string.Empty)
        {
            ShowMsg(LanguageManager.GetText("WINQUALIFYING_MYTEAMDETAIL_4"));
        }
        else if (nameStr.Trim().Equals(GameStaticData.GetNormalName(ProxyQualifyingTeam.Instance.TeamData.TeamName)))
        {
            ShowMsg(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NAME_EXISTS));
        }
        else
        {
            // nameTips starts as NAME_FAIL_NUMBER and CheckStringIsOk may overwrite it; only
            // NAME_FAIL_STRING selects the character-error text, and any other value selects the
            // number-error text.
            MiNiTipsType nameTips = MiNiTipsType.NAME_FAIL_NUMBER;
            bool isRightName = GameStaticData.CheckStringIsOk(nameStr, ref nameTips);
            // The rename request is sent only after the character, length and sensitive-word
            // checks further down have all passed.
            if (!isRightName)
            {
                if (nameTips == MiNiTipsType.NAME_FAIL_STRING)
                {
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_FAIL) }, null, null);
                }
                else
                {
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_NUMBER) }, null, null);
                }
                return;
            }
            // Length is counted on the untrimmed string, and the untrimmed string is what goes
            // into the request.
            if (nameStr.Length < 2)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WINQUALIFYING_MYTEAMDETAIL_5") }, null, null);// 昵称过短.                
            }
            else
            {
                if (NameManager.Instance.IsDirty(nameStr))
                {
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WINQUALIFYING_MYTEAMDETAIL_6") }, null, null);// 昵称包含敏感词.        
                }
                else
                {
                    // The request object is not stored; success or failure is reported later
                    // through UpdatePlayerNanme.
                    NetSendQualifyingTeamName sendName = new NetSendQualifyingTeamName(nameStr);
                }
            }
        }
    }

    private void ShowMsg(string info)
    {
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { info }, null, null);
    }

    /// <summary>
    /// 服务器验证成功之后调用
    /// </summary>
    /// <param name="msg"></param>
    private void UpdatePlayerNanme(MsgBase msg)
    {
        // Shown again first, whatever the outcome, because Invoke_ChangeTeamName hid it when the
        // dialog opened.
        TeamQManagerPanel.SetActive(true);
        MsgQualifyingTeamName nameMsg = msg as MsgQualifyingTeamName;
        // ErrorId 0 puts the name the server returned into the name label. Codes 1 to 5 each queue
        // their own failure text, and any other code shows nothing.
        if (nameMsg.ErrorId == 0)
        {
            NameLabel.text = nameMsg.TeamName;
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NAME_SUCCESS));
        }
        else
        {
            switch (nameMsg.ErrorId)
            {
                case 1:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NAME_FAIL));
                    break;
                case 2:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
                    break;
                case 3:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
                    break;
                case 4:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NAME_EXISTS));
                    break;
                case 5:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_ISNOTENOUGH_DIAMOND));
                    break;
            }
        }
     }

    private void UpdateTeamIcon(MsgBase msg)
    {
        MsgQualifyingTeamHonor honorMsg = msg as MsgQualifyingTeamHonor;
        // Only a successful reply changes the icon; a non-zero ErrorId leaves the old icon and
        // shows no message.
        if (honorMsg.ErrorId == 0)
        {
            string spriteName = GameStaticData.GetTeamIconSprite(honorMsg.HonorId);
            Icon.spriteName = spriteName;
            Icon.atlas = UITools.UpdateAtlas(spriteName);
            Icon.MakePixelPerfect();
        }
    }

    /// <summary>
    /// IconPanel.Invoke_OpenPanel hides its own InfoPanel reference and activates the icon picker;
    /// non-leaders get the no-permission notice instead.
    /// </summary>
    public void Invoke_OpenIconPanel()
    {
        if (ProxyQualifyingTeam.Instance.IsTeamLeader(GameProData.Inst().player.me.playerID))
        {
            IconPanel.Invoke_OpenPanel();
        }
        else
        {
            // 没有权限.
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_QUANXIAN));
        }        
    }

    #endregion

}
