/*
 * Renders one row of the pending-invite list and answers its accept and refuse buttons. UpdateUI
 * tests the data against six invite message types in a fixed order and fills name, elapsed time,
 * rank and mode text from the first match. Invoke_Accept and RefuseInvite repeat the same type
 * tests on the stored data. In most branches accepting sends the matching join request, removes
 * the invite from its local store and raises ALERT_PANEL1 so FriendInviteManager rebuilds its
 * list, then closes the window through the manager given to Init.
 */
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;

/// <summary>
/// 客户端邀请组队界面
/// </summary>
public class FriendInviteItem : MonoBehaviour
{
    /// <summary>
    /// Set by Init before use; Invoke_Accept needs it to close the window.
    /// </summary>
    private FriendInviteManager _manager;
    public UILabel NameLbl;
    public UILabel MilitaryRankLbl;
    public UISprite MilitaryRankSprite;
    public UILabel TimeLbl;
    public UILabel ModeMsgLbl;
    /// <summary>
    /// Last data passed to UpdateUI; the accept and refuse handlers decide the invite kind from its
    /// runtime type.
    /// </summary>
    private DataBase _data;
    public UISprite faceSprite;


    public void Init(FriendInviteManager manager)
    {
        _manager = manager;
    }

    /// <summary>
    /// Rows are pooled by the manager, so data of none of the six types leaves the labels showing
    /// the row's previous invite.
    /// </summary>
    public void UpdateUI(DataBase data)
    {
        _data = data;
        // 战斗
        RoomData dataRoom = data as RoomData;

        if (dataRoom != null)
        {

            NameLbl.text = dataRoom.invitePlayerName;

            // Timestamp difference divided by 60, plus one, so a fresh invite shows 1: a
            // difference of 130 gives 130 / 60 = 2, plus 1 = 3, and 59 gives 1.
            int time = (GTool.GetCurTimeStamp() - dataRoom.inviteTime) / 60 + 1;
            TimeLbl.text = string.Format(LanguageManager.GetText("WINGUILD_TEAMMEMBERITEM_STATE_MINUTES"), time);

            // A level of 0 or below is looked up as level 1. The atlas returned for the rank icon
            // name is assigned before MakePixelPerfect sizes the sprite to it.
            Levelup levelup = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(dataRoom.lv > 0 ? dataRoom.lv : 1);
            MilitaryRankLbl.text = levelup.name;
            MilitaryRankSprite.spriteName = levelup.icon;
            UIAtlas atlas = UITools.UpdateAtlas(levelup.icon);
            MilitaryRankSprite.atlas = atlas;
            MilitaryRankSprite.MakePixelPerfect();

            Modes mode = XmlsManager.Inst.modes.getDataById(dataRoom.gameModeId.ToString());
            var map = XmlsManager.Inst.xmlMap.getDataById(dataRoom.mapId.ToString());
            // The map part is appended as "-name" only when the map id resolves; an unknown mode
            // falls back to the unknown-mode text but still keeps the map part.
            string mapMsg = string.Empty;
            if (map != null)
            {
                mapMsg = "-" + map.msg;
            }

            if (mode != null)
            {
                ModeMsgLbl.text = LanguageManager.GetText("WINCREATEROOM_LABEL_PVPBATTLE") + mode.modeMsg + mapMsg;
            }
            else
            {
                ModeMsgLbl.text = LanguageManager.GetText("WINCREATEROOM_LABEL_PVPBATTLE") + LanguageManager.GetText("WINCREATEROOM_LABEL_UNKNOWNMODE") + mapMsg;
            }

            UITools.SetHeadPortrait(faceSprite, dataRoom.icon);//头像
        }
        else
        {
            // 1V1死亡赛邀请
            var qualifyingData = data as MsgGetQualifyingInviteData;
            if (qualifyingData != null)
            {

                // Sender details come from the nested member data, and the age from MsgTime rather
                // than an invite time.
                NameLbl.text = qualifyingData.QualifyMemberData.PlayerName.ToString();
                int time = (GTool.GetCurTimeStamp() - qualifyingData.MsgTime) / 60 + 1;
                TimeLbl.text = string.Format(LanguageManager.GetText("WINGUILD_TEAMMEMBERITEM_STATE_MINUTES"), time);
                Levelup levelup = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(qualifyingData.QualifyMemberData.playerLV > 0 ? qualifyingData.QualifyMemberData.playerLV : 1);
                MilitaryRankLbl.text = levelup.name;
                MilitaryRankSprite.spriteName = levelup.icon;
                UIAtlas atlas = UITools.UpdateAtlas(levelup.icon);
                MilitaryRankSprite.atlas = atlas;
                MilitaryRankSprite.MakePixelPerfect();

                Modes mode = XmlsManager.Inst.modes.getDataById(qualifyingData.ModeId.ToString());

                if (mode != null)
                {
                    ModeMsgLbl.text = LanguageManager.GetText("WINCREATEROOM_LABEL_QUALIFYING") + mode.modeMsg;
                }
                else
                {
                    ModeMsgLbl.text = LanguageManager.GetText("WINCREATEROOM_LABEL_QUALIFYING") + LanguageManager.GetText("WINCREATEROOM_LABEL_UNKNOWNMODE");
                }

                UITools.SetHeadPortrait(faceSprite, qualifyingData.QualifyMemberData.icon);//头像

            }
            else
            {
                // 组队死亡赛邀请
                var teamQRoomData = data as MsgQTeamInviteRoomInfo;
                if (teamQRoomData != null)
                {

                    NameLbl.text = teamQRoomData.InviteName.ToString();
                    int time = (GTool.GetCurTimeStamp() - teamQRoomData.MsgTime) / 60 + 1;
                    TimeLbl.text = string.Format(LanguageManager.GetText("WINGUILD_TEAMMEMBERITEM_STATE_MINUTES"), time);
                    Levelup levelup = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(teamQRoomData.InviteLevel > 0 ? teamQRoomData.InviteLevel : 1);
                    MilitaryRankLbl.text = levelup.name;
                    MilitaryRankSprite.spriteName = levelup.icon;
                    UIAtlas atlas = UITools.UpdateAtlas(levelup.icon);
                    MilitaryRankSprite.atlas = atlas;
                    MilitaryRankSprite.MakePixelPerfect();

                    // This kind supplies no mode id, so the mode text is looked up under a fixed
                    // id.
                    Modes mode = XmlsManager.Inst.modes.getDataById("603");

                    if (mode != null)
                    {
                        ModeMsgLbl.text = LanguageManager.GetText("WINCREATEROOM_LABEL_TEAMQUALIFYING") + mode.modeMsg;
                    }
                    else
                    {
                        ModeMsgLbl.text = LanguageManager.GetText("WINCREATEROOM_LABEL_TEAMQUALIFYING") + LanguageManager.GetText("WINCREATEROOM_LABEL_UNKNOWNMODE");
                    }

                    UITools.SetHeadPortrait(faceSprite, teamQRoomData.icon);//头像

                }
                else
                {
                    // 组队死亡赛邀请
                    var teamQInviteData = data as MsgInviteQualifyingTeamPlayerInfo;
                    if (teamQInviteData != null)
                    {

                        NameLbl.text = teamQInviteData.InvitePlayerName.ToString();
                        int time = (GTool.GetCurTimeStamp() - teamQInviteData.MsgTime) / 60 + 1;
                        TimeLbl.text = string.Format(LanguageManager.GetText("WINGUILD_TEAMMEMBERITEM_STATE_MINUTES"), time);
                        Levelup levelup = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(teamQInviteData.InvitePlayerLevel > 0 ? teamQInviteData.InvitePlayerLevel : 1);
                        MilitaryRankLbl.text = levelup.name;
                        MilitaryRankSprite.spriteName = levelup.icon;
                        UIAtlas atlas = UITools.UpdateAtlas(levelup.icon);
                        MilitaryRankSprite.atlas = atlas;
                        MilitaryRankSprite.MakePixelPerfect();

                        // The mode line shows the inviting team's name followed by a corps label
                        // instead of a mode lookup.
                        ModeMsgLbl.text = GameStaticData.GetNormalName(teamQInviteData.TeamName.ToString()) + LanguageManager.GetText("WINCREATEROOM_LABEL_CORPS");

                        UITools.SetHeadPortrait(faceSprite, teamQInviteData.icon);//头像
                    }
                    else
                    {
                        // 远征邀请
                        var raidInviteData = data as MsgRaidInvitationInfo;
                        if (raidInviteData != null)
                        {
                            NameLbl.text = raidInviteData.playerData.name.ToString();

                            // The time label is blanked rather than left with the text from a
                            // previous use of this pooled row.
                            TimeLbl.text = string.Empty;

                            Levelup levelup = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(raidInviteData.playerData.lv > 0 ? raidInviteData.playerData.lv : 1);
                            MilitaryRankLbl.text = levelup.name;
                            MilitaryRankSprite.spriteName = levelup.icon;
                            UIAtlas atlas = UITools.UpdateAtlas(levelup.icon);
                            MilitaryRankSprite.atlas = atlas;
                            MilitaryRankSprite.MakePixelPerfect();

                            // The mode line is the invite's own content text.
                            ModeMsgLbl.text = raidInviteData.content;

                            UITools.SetHeadPortrait(faceSprite, raidInviteData.playerData.icon);//头像
                        }
                        else
                        {
                            // GVG邀请
                            var gvgData = data as MsgGVGInvite;
                            if (gvgData != null)
                            {
                                NameLbl.text = gvgData.playerData.name.ToString();

                                TimeLbl.text = string.Empty;

                                Levelup levelup = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(gvgData.playerData.lv > 0 ? gvgData.playerData.lv : 1);
                                MilitaryRankLbl.text = levelup.name;
                                MilitaryRankSprite.spriteName = levelup.icon;
                                UIAtlas atlas = UITools.UpdateAtlas(levelup.icon);
                                MilitaryRankSprite.atlas = atlas;
                                MilitaryRankSprite.MakePixelPerfect();

                                ModeMsgLbl.text = LanguageManager.GetText("WINCREATEROOM_LABEL_GUILDHEGEMONY");

                                UITools.SetHeadPortrait(faceSprite, gvgData.playerData.icon);//头像

                            }
                        }

                    }
                }
            }

        }


    }

