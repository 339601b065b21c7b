/*
 * Reads a player ID and a return code, then ten IDs and ten activity IDs as two separate blocks.
 * Both blocks are always read, whatever the code. Only code 0 records them, pairing the i-th ID
 * with the i-th activity as ten-time draws. Codes 1 and 2 only log.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;

public class NetReceiveLuckguyTentimes  {

    public NetReceiveLuckguyTentimes(NetPacket pack)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(pack);
        int vPlayid = readBset.ReadInt();
        int vRetVal = readBset.ReadInt();

        List<int> vGetIdList = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            vGetIdList.Add(readBset.ReadInt());
        }

        List<int> vActivityIdList = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            vActivityIdList.Add(readBset.ReadInt());
        }
        if (vRetVal == 0)
        {
            // The index runs over both lists together. For example, vGetIdList[3] is recorded
            // under vActivityIdList[3].
            for (int i = 0; i < 10; i++)
            {
                GameProData.Inst().luckyGuy.AddGetIdList(DataLuckyGuyManager.GuyType.TenTime, vActivityIdList[i], vGetIdList[i]);
            }

        }
        else if (vRetVal == 1)
        {
            Debug.Log("1未知错误");
        }
        else if (vRetVal == 2)
        {
            Debug.Log("钻石不足");
        }
    }
}
