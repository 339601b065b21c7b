/*
 * Reads one int from the stream, with no TOID call first, and stores it as
 * GameRunningData.Instance.RechargeTime.
 */
using CS.Net;

/// <summary> 接收[游戏创建天数和充值天数] </summary>
public class NetReceiveGameCreateDays
{
    public NetReceiveGameCreateDays(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        GameRunningData.Instance.RechargeTime = bs.ReadInt();
    }
}
