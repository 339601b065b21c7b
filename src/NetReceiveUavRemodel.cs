/*
 * The wrapper reads the message id and the player id. MsgUavRemodel then reads the error id, the
 * drone id and a block of six attribute ints, and queues itself.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveUavRemodel
{
    public NetReceiveUavRemodel(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);

        int playerId = bs.ReadInt();

        MsgUavRemodel msgBase = new MsgUavRemodel(bs, msgid);

    }
}

public class MsgUavRemodel : MsgBase
{
    /// <summary>
    /// 改装成功，0彩虹成就未完成,99未知错误
    /// </summary>
    public int errorId;
    /// <summary>
    /// 无人机id
    /// </summary>
    public int uavId;
    public MsgUavRemodel(NetBitStream bs, ushort msgid) : base(msgid)
    {
        errorId = bs.ReadInt();
        uavId = bs.ReadInt();
        int[] _attrArr = new int[6];
        // Six reads consume the attribute block that follows the drone id.
        for (int i=0;i<_attrArr.Length;i++)
        {
            _attrArr[i] = bs.ReadInt();
        }
        MsgSender.Instance.AddMsg(this);
    }
}
