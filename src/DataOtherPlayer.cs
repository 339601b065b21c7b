/*
 * Holds another player's profile, loadout ids and two sets of fight stats, RankData and PVPData,
 * and derives an escape rate and a kill/death ratio from the PVP set only.
 */
using System;
public class DataOtherPlayer
{
    public int id;
    public int vLevel;//等级
    public int vVip;
    public int vIsOnline;
    public string vPlayerName;
    public int showleiId;
    public int shanguangdanId;
    public int yanwudanId;
    public int fanjuId;
    public int zhuwuqiId_1;
    public int fuwuqiId_1;
    public int jinzhanId_1;
    public int zhuwuqiId_2;
    public int fuwuqiId_2;
    public int jinzhanId_2;
    public int zhuwuqiId_3;
    public int fuwuqiId_3;
    public int jinzhanId_3;
    public int playerHeadId;
    public int playerCountryId;
    public int playerSkinId;
    public int toukui;
    public int sex;
    public int uavId;
    public int uavLevel;
    public int teamId;
    public int avatarId;
    public DataPtherPlayerFight RankData = new DataPtherPlayerFight();
    public DataPtherPlayerFight PVPData = new DataPtherPlayerFight();

    /// <summary>
    /// Returns escapeCount divided by maxCount, e.g. 3 escapes in 12 matches gives 0.25; with no
    /// matches it returns 0 instead of dividing by zero.
    /// </summary>
    public float GetExitRate()
    {
        float rt = 0;
        if (this.PVPData.maxCount > 0)
        {
            rt = Convert.ToSingle(this.PVPData.escapeCount) / this.PVPData.maxCount;
        }
        return rt;
    }
    /// <summary>
    /// With at least one death this is kill/death, e.g. 10 kills and 4 deaths give 2.5; with no
    /// deaths the raw kill count is returned, so 7 kills give 7.
    /// </summary>
    public float GetKD()
    {
        float rt = 0;
        if (this.PVPData.death > 0)
        {
            rt = Convert.ToSingle(this.PVPData.kill) / this.PVPData.death;
        }
        else
        {
            rt = this.PVPData.kill;
        }
        return rt;
    }

}

public class DataPtherPlayerFight
{
    public int level;
    public int rifleman;
    public int kill;
    public int death;
    public int winCount;
    public int maxCount;
    public int escapeCount;//逃跑次数
}
