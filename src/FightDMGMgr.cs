/*
 * Tracks damage, kills and kill streaks per player, keyed by Photon owner ID, in a singleton.
 * UpdateRecord is fed each hit. Hits between teammates only broadcast a kill notice on death.
 * Otherwise the attacker's Record logs the damage through AddHurt. A non-C4 death then creates the
 * victim's Record, settles first blood, broadcasts kill, streak and UI events, ends the victim's
 * streak and, except for Drop deaths, logs the killer in the victim's Record. AddHurt can rewrite
 * the caller's deadType, which UpdateRecord reads afterwards.
 */
using System.Collections.Generic;
using Photon;
using UIFight.Part;
using UnityEngine;
using Fighting;
using Combat.Controller;
using Combat.Enum;

/// <summary>
/// Fight damage mgr.
/// </summary>
public class FightDMGMgr
{
    /// <summary>
    /// Per-player tallies: attackers holds who killed this player, hurter whom this player damaged,
    /// killList the Normal kills since this player's last death, and allKillList all Normal kills
    /// since the last Reset.
    /// </summary>
    public class Record
    {
        /// <summary>
        /// 最近杀死我的人
        /// </summary>
        private PlayerDMG recentlyKiller;

        private Dictionary<int, PlayerDMG> attackers = new Dictionary<int, PlayerDMG>();

        private Dictionary<int, PlayerDMG> hurter = new Dictionary<int, PlayerDMG>();

        private List<PlayerDMG> killList = new List<PlayerDMG>();

        private List<PlayerDMG> allKillList = new List<PlayerDMG>();
        
        public int KillNum
        {
            get
            {
                return killList.Count;
            }
        }

        public int AllKillNum
        {
            get
            {
                return allKillList.Count;
            }
        }

        public PlayerDMG RecentlyKiller
        {
            get { return recentlyKiller; }
            set { recentlyKiller = value; }
        }

        /// <summary>
        /// True once ownerID has killed this player, until CheckRevenge removes the entry or Clear
        /// runs; Reset zeroes entries but keeps the key.
        /// </summary>
        public bool ContanierKiller(int ownerID)
        { 
            return attackers.ContainsKey(ownerID);
        }

        /// <summary>
        /// Called on the killer's record with the victim: if the victim had killed the killer, the
        /// passed object is flagged and the entry dropped, so one death is avenged once.
        /// </summary>
        public void CheckRevenge(PlayerDMG hurter)
        {
            if (attackers.ContainsKey(hurter.ownerID))
            {
                hurter.revenge = true;
                attackers.Remove(hurter.ownerID);
            }
        }
        /// <summary>
        /// Adds the attacker.
        /// </summary>
        /// <param name="dmg">Dmg.</param>
        /// <param name="isDead">If set to <c>true</c> is dead.</param>
        public void AddAttacker(PlayerDMG dmg, bool isDead)
        {
            // A new entry takes dmg's identity fields with dmg at 0, then += adds dmg.dmg to dmg
            // and totalDmg; two kills of 100 each leave dmg at 200.
            if (!attackers.ContainsKey(dmg.ownerID))
            {
                attackers.Add(dmg.ownerID, new PlayerDMG(dmg));
                attackers[dmg.ownerID].CopyFrom(dmg);
            }
            attackers[dmg.ownerID] += dmg;

            if (dmg.ownerID == PhotonNetwork.player.ID)
            {
                CSDebug.Log("Self Dead for killer Name:" + dmg.name);
            }
        }
        
        /// <summary>
        /// Adds the hurt.
        /// </summary>
        /// <param name="dmg">Dmg.</param>
        /// <param name="isDead">If set to <c>true</c> is dead.</param>
        public void AddHurt(PlayerDMG dmg, bool isDead)
        {
            // C4 kills leave no damage trace here, and UpdateRecord returns before touching the
            // victim's record for them.
            if (dmg.deadType == DeadType.C4Kill)
                return;

            if (hurter.ContainsKey(dmg.ownerID) )
            {
                if (hurter[dmg.ownerID].isdead)
                    return;
            } else
            {
                hurter.Add(dmg.ownerID, new PlayerDMG());
                hurter[dmg.ownerID].CopyFrom(dmg);
            }
            hurter[dmg.ownerID] += dmg;
            hurter[dmg.ownerID].isdead = isDead;
            if (isDead)
            {
                // This writes the caller's object, so UpdateRecord's later checks see Normal
                // instead of None.
                if( dmg.deadType == DeadType.None )
                    dmg.deadType = DeadType.Normal;
                // The incremented count stays on the object placed in the kill lists; the
                // replacement below copies dmg's own deadNum.
                hurter[dmg.ownerID].deadNum++;
                if (dmg.deadType == DeadType.Normal)
                {
                    killList.Add(hurter[dmg.ownerID]);
                    allKillList.Add(hurter[dmg.ownerID]);
                }

                // The victim's entry restarts from a copy of dmg whose dmg is 0 and isdead false,
                // so GetMineHurter skips it until the victim is hit again.
                hurter[dmg.ownerID] = new PlayerDMG(dmg);
            }
        }
        /// <summary>
        /// Gets the mine hurter list.
        /// </summary>
        /// <returns>The mine hurter list.</returns>
        public List<PlayerDMG> GetMineHurter()
        {
            // A list of its own: the streak's kills, then those hurt and not killed; killList keeps
            // the kills alone.
            List<PlayerDMG> list = new List<PlayerDMG>(killList);
            // Entries with dmg 0, such as a victim just killed or one zeroed by Reset, are left
            // out.
            foreach (KeyValuePair<int, PlayerDMG> kv in hurter)
            {
                if (kv.Value.dmg > 0)
                    list.Add(kv.Value);
            }
            return list;
        }

