/*
 * Reads the header int, a result code and the three friend setting values in that order; none of
 * them is stored or checked.
 */
using UnityEngine;

using CS.Net;
public class NetReceiveFriendSettingReturn
{
    public NetReceiveFriendSettingReturn(NetPacket package)
    {
        CS.Net.NetBitStream inputStream = new CS.Net.NetBitStream();
        inputStream.BeginRead(package);
        int msdConnID = inputStream.ReadInt();

        int result = inputStream.ReadInt();
        int addfriend =inputStream.ReadInt();
        int receiveMessage = inputStream.ReadInt();
        int receiveInvite = inputStream.ReadInt();
    }
}
