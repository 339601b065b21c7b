/*
 * Builds a RoomData from an incoming team invite and adds it to inviteDataList unless an invite
 * from the same inviter is already listed. A repeat invite only refreshes the stored entry's
 * timestamp and raises no notification. A new invite is appended and InviteList is raised.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 接收其它玩家发来的组队邀请(作为被邀请者)
/// </summary>
public class NetReceiveInviteFriend
{
    public NetReceiveInviteFriend(NetPacket package)
    {
        UnityEngine.Debug.Log("NetReceiveInviteFriend....");
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);

        int nsPlayerId = bitStream.ReadInt();//保留对象
        int id = bitStream.ReadInt();
        ushort modeId = bitStream.ReadUShort();
        ushort mapId = bitStream.ReadUShort();
        int inviteId = bitStream.ReadInt();
        string inviteName = bitStream.ReadFixLengthString(32);
        int icon = bitStream.ReadInt();
        byte lv = bitStream.ReadByte();
        byte vipLv = bitStream.ReadByte();
        // guildLv is read to keep the stream aligned but is not stored in the RoomData.
        byte guildLv = bitStream.ReadByte();
        int teamId = bitStream.ReadInt();
        int channelId = bitStream.ReadInt();
        // The password field has a fixed width of 9, unlike the 32-wide name before it.
        string psw = bitStream.ReadFixLengthString(9);
        RoomData rData = new RoomData();
        rData.id = id;
        rData.gameModeId = modeId;
        rData.mapId = mapId;
        rData.channelId = channelId;
        rData.inviteId = inviteId;
        rData.invitePlayerName = inviteName;
        rData.icon = icon;
        rData.lv = lv;
        rData.vipLv = vipLv;
        rData.teamId = teamId;
        // The invite time is the local clock at receipt, not a value sent by the server.
        rData.inviteTime = GTool.GetCurTimeStamp();
        rData.password = psw;
        System.Collections.Generic.List<RoomData> listdata = GameProData.Inst().inviteDataList;
        // Despite its name, this flag means the invite should be added: it starts true and is
        // cleared when a matching entry is found.
        bool isHave = true;
        for (int i = 0; i < listdata.Count; i++)
        {
            // Entries match by inviter id, not room id, so a second invite from the same player
            // for another room only refreshes the old entry's time.
            if (listdata[i].inviteId == rData.inviteId)
            {
                listdata[i].inviteTime = rData.inviteTime;//伪刷新。。。不添加
                isHave = false;
                break;
            }
        }
        if (isHave)
        {
            listdata.Add(rData);
            ReceiveNotify.AddMessage((int)NetTeam.EI.InviteList);
        }
    }
}
