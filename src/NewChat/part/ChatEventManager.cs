/*
 * Static handlers for clicks on chat entries. Each takes an id from the clicked entry and either
 * sends the matching join or apply request or, for the rest, only logs it. SendJoinRoom first
 * checks the weapon loadout and SendJoinGvGRoom checks VR mode and level, and either check can
 * stop before anything is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using NewChat.part;
using System;


/// <summary>
/// 聊天上点击事件的所有回调方法存放在这里
/// </summary>
namespace NewChat.part
{
    [Serializable]
    public class ChatEventManager
    {

        public static void SendJoinRoom(int vID)
        {
            Debug.Log("SendJoinRoom--------" + vID);
            // VerifyWponPackge checks the weapons able to fight. When it fails no room request is
            // sent; otherwise the same dictionary gives the UAV fight value passed with the join.
            Dictionary<int, int[]> vWeaponDict0 = GameProData.Inst().equipList.CheckWeaponCanEnterFight();
            if (!GameProData.Inst().VerifyWponPackge(vWeaponDict0))
                return;
            int vMaxUavFight = UavTool.GetCurrentMaxUavFight(vWeaponDict0);
            new NetSendJoinRoom(vID, string.Empty,vMaxUavFight);
        }

        public static void SendApplyGuild(int vID)
        {
            Debug.Log("SendApplyGuild--------" + vID);
            var jt = new ReqTeamJoinTeam();
            // The request carries the local player's id along with the target team id.
            jt.UserId = GameProData.Inst().player.me.playerID;
            jt.TeamId = vID;
            new NetSendTeamJoinTeam(jt);
        }

        public static void SendJoinRaid(int teamId)
        {
            new NetSendRaidEnterTeam(teamId);
        }

        public static void SendJoinGvGRoom(int teamId)
        {
            // Any VR mode other than Normal is refused with a tip before the level check.
            if (VRManager._Mode != EVRMode.Normal)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_8"));
                return;
            }
            //检查等级
            int openLevel = GameProData.Inst().GvGOpenLevel;
            int curLevel = GameProData.Inst().player.me.level;
            // Example: with an open level of 30, a level 29 player gets tip 9 formatted with 30,
            // and nothing is sent.
            if (curLevel < openLevel)
            {
                InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText("WINGVG_TIPS_9"), openLevel));
                return;
            }
            new NetSendGVGEnterTeam(teamId);
        }

        //---------------------------------联盟三国相关------------------------
        public static void SendJoinQualifying(int teamId,int friendID)  //联盟兵临城下 输入teamid  输出为roomid
        {
            Debug.LogError("SendJoinQualifying--------teamId     " + teamId + "    friendID" + friendID);
            new NetSendAcceptedInviteQualifyingTeam(teamId,friendID);
        }


        public static void SendJoinTeam(int vID)
        {
            Debug.Log("SendJoinTeam--------" + vID);
        }

        public static void SendAddFriend(int vID)
        {
            Debug.Log("SendAddFriend--------" + vID);
        }

        public static void SendAddBlackList(int vID)
        {
            Debug.Log("SendAddBlackList--------" + vID);
        }

        public static void SendOpenPersonalDetails(int vID)
        {
            Debug.Log("SendOpenPersonalDetails--------" + vID);
        }

        public static void SendShowGood(int vID)
        {
            Debug.Log("SendShowGood--------" + vID);
        }
    }
}
