/*
 * After the wrapper consumes the message id and the player id, MsgUavStrengthen reads the error id
 * and the upgraded level type, and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveUavStrengthen
{
    public NetReceiveUavStrengthen(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);

        int playerId = bs.ReadInt();

        MsgUavStrengthen msgBase = new MsgUavStrengthen(bs, msgid);

    }
}

public class MsgUavStrengthen : MsgBase
{
    /// <summary>
    /// 0成功，1无人机已达最大等级
    /// </summary>
    public int errorId;
    /// <summary>
    /// 升级消耗等级类型（atk_level、hp_level、unlock_1_level…）
    /// </summary>
    public int upLevel;

    /// <summary>
    /// Both values are plain ints, and the level type is passed on exactly as read.
    /// </summary>
    public MsgUavStrengthen(NetBitStream bs, ushort msgid) : base(msgid)
    {
        errorId = bs.ReadInt();
        upLevel = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
