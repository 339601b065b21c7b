/*
 * The constructor reads a user ID and a result code into locals. GetIntensifyList reads a count,
 * then exactly five item ID and amount pairs, logging each pair and collecting those with a
 * nonzero ID into a local dictionary. The int after the five pairs becomes the player's gameGold.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;
 public class NetReceiveIntensifyEquip
{

	public NetReceiveIntensifyEquip(NetPacket packet)
	{
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(packet);
        int vuserId = readBset.ReadInt();
        int failType = readBset.ReadInt();  //-1表示没有材料   0   1表示铜币不够  2表示钻石不够   3表示装备全锁定
    }

    private void GetIntensifyList(NetBitStream bs)
    {
        Dictionary<int, int> vintensifyList = new Dictionary<int, int>();
        int vCount = bs.ReadInt();//显示的次数
        int itemid = 0;
        int itemnum = 0;
        // All five slots are read even when an ID is 0, so the gold int that follows stays
        // aligned. Dictionary.Add throws if the same nonzero ID appears twice.
        for (int i = 0; i < 5; i++)
        {
            itemid = bs.ReadInt();
            itemnum = bs.ReadInt();
            UnityEngine.Debug.Log("itemId " + itemid + "   |num" + itemnum);
            if (itemid != 0)
            {
                vintensifyList.Add(itemid, itemnum);
            }
        }
        GameProData.Inst().player.me.gameGold = bs.ReadInt();
    }
}
