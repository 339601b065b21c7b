/*
 * Reads a user ID, a friend ID and a 32-character name into locals. Nothing further is done with
 * them here.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveOtherAgreeAddYou  {

    public NetReceiveOtherAgreeAddYou(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int userId = readBset.ReadInt();
        int friendetaiId = readBset.ReadInt();
        string friendName = readBset.ReadFixLengthString(32);
    }
}
