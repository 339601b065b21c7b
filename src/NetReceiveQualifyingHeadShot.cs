/*
 * Handles the qualifying headshot notice. After the message id, the wrapper reads two bytes,
 * stores the first in the static num, and posts NOTIFY.Qualifying_HeadShot through ReceiveNotify.
 * MsgQualifyingHeadShot reads one byte and queues itself.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接受排位赛爆头提示
/// </summary>
public class NetReceiveQualifyingHeadShot
{

   /// <summary>
   /// Being static, this holds only the value from the latest packet.
   /// </summary>
   public static byte num = 0; 

    public NetReceiveQualifyingHeadShot(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        num = zReader.ReadByte();
        byte j = zReader.ReadByte();
        ReceiveNotify.AddMessage(NOTIFY.Qualifying_HeadShot);
    }
}

public class MsgQualifyingHeadShot : MsgBase{
    public byte num;
    public MsgQualifyingHeadShot(NetBitStream bs, ushort msgid) : base(msgid)
    {
    
        num = bs.ReadByte();
        MsgSender.Instance.AddMsg(this);
    }
}