        public void Reset()
        {
            // In Judge mode records stay intact; otherwise entries keep their keys and are zeroed
            // in place, and both kill lists are emptied.
            if (Combat.Data.JudgePlayer.Inst.mode == Judge.Judge)
                return;
            foreach (KeyValuePair<int, PlayerDMG> kv in hurter)
            {
                kv.Value.Clear();
            }
            foreach (KeyValuePair<int, PlayerDMG> kv in attackers)
            {
                kv.Value.Clear();
            }
            killList.Clear();
            allKillList.Clear();
        }

        public void Clear()
        {
            if (Combat.Data.JudgePlayer.Inst.mode == Judge.Judge)
                return;
            // Unlike Reset, this drops the keys but leaves allKillList, so AllKillNum survives a
            // Clear.
            attackers.Clear();
            hurter.Clear();
            killList.Clear();
        }

        public void ClearKillList()
        {
            killList.Clear();
        }
    }

    private static FightDMGMgr mInst;
    public static FightDMGMgr Inst
    {
        get
        {
            if (mInst == null)
                mInst = new FightDMGMgr();
            return mInst;
        }
    }
    
    /// <summary>
    /// Created on first use of an owner ID as attacker or victim.
    /// </summary>
    private Dictionary<int, Record> dic = new Dictionary<int, Record>();


