/*
 * Plain record behind one row of the reward player list; RewardPlayerItem displays it.
 */
using UnityEngine;

public class RewardPlayerData
{
    public string ranking;
    public int rank;
    public int score;
    public int kills;
    public string teamName;
    public int playerId;
    public string userTitle;
    public int deaths;
    public int totalKills;
    public int hightKills;
    public string playerName;
    public string fightTeamName;
}
