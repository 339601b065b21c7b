/*
 * Reads a player id and a state, and stores the state as the Twitch lock value.
 */
using CS.Net;

public class NetReceiveTwitch
{
    public NetReceiveTwitch(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);
        int playerId = bs.ReadInt();
        int state = bs.ReadInt();

        GameRunningData.Instance.TwitchLock = state;
    }
}