    /// <summary>
    /// Updates the record.
    /// </summary>
    /// <param name="attacker">Attacker.</param>
    /// <param name="hurter">Hurter.</param>
    /// <param name="hurterDead">If set to <c>true</c> killed.</param>
    public void UpdateRecord(PlayerDMG attacker, PlayerDMG hurter, bool hurterDead)
    {
        // Teammate hits (with a real team) record nothing; a teammate kill still sends kill notice
        // 60.
        if (hurter.team != FightTeam.None && hurter.team == attacker.team)
        {
            if (hurterDead)
            {
                KillInfo ki = KillInfo.ToKill(attacker, hurter);
                EventNotify.Broadcastmsg<KillInfo>((ushort)60, ki);
            }
            return;
        }
        if (!dic.ContainsKey(attacker.ownerID))
            dic.Add(attacker.ownerID, new Record());
        dic[attacker.ownerID].AddHurt(hurter, hurterDead);
		// Counted on every head hit, fatal or not, including C4 kills, which return below.
		if( hurter.ishead)
		{
		    FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(attacker.ownerID);
            player.HeadShot++;
			if( attacker.ownerID == PhotonNetwork.player.ID)
			{
				Combat.CombatAddition.AdditionEquipattribute (attacker.wponID);
			}
		}

        if (hurterDead)
        {
            if(  hurter.deadType == DeadType.C4Kill)
                return;

            /// Fill records for <hurter>
            if (!dic.ContainsKey(hurter.ownerID))
                dic.Add(hurter.ownerID, new Record());

            // Drop deaths neither take nor consume first blood; the first other death while
            // FirstKill is true takes it and clears the flag.
            if( hurter.deadType != DeadType.Drop )
            {
                hurter.firstblood = PhotonTool.round.FirstKill;
                PhotonTool.round.FirstKill = false;
            }

            // Sent for every death except C4, Drop included.
            KillInfo ki = KillInfo.ToKill(attacker, hurter);
            EventNotify.Broadcastmsg<KillInfo>((ushort)60, ki);
            /// 玩家死亡信息记录
            if (hurter.deadType != DeadType.Drop)
            {
                if (hurter.firstblood && PhotonTool.lastRoomData.IsEnableKillAchieve())
                {
                    EventNotify.Broadcastmsg<PlayerDMG>((ushort)65, new PlayerDMG(attacker));
                }
                // KillNum already includes this kill if AddHurt appended it, so event 66 fires
                // from the sixth straight kill onward.
                if (dic[attacker.ownerID].KillNum >= 6 && PhotonTool.lastRoomData.IsEnableKillAchieve())
                {

                    EventNotify.Broadcastmsg<PlayerDMG, PlayerDMG>((ushort)66, new PlayerDMG(attacker), new PlayerDMG(hurter));
                }
                // Read before ClearKillList below, so this is the victim's streak being ended.
                if (dic[hurter.ownerID].KillNum >= 6 && PhotonTool.lastRoomData.IsEnableKillAchieve())
                {
                    EventNotify.Broadcastmsg<PlayerDMG, PlayerDMG>((ushort)67, new PlayerDMG(attacker), new PlayerDMG(hurter));
                }

                if ((attacker.ownerID == PhotonNetwork.player.ID) ||
                    (CombatViewerManager.Instance.ViewType == ViewerType.First &&
                     CombatViewerManager.Instance.targert != null &&
                     attacker.ownerID == CombatViewerManager.Instance.targert.ID))
                {
                    //显示击杀的玩家
                    bool showUI = false;
                    if (PhotonTool.lastRoomData.ModeType == FightModeType.Ath)
                    {
                        // A succeedCount of 0 falls back to the round's WinKillNum.
                        int killNum = PhotonTool.lastRoomData.succeedCount == 0
                                          ? PhotonTool.round.WinKillNum
                                          : PhotonTool.lastRoomData.succeedCount;
                        if (attacker.team == FightTeam.TeamA)
                        {
                            // This kill counts as the +1: with a target of 30 and aTeamNum 29,
                            // 29+1 >= 30 shows the UI.
                            if (PhotonTool.round.aTeamNum + 1 >= killNum)
                                showUI = true;
                        }
                        else if (attacker.team == FightTeam.TeamB)
                        {
                            if (PhotonTool.round.bTeamNum + 1 >= killNum)
                                showUI = true;
                        }
                    }
                    if (PhotonTool.lastRoomData.ModeType == FightModeType.Prs)
                        showUI = true;

                    // Checked last, so these mode strings override the Ath and Prs results.
                    if (PhotonTool.lastRoomData.gameMode == "Occ"
                        || PhotonTool.lastRoomData.gameMode == "Socc"
                        || PhotonTool.lastRoomData.gameMode == "That"
                        || PhotonTool.lastRoomData.gameMode == "Thuav")
                        showUI = false;

                    // Runs before the broadcast so the revenge flag it sets on hurter goes out
                    // with event 61.
                    dic[attacker.ownerID].CheckRevenge(hurter);
                    EventNotify.Broadcastmsg<int, PlayerDMG, bool>((ushort) 61, dic[attacker.ownerID].KillNum, hurter,
                        showUI);

                    if (PhotonTool.lastRoomData.gameMode != "Inf" &&
                        PhotonTool.lastRoomData.gameMode != "Vinf" &&
                        PhotonTool.lastRoomData.gameMode != "Pve" &&
                        PhotonTool.lastRoomData.IsEnableKillAchieve())
                    {
                        EventNotify.Broadcastmsg<bool, int>((ushort) 70, hurter.ishead, dic[attacker.ownerID].AllKillNum);
                    }
                } else if (hurter.ownerID == PhotonNetwork.player.ID && PhotonTool.lastRoomData.IsEnableKillAchieve())
                {
                    // Reached when the local player is the victim and the killer is neither the
                    // local player nor the spectated target.
                    EventNotify.Broadcastmsg<bool, PlayerDMG, PlayerDMG>((ushort)34, true,
                        attacker, hurter);
                }
            }

            // Every non-C4 death ends the victim's streak, Drop included.
            dic[hurter.ownerID].ClearKillList();

            if (hurter.deadType != DeadType.Drop)
            {
                dic[hurter.ownerID].AddAttacker(attacker, false);
                // Copy builds a separate instance, so later changes to attacker do not reach
                // RecentlyKiller.
                dic[hurter.ownerID].RecentlyKiller = attacker.Copy() as PlayerDMG;
            }
        }
    }

    public void OnPlayerDie(PlayerDMG killer, PlayerDMG hurter)
    {
        if (hurter.ownerID == PhotonNetwork.player.ID)
        {

        }
    }
    /// <summary>
    /// Gets the player record.
    /// </summary>
    /// <returns>The player record.</returns>
    /// <param name="ownerid">Ownerid.</param>
    public Record GetPlayerRecord(int ownerid)
    {
        if (dic.ContainsKey(ownerid))
            return dic[ownerid];
        // Callers get null for an owner never recorded.
        return null; 
    }
    /// <summary>
    /// Reset this all. For new Frame.
    /// </summary>
    public void Reset()
    {
        // Each Record's own Reset rules apply, so Judge mode leaves every record untouched.
        foreach (KeyValuePair<int, Record> kv in dic)
        {
            kv.Value.Reset();
        }
    }
    /// <summary>
    /// Resets the player.
    /// </summary>
    /// <param name="ownerid">Ownerid.</param>
    public void ResetByID(int ownerid)
    {
        if (dic.ContainsKey(ownerid))
        {
            dic[ownerid].Reset();
        }
    }
    /// <summary>
    /// Clears the player.
    /// </summary>
    /// <param name="ownerid">Ownerid.</param>
    public void ClearByID(int ownerid)
    {
        if (dic.ContainsKey(ownerid))
        {
            dic[ownerid].Clear();
        }
    }
    /// <summary>
    /// Clear this all.
    /// </summary>
    public void Clear()
    {
        // Drops every record and empties PlayerDMG's instance pool.
        dic.Clear();
        PlayerDMG.Release();
    }
}
