/*
 * Reads a team chat line. MsgReceiveTeamQualifyingChatTeam reads the player id, an icon, a
 * one-byte type, a user id, then a ushort length and a string of that length, and queues itself
 * with MsgSender.
 */
using CS.Net;

public class NetReceiveTeamQualifyingChatTeam 
{
    #region
    public NetReceiveTeamQualifyingChatTeam(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgReceiveTeamQualifyingChatTeam netenter = new MsgReceiveTeamQualifyingChatTeam(netStream, id);
    }

    #endregion
}

public class MsgReceiveTeamQualifyingChatTeam : MsgBase
{
    #region
    public int PlayerId;
    public int Type;
    public int UserId;
    public ushort Length;
    public string Content;
    public int icon;
    #endregion

    #region

    public MsgReceiveTeamQualifyingChatTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        icon = bs.ReadInt();
        Type = bs.ReadByte();
        UserId = bs.ReadInt();
        // The length prefix decides how much ReadFixLengthString consumes, so it has to be read
        // first.
        Length = bs.ReadUShort();
        Content = bs.ReadFixLengthString(Length);
        MsgSender.Instance.AddMsg(this);
    }

    #endregion
}
