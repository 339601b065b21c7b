/*
 * Reads PVP totals, which add an escape count after total time, into a fresh PlayerGameInfo with
 * Gold set to 0. It stores the result in slot 1 of MyGameInfo and broadcasts UPDATE_GOOGLE_RANK,
 * mirroring the PVE receiver that uses slot 2.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerPVPData : MonoBehaviour {

    	public NetReceivePlayerPVPData (NetPacket pack)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        int UserId = bs.ReadInt();
        int HeadShotTimes = bs.ReadInt();
        int KillTimes = bs.ReadInt();
        int DieTimes = bs.ReadInt();
        int WinTimes = bs.ReadInt();
        int TotalTime = bs.ReadInt();
        // EscapeTimes follows TotalTime on the wire, so it must be the last read.
        int EscapeTimes = bs.ReadInt();
        PlayerGameInfo m_playergameinfo = new PlayerGameInfo();
        m_playergameinfo.Gold = 0;
        m_playergameinfo.HeadShotTimes = HeadShotTimes;
        m_playergameinfo.KillTimes = KillTimes;
        m_playergameinfo.DieTimes = DieTimes;
        m_playergameinfo.WinTimes = WinTimes;
        m_playergameinfo.TotalTimes = TotalTime;
        m_playergameinfo.EscapeTimes = EscapeTimes;
        GameProData.Inst().player.me.MyGameInfo[1] = m_playergameinfo;
        Broadcast.BroadcastMsg.Instance.Broadcast(HotEnum.UPDATE_GOOGLE_RANK.ToString());
    }
}
