/*
 * NetReceiveGVGInvite hands the stream to MsgGVGInvite. It reads the inviter id, the team id and
 * one PlayerData record, then queues itself on MsgSender. The record mixes ints, single bytes and
 * a fixed 32-char name. Unlike the room-info layout, it ends at uavLv with no skin id or GM flag,
 * so the width and order of each read must match the sender.
 */
using CS.Net;

public class NetReceiveGVGInvite
{
    public NetReceiveGVGInvite(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGVGInvite info = new MsgGVGInvite(bs, msgid);

    }
}

public class MsgGVGInvite : MsgBase
{
    public int UserId;//邀请玩家id
    public int TeamId;//小队id
    public ushort InviteCount;//被邀请人数
    public PlayerData playerData;

    public MsgGVGInvite(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        TeamId = bs.ReadInt();
        playerData = new PlayerData();
        playerData.id = bs.ReadInt();
        playerData.name = bs.ReadFixLengthString(32);
        // Position, level, VIP level, homeowner flag, state and troops are single bytes, and
        // reading any of them as an int would shift every later field.
        playerData.postion = bs.ReadByte();
        playerData.icon = bs.ReadInt();
        playerData.lv = bs.ReadByte();
        playerData.vipLv = bs.ReadByte();
        playerData.isHomeowners = bs.ReadByte();
        playerData.teamId = bs.ReadInt();
        playerData.GuildIconId = bs.ReadInt();
        playerData.state = bs.ReadByte();
        playerData.troops = bs.ReadByte();
        playerData.CountryId = bs.ReadInt();
        playerData.uavid = bs.ReadInt();
        playerData.uavLv = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
        
    }

}
