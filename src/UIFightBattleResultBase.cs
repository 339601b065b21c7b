/*
 * Turns end-of-match player statistics into DataFightInfo records for the result screens. The
 * records come either from the per-player hashtables the server sends or from the local
 * FightPlayerDataManager, and this class also supplies the comparator the screens sort by. The
 * instance methods only forward to the static builders. Both builders return a new list, which is
 * empty when there is nothing to read. Each record gets a per-team Rank in input order, which the
 * result screen replaces after sorting.
 */
using CSUI.Core;
using ExitGames.Client.Photon;
using Fighting;
using System;
using System.Collections.Generic;
using UIFight.Part;
using UnityEngine;


public class UIFightBattleResultBase : VRMonoBehaviour
{
    public List<DataFightInfo> OnGameFightResultFromLoacl()
    {
        return UIFightBattleResultBase.CalculateGameFightResultFromLoacl();
    }

    public List<DataFightInfo> OnGameFightResultFromServer(object[] gameOverInfo)
    {
        return UIFightBattleResultBase.CalculateGameFightResultFromServer(gameOverInfo);
    }

    /// <summary>
    /// Each element of gameOverInfo is cast to a Photon Hashtable describing one player. Null
    /// elements are skipped. A missing key gives 0 or an empty string, and a value stored under a
    /// different boxed type than the cast makes the unboxing throw.
    /// </summary>
    public static List<DataFightInfo> CalculateGameFightResultFromServer(object[] gameOverInfo)
    {
        List<DataFightInfo> list = new List<DataFightInfo>();
        if (gameOverInfo != null && gameOverInfo.Length > 0)
        {
            Hashtable hashtable = null;
            DataFightInfo gamePlayerData = null;
            bool flag = false;
            // In Inf and Vinf modes, the weapon and infection type are taken from local player
            // data further down.
            if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
            {
                flag = true;
            }
            int num = gameOverInfo.Length;
            int num2 = 0;
            while (num2 < num)
            {
                hashtable = (Hashtable)gameOverInfo[num2];
                if (hashtable != null)
                {
                    gamePlayerData = new DataFightInfo();
                    gamePlayerData.Assists = (hashtable.ContainsKey(NormalConstCustom.Assists) ? ((int)hashtable[NormalConstCustom.Assists]) : 0);
                    gamePlayerData.DoubleKill = (hashtable.ContainsKey(NormalConstCustom.DoubleKill) ? ((int)hashtable[NormalConstCustom.DoubleKill]) : 0);
                    gamePlayerData.RBN = (hashtable.ContainsKey(NormalConstCustom.RBN) ? ((int)hashtable[NormalConstCustom.RBN]) : 0);
                    gamePlayerData.IBN = (hashtable.ContainsKey(NormalConstCustom.IBN) ? ((int)hashtable[NormalConstCustom.IBN]) : 0);
                    gamePlayerData.harm = (hashtable.ContainsKey(NormalConstCustom.harm) ? ((string)hashtable[NormalConstCustom.harm]) : string.Empty);
                    gamePlayerData.Deaths = (hashtable.ContainsKey(NormalConstCustom.Deaths) ? ((int)hashtable[NormalConstCustom.Deaths]) : 0);
                    // survive is set to the same value as Deaths.
                    gamePlayerData.survive = gamePlayerData.Deaths;
                    gamePlayerData.Kills = (hashtable.ContainsKey(NormalConstCustom.Kills) ? ((int)hashtable[NormalConstCustom.Kills]) : 0);
                    gamePlayerData.PlayerId = (hashtable.ContainsKey(NormalConstCustom.playerID) ? ((int)hashtable[NormalConstCustom.playerID]) : 0);
                    gamePlayerData.PlayerName = (hashtable.ContainsKey(NormalConstCustom.UserName) ? ((string)hashtable[NormalConstCustom.UserName]) : string.Empty);
                    gamePlayerData.RankLevel = (hashtable.ContainsKey(NormalConstCustom.rank) ? ((int)hashtable[NormalConstCustom.rank]) : 0);
                    gamePlayerData.Score = (hashtable.ContainsKey(NormalConstCustom.Score) ? ((int)hashtable[NormalConstCustom.Score]) : 0);
                    gamePlayerData.AddScore = (hashtable.ContainsKey(NormalConstCustom.AddScore) ? ((int)hashtable[NormalConstCustom.AddScore]) : 0);
                    DataFightInfo DataFightInfo = gamePlayerData;
                    FightTeam TeamName;
                    if (hashtable.ContainsKey(NormalConstCustom.TeamName))
                    {
                        // The team arrives as a byte and is cast to FightTeam. When the key is
                        // absent the player is marked TeamNone.
                        TeamName = (FightTeam)(byte)hashtable[NormalConstCustom.TeamName];
                    }
                    else
                    {
                        TeamName = FightTeam.TeamNone;
                    }
                    DataFightInfo.TeamName = TeamName;
                    gamePlayerData.wponId = (hashtable.ContainsKey(NormalConstCustom.WeaponId) ? ((int)hashtable[NormalConstCustom.WeaponId]) : 0);
                    // Overrides the weapon sent by the server with the local record for the same
                    // player id. If no local record exists, the server weapon is kept and InfType
                    // falls back to MonLv1.
                    if (flag)
                    {
                        FightPlayerData playerByPlayerId = FightPlayerDataManager.Inst.GetPlayerByPlayerId(gamePlayerData.PlayerId);
                        if (playerByPlayerId != null)
                        {
                            gamePlayerData.wponId = playerByPlayerId.wponID;
                            gamePlayerData.InfType = playerByPlayerId.InfType;
                        }
                        else
                        {
                            gamePlayerData.InfType = EInfType.MonLv1;
                        }
                    }
                    gamePlayerData.icon = (hashtable.ContainsKey(NormalConstCustom.icon) ? ((int)hashtable[NormalConstCustom.icon]) : 0);
                    gamePlayerData.headShot = (hashtable.ContainsKey(NormalConstCustom.HeadShot) ? ((int)hashtable[NormalConstCustom.HeadShot]) : 0);
                    gamePlayerData.countryFlag = (hashtable.ContainsKey(NormalConstCustom.CountryFlagId) ? ((int)hashtable[NormalConstCustom.CountryFlagId]) : 0);
                    gamePlayerData.UavId = (hashtable.ContainsKey(NormalConstCustom.UavId) ? ((int)hashtable[NormalConstCustom.UavId]) : 0);
                    // The UAV level is always 0 on this path.
                    gamePlayerData.UavLevel = 0;
                    // dmgInRaid is set only when the key is present; otherwise the value from the
                    // new DataFightInfo is kept.
                    if (hashtable.ContainsKey(NormalConstCustom.DmgInRaid))
                    {
                        gamePlayerData.dmgInRaid = (int)hashtable[NormalConstCustom.DmgInRaid];
                    }
                    list.Add(gamePlayerData);
                }
                num2++;
            }
        }
        return list;
    }

