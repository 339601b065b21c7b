/*
 * Runs networked gun-king. When game state arrives, it sends the ids of type-1 and type-2
 * warehouse weapons to the server. The server answers with events that swap weapons, mark team
 * leaders, and report max level or lost leadership. EnterBattleInitPlayerData reads two extra
 * slots per player; for the local player these become the weapon and knife ids that
 * GetWponPackgeByCustom returns. OnUpDownGun records every player's level but rearms only the
 * local player, and static fields keep each team's leader.
 */
using Broadcast;
using System.Collections.Generic;
using UnityEngine;
using Combat.Controller;
using Fighting;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using System;
using static Combat.Other.PlayerPoint;

namespace Combat.Game
{
    public class CombatModeGunking : CombatModeAth
    {
        /// <summary>
        /// Default ids, used until the local player's enter-battle entry replaces them.
        /// </summary>
        public int _weaponId = 1020101;
        public int _knifeId = 2010101;

        public static int CurLeaderIdTeamA;
        public static int CurLeaderIdTeamB;

        private bool isSendWareHouseGuns;
        public virtual void SendWareHouseGuns()
        {
            // Builds a comma list: ids 101 and 205 give "101,205". The first id goes through the
            // null branch, where null plus a string yields just that id. If nothing qualifies,
            // null is sent.
            string ids = null;
            foreach (DataItemForEquip d in GameProData.Inst().ItemsDataManager.equipDictionary.Values)
            {
                int id = d.baseItemData.baseID;

                //只收集类型1和类型2的枪支
                if (d.baseItemData.classType == 1 || d.baseItemData.classType == 2)
                {
                    if (ids == null)
                    {
                        ids += string.Empty + id;
                        continue;
                    }
                    ids += "," + id;
                }
            }

            // Event code 124 carries the list, and it is sent again each time
            // OnGameStateAndGameProgerss runs.
            PhotonEventCall.SendToServer(124, new object[] { ids });
            this.isSendWareHouseGuns = true;
        }

        /// <summary>
        /// 模式事件响应
        /// </summary>
        /// <param name="code"></param>
        /// <param name="data"></param>
        protected override void OnEventCall(PhotonNetR code, object[] data)
        {
            base.OnEventCall(code, data);

            switch (code)
            {
                case PhotonNetR.UpDownGun:
                    this.OnUpDownGun(data);
                    break;
                case PhotonNetR.LeaderGun:
                    this.OnLeaderGun(data);
                    break;
                case PhotonNetR.GunMax:
                    EventNotify.Broadcastmsg<object[]>((ushort)NotifyEvent.GunKingMaxLevel, data);
                    break;
                case PhotonNetR.NotLeader:
                    EventNotify.Broadcastmsg<object[]>((ushort)NotifyEvent.GunKingNotLeader, data);
                    break;
            }
        }

        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            base.OnGameStateAndGameProgerss(data);

            //发送仓库中的枪支
            this.SendWareHouseGuns();
        }

        protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
        {
            var br = base.EnterBattleInitPlayerData(ownerID, data, ref index);

            // The base call leaves index at this player's extra slots, and two more are consumed
            // here: index 15 reads slots 15 and 16 and leaves 17. The index advances even for
            // ownerID -1, so later entries stay aligned.
            int pos = index;
            index = index + 2;
            if (ownerID == -1)
                return br;

            // A null slot becomes -1, and only the local player's values are kept.
            int weaponId = data[pos + 0] != null ? (int)data[pos + 0] : -1;
            int knifeId = data[pos + 1] != null ? (int)data[pos + 1] : -1;

            if (ownerID == PhotonNetwork.player.ID)
            {
                this._weaponId = weaponId;
                this._knifeId = knifeId;
            }

            return br;
        }

        private void OnUpDownGun(object[] data)
        {
            int lUpOrDown = (byte)data[0];
            int lOwnerId = (int)data[1];
            int lWponId = (int)data[2];
            int lLevel = (int)data[3];

            // The level is stored for whichever player matches by playerID, not by Photon owner
            // id.
            var lPlayerData = FightPlayerDataManager.Inst.GetPlayerByPlayerId(lOwnerId);
            if (lPlayerData != null)
            {
                lPlayerData.levelGunKing = lLevel;
            }

            // Everything below runs only on the client whose own playerID matches.
            if (CombatTool.first == null || GameProData.Inst().player.me.playerID != lOwnerId)
                return;

            PlayerWponCache lCache = CombatTool.firstCache;
            _weaponId = lWponId;

            EventNotify.Broadcastmsg<int>((ushort)NotifyEvent.CUSTORM_SET_GLOBALLEVEL, lLevel);

            //1.清除玩家当前武器;
            lCache.RemoveWponAtHand(lCache.GetWponByWponSoft(Combat.Enum.WponSoft.Main));

            //2.播放相应特效  以及投出武器;
            var lWponRunData = new FightRunData(lWponId);
            lCache.AddWeaponAtHandAndThrow(lWponRunData);
            lCache.ChangeHandToWeapon(lWponId);

            // The atmosphere changes only for flag 1; the global level is broadcast for both
            // directions.
            if (lUpOrDown == 1)
            {
                EventNotify.Broadcastmsg<int>((ushort)NotifyEvent.ChangeAtmosphereLevel, lLevel);
            }
        }

        private void OnLeaderGun(object[] data)
        {
            int lPreId = (int)data[0];
            int lNextId = (int)data[1];

            EventNotify.Broadcastmsg<object[]>((ushort)NotifyEvent.BroadLeaderGunPlayerName, new object[] { lPreId, lNextId });

            var lPlayerData = FightPlayerDataManager.Inst.GetPlayerByPlayerId(lNextId);

            // If the next player is unknown or on neither team, both leader fields stay unchanged.
            if (lPlayerData != null)
            {
                // The next ID is stored as the leader of its team; both IDs are forwarded
                // to the broadcast.
                if (lPlayerData.team == FightTeam.TeamA)
                {
                    CurLeaderIdTeamA = lNextId;
                }
                else if (lPlayerData.team == FightTeam.TeamB)
                {
                    CurLeaderIdTeamB = lNextId;
                }
            }
        }

        protected override List<int> GetWponPackgeByCustom()
        {
            // Always two entries, weapon then knife; either may be -1 if its enter-battle slot was
            // null.
            List<int> ids = new List<int>();
            ids.Add(this._weaponId);
            ids.Add(this._knifeId);
            return ids;
        }

        public override void Init()
        {
            base.Init();
            PhotonTool.lastRoomData.ModeType = FightModeType.Gun;
        }
    }
}
