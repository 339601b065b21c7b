/*
 * Reads PVE totals: user id, head shots, kills, deaths, wins and total time. It stores them as a
 * new PlayerGameInfo in slot 2 of MyGameInfo, replacing any earlier entry there, and broadcasts
 * UPDATE_GOOGLE_RANK.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerPVEData : MonoBehaviour {

    public NetReceivePlayerPVEData (NetPacket pack)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        // UserId is read only to advance past it; it is not stored.
        int UserId = bs.ReadInt();
        int HeadShotTimes = bs.ReadInt();
        int KillTimes = bs.ReadInt();
        int DieTimes = bs.ReadInt();
        int WinTimes = bs.ReadInt();
        int TotalTime = bs.ReadInt();
        PlayerGameInfo m_playergameinfo = new PlayerGameInfo();
        m_playergameinfo.HeadShotTimes = HeadShotTimes;
        m_playergameinfo.KillTimes = KillTimes;
        m_playergameinfo.DieTimes = DieTimes;
        m_playergameinfo.WinTimes = WinTimes;
        m_playergameinfo.TotalTimes = TotalTime;
        GameProData.Inst().player.me.MyGameInfo[2] = m_playergameinfo;
        Broadcast.BroadcastMsg.Instance.Broadcast(HotEnum.UPDATE_GOOGLE_RANK.ToString());
    }
}