    // 接受加入战斗队列
    // 接受1v1排位赛自动组队
    // 接受组队进入1v1死亡赛
    // 接受组队房间
    // 接受远征
    // 接受gvg
    // 移除item
    public void Invoke_Accept()
    {
        // Same type tests as UpdateUI; the else-if chain acts on the first cast that is non-null,
        // in this order.
        RoomData dataRoom = _data as RoomData;
        var qualifyingData = _data as MsgGetQualifyingInviteData;
        var qTeamRoomRoomData = _data as MsgQTeamInviteRoomInfo;
        var qTeamData = _data as MsgInviteQualifyingTeamPlayerInfo;
        var raidInviteData = _data as MsgRaidInvitationInfo;
        var gvgData = _data as MsgGVGInvite;
        if (dataRoom != null)
        {
            // The equipped loadout sets how many vehicles go with the join request. Only the first
            // inviteDataList entry with this room id is removed, and ALERT_PANEL1 is raised only
            // when one was found.
            var data = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
            var currCount = UavTool.GetCurrentMaxUavFight(data);
            new NetSendJoinRoom(dataRoom.id, dataRoom.password, currCount);
            for (int i = 0; i < GameProData.Inst().inviteDataList.Count; i++)
            {
                if (GameProData.Inst().inviteDataList[i].id == dataRoom.id)
                {
                    GameProData.Inst().inviteDataList.RemoveAt(i);
                    ReceiveNotify.AddMessage((ushort)ADD_MSG_TYPE.ALERT_PANEL1);
                    break;
                }
            }

        }
        else if (qualifyingData != null)
        {
            // 接受组队排位赛
            new NetSendAcceptedInviteQualifyingTeam(qualifyingData.QualifyTeamId, qualifyingData.QualifyMemberData.PlayerId);
            // Removal is keyed by the inviting player's id, so the entry is dropped and the
            // refresh raised only when that key exists.
            if (ProxyQualifying.Instance.MsgGetQualifyingInviteDatas
                .ContainsKey(qualifyingData.QualifyMemberData.PlayerId))
            {
                ProxyQualifying.Instance.MsgGetQualifyingInviteDatas.Remove(qualifyingData.QualifyMemberData.PlayerId);
                ReceiveNotify.AddMessage((ushort)ADD_MSG_TYPE.ALERT_PANEL1);
            }
        }
        else if (qTeamRoomRoomData != null)
        {
            // 组队进入组队死亡赛 
            new NetSendQTeamEnterRoom();
            // Entering the room clears every team-room invite, not just this one, and the refresh
            // is raised unconditionally.
            ProxyQualifyingTeam.Instance.ClearTeamQRoomInviteList(); // 清除所有队伍邀请信息
            ReceiveNotify.AddMessage((ushort)ADD_MSG_TYPE.ALERT_PANEL1);
        }
        else if (qTeamData != null)
        {
            // 接受组队邀请
            new NetSendQualifyingTeamJoin(qTeamData.TeamId);
            // 移除item
            ProxyQualifyingTeam.Instance.RemoveBeInviteItem(qTeamData.TeamId);
            // Raised without checking that RemoveBeInviteItem found anything.
            ReceiveNotify.AddMessage((ushort)ADD_MSG_TYPE.ALERT_PANEL1);

        }
        else if (raidInviteData != null)
        {
            // 接受远征组队
            new NetSendRaidEnterTeam(raidInviteData.teamId);
            if (ProxyPlayer.Instance.RaidBeInviteList.ContainsKey(raidInviteData.playerData.id))
            {
                ProxyPlayer.Instance.RaidBeInviteList.Remove(raidInviteData.playerData.id);
                ReceiveNotify.AddMessage((ushort)ADD_MSG_TYPE.ALERT_PANEL1);
            }
            
        }
        else if (gvgData != null)
        {
            // 接受GVG组队
            int teamId = gvgData.TeamId;
            // The invite is removed before the VR and level checks, so it leaves the list even
            // when those checks stop the join.
            if (ProxyPlayer.Instance.GvGBeInviteList.ContainsKey(gvgData.playerData.id))
            {
                ProxyPlayer.Instance.GvGBeInviteList.Remove(gvgData.playerData.id);
                ReceiveNotify.AddMessage((ushort)ADD_MSG_TYPE.ALERT_PANEL1);
            }

            // VR模式时跳出
            if (VRManager._Mode != EVRMode.Normal)
            {
                // Both GVG early returns skip the CloseUI call at the end, so the window stays
                // open while the tip shows.
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_8"));
                return;
            }

            // The player's level must reach the GVG open level; e.g. level 19 against an open
            // level of 20 shows the tip with 20 and sends nothing.
            int openLevel = GameProData.Inst().GvGOpenLevel;
            int level = GameProData.Inst().player.me.level;
            if (level < openLevel)
            {
                InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText("WINGVG_TIPS_9"), openLevel));
                return;
            }

            // 发消息
            new NetSendGVGEnterTeam(teamId);

            
        }

        // Reached by every branch except the two GVG early returns; for data of none of the six
        // types it only closes the window.
        _manager.CloseUI();
    }

    // 拒绝战斗邀请
    // 拒绝1v1排位赛
    public void RefuseInvite()
    {
        // Only a 1v1 qualifying invite sends a refusal to the server, and nothing is removed
        // locally here; the manager's Invoke_Clear empties the stores afterwards.
        RoomData dataRoom = _data as RoomData;
        var qualifyingData = _data as MsgGetQualifyingInviteData;
        var qTeamRoomRoomData = _data as MsgQTeamInviteRoomInfo;
        var qTeamData = _data as MsgInviteQualifyingTeamPlayerInfo;
        if (dataRoom != null)
        {
            
        }
        else if (qualifyingData != null)
        {
            // 拒绝组队排位赛
            new NetSendQualifyingRefuseInvite(qualifyingData.QualifyTeamId, qualifyingData.QualifyMemberData.PlayerId);
           
        }

    }
}
