/*
 * Stores the player's win, total, kill and death counts, in that wire order, after the header int.
 */
using UnityEngine;


using CS.Net;
using Broadcast;

public class NetReceiveFightCount
{
    public NetReceiveFightCount(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        inputStream.ReadInt();

        GameProData.Inst().victoryFightCount = inputStream.ReadInt();
        GameProData.Inst().allFightCount = inputStream.ReadInt();
        GameProData.Inst().killCount = inputStream.ReadInt();
        GameProData.Inst().deathCount = inputStream.ReadInt();

        // Only a total of exactly 1 broadcasts the fight-count guide message, converted to a
        // string, and sets isReceiveFightCount. A total of 0 or 2 leaves both untouched.
        if (GameProData.Inst().allFightCount == 1)
        {
            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_FIGHT_COUNT + "");
            GameProData.Inst().isReceiveFightCount = true;
		}
    }

}
