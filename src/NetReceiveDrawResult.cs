/*
 * The constructor takes a packet and does nothing with it.
 */
using CS.Net;


public class NetReceiveDrawResult
{
    public NetReceiveDrawResult(NetPacket packet)
    {
      
    }
}
