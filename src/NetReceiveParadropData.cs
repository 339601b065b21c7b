/*
 * Reads past the user ID, then reads an ad ID and three ints. The three ints go as an array to
 * GameStaticData.setAdverstiseData under that ad ID.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveParadropData  {

    public NetReceiveParadropData(NetPacket packet)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(packet);
        int vuserId = readBset.ReadInt();
        int adId = readBset.ReadInt();
        int num1 = readBset.ReadInt();
        int num2 = readBset.ReadInt();
        int num3 = readBset.ReadInt();
        int[] nums = { num1, num2, num3 };
        GameStaticData.setAdverstiseData(adId,nums);

    }

}
