/*
 * Parses a team PVE drop broadcast into an MsgRaidTcRadio and queues it on MsgSender. The message
 * holds the player, the level and the reward, and it passes both 32-length strings through
 * GameStaticData.GetNormalName.
 */
using CS.Net;
//PVE组队掉落MSG
public class NetReceiveRaidTcRadio
{
    public NetReceiveRaidTcRadio(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);
        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        MsgRaidTcRadio msg = new MsgRaidTcRadio(recvMsg, recvMsgId);

    }
}

public class MsgRaidTcRadio : MsgBase
{
    public int UserID;
    public string UserName;
    public int CheckId;
    public int CheckDiff;
    public string CheckName;
    public int RewardId;
    public int RewardNum;

    public MsgRaidTcRadio(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserID = bs.ReadInt();
        // The raw fixed-length name is mapped before it is stored, so UserName holds the mapped
        // form.
        UserName = GameStaticData.GetNormalName(bs.ReadFixLengthString(32));
        CheckId = bs.ReadInt();
        CheckDiff = bs.ReadInt();
        // The level name is mapped the same way, after the level id and difficulty are read.
        CheckName = GameStaticData.GetNormalName(bs.ReadFixLengthString(32));
        RewardId = bs.ReadInt();
        RewardNum = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
