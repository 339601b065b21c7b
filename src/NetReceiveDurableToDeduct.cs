/*
 * Reads a durability deduction reply: after the header int come a result code and two item ids, in
 * that order. The switch over codes 0 to 3 takes no action in any case.
 */
using CS.Net;


public class NetReceiveDurableToDeduct
{
    public NetReceiveDurableToDeduct(NetPacket packet)
    {

        NetBitStream inputstream = new NetBitStream();
        inputstream.BeginRead(packet);

        //读协议号
        inputstream.ReadInt();

        int result = inputstream.ReadInt();
        int itemid = inputstream.ReadInt();
        int itemid2 = inputstream.ReadInt();
        switch (result)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
        }

    }
}
