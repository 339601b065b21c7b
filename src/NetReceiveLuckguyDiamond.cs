/*
 * Reads five ints: player ID, return code, a lucky ID, an activity ID and one more ID. Return code
 * 0 records the lucky ID under that activity as a single-time draw in luckyGuy. Codes 1 and 2 only
 * log, and other codes do nothing.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveLuckguyDiamond  {

    public NetReceiveLuckguyDiamond(NetPacket pack)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(pack);
        int vPlayerid = readBset.ReadInt();
        int vRetVal = readBset.ReadInt();
        int vLightLuckyId = readBset.ReadInt();
        int vActivityId = readBset.ReadInt();
        int vLuckGuyId = readBset.ReadInt();
        if (vRetVal == 0)
        {
            GameProData.Inst().luckyGuy.AddGetIdList(DataLuckyGuyManager.GuyType.SingleTime, vActivityId, vLightLuckyId);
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
