/*
 * Reads a temporary VIP experience amount after the player id and passes it to
 * vipData.UpdateVipExp.
 */
using UnityEngine;
using CS.Net;

// 请求接受临时VIP获得的经验
public class NetReceiveVIPExp 
{

    public NetReceiveVIPExp(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        
        // 玩家ID
        bs.ReadInt();
        int exp = bs.ReadInt();
        GameProData.Inst().vipData.UpdateVipExp(exp);
    }
    

}
