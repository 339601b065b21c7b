/*
 * Decodes the reminder asking the captain to pick members and start while a player is offline. The
 * message reads the offline user id and the team id. It then updates the weapon selection on the
 * player's equipment list and queues itself.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 排位赛队长离线提醒队长选择队员开局
/// </summary>
public class NetReceiveOfflineRemindEnterQualifyingGame
{
    public NetReceiveOfflineRemindEnterQualifyingGame(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgOfflineRemindEnterQualifyingGame tmpMsg = new MsgOfflineRemindEnterQualifyingGame(zReader, msgid);

    }
}

public class MsgOfflineRemindEnterQualifyingGame : MsgBase
{
    public int UserId; //离线玩家id
    public int QualifyingTeamId; //排位赛队伍 id
    public MsgOfflineRemindEnterQualifyingGame(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        QualifyingTeamId = bs.ReadInt();
        // This call runs during decoding, before AddMsg. Its mode argument is fixed at 0 rather
        // than taken from the packet.
        GameProData.Inst().equipList.BattleSelectWeaponByMode(0);
        MsgSender.Instance.AddMsg(this);
    }
}
