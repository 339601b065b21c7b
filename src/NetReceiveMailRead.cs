/*
 * Reads the message ID and player ID, then a result. Only a positive result is passed to
 * Mails.SetRead, and zero or negative results are ignored.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveMailRead {
    public  NetReceiveMailRead(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort MsgId = 0;
        bs.TOID(out MsgId);

        int PlayerId = bs.ReadInt();            //玩家ID
        int Result = bs.ReadInt();              //邮件顺序ID<! 大于0 EntityID, 其他出错码

        if (Result > 0 )
            GameProData.Inst().Mails.SetRead(Result);
    }

}