    public static List<DataFightInfo> CalculateGameFightResultFromLoacl()
    {
        List<DataFightInfo> list = new List<DataFightInfo>();
        // Reads every player known to FightPlayerDataManager. The list order and ranks follow the
        // dictionary's enumeration order, not performance.
        Dictionary<int, FightPlayerData> allPlayer = FightPlayerDataManager.Inst.AllPlayer;
        int num = 0;
        int num2 = 0;
        foreach (FightPlayerData current in allPlayer.Values)
        {
            // Only players whose judgeMode is None are included.
            if (current.judgeMode != Combat.Enum.Judge.None)
            {
                continue;
            }
            // Team A players get the A team score; every other team gets the B team score and the
            // B rank counter.
            if (current.team == FightTeam.TeamA)
            {
                current.teamScore = Combat.Game.CombatModePerTeam.mATeamScore;
            }
            else
            {
                current.teamScore = Combat.Game.CombatModePerTeam.mBTeamScore;
            }
            DataFightInfo dataFightInfo = new DataFightInfo();
            dataFightInfo.Assists = current.assists;
            dataFightInfo.DoubleKill = 0;
            dataFightInfo.Deaths = current.deaths;
            dataFightInfo.survive = current.survive;
            dataFightInfo.Kills = current.killNum;
            dataFightInfo.headShot = current.HeadShot;
            dataFightInfo.infKills = current.infKill;
            dataFightInfo.ownerID = current.ownerID;
            dataFightInfo.PlayerId = current.playerID;
            dataFightInfo.PlayerName = current.playerName;
            dataFightInfo.RankLevel = current.rank;
            dataFightInfo.Score = current.score;
            // AddScore carries the team score here, while the server path reads it from its own
            // key.
            dataFightInfo.AddScore = current.teamScore;
            dataFightInfo.TeamName = current.team;
            dataFightInfo.wponId = current.wponID;
            dataFightInfo.icon = current.icon;
            dataFightInfo.countryFlag = current.countryflag;
            dataFightInfo.UavId = current.uavId;
            dataFightInfo.UavLevel = current.uavLevel;
            dataFightInfo.IsGM = current.IsGM;
            dataFightInfo.IsBot = current.IsBot;
            dataFightInfo.IsJudge = (current.judgeMode == Combat.Enum.Judge.Judge);
            if (dataFightInfo.TeamName == FightTeam.TeamA)
            {
                num++;
                dataFightInfo.Rank = num;
                dataFightInfo.isDead = current.isDead;
                dataFightInfo.InfType = current.InfType;
            }
            else
            {
                num2++;
                dataFightInfo.Rank = num2;
                dataFightInfo.isDead = current.isDead;
                dataFightInfo.InfType = current.InfType;
            }
            list.Add(dataFightInfo);
        }
        return list;
    }

    /// <summary>
    /// Comparator for List.Sort: more kills first, then fewer deaths, then more headshots. For
    /// example, with equal kills, deaths 2 against 3 returns -1, so a comes first. Full ties return
    /// 0.
    /// </summary>
    public virtual int SortFightInfo(DataFightInfo a, DataFightInfo b)
    {
        if (a.Kills < b.Kills)
        {
            return 1;
        }
        if (a.Kills > b.Kills)
        {
            return -1;
        }
        if (a.Deaths > b.Deaths)
        {
            return 1;
        }
        if (a.Deaths < b.Deaths)
        {
            return -1;
        }
        if (a.headShot > b.headShot)
        {
            return -1;
        }
        if (a.headShot < b.headShot)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Sends the win flag to the server as custom event 110, with one boxed bool as its only
    /// argument.
    /// </summary>
    private void SendToCPlusServerGameIsWin(bool isWin)
    {
        CustomEventManager.SendToServer(110, new object[]
        {
            isWin
        });
    }
}
