/*
 * Applies a server update of one room member's position, host flag and state to the entry with
 * that id in playerDataList.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 客户端接收房间玩家数据修改
/// </summary>
public class NetReceiveChangeUserByRoom
{
    public NetReceiveChangeUserByRoom(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        int nsPlayerId = bitStream.ReadInt();//0
        int idTemp = bitStream.ReadInt();
        byte position = bitStream.ReadByte();
        byte isHomeOwners = bitStream.ReadByte();
        byte state = bitStream.ReadByte();
        // Only the regular list is searched; an id with no match there, including one held only in
        // the judge list, changes nothing and raises no RoomDataDirty.
        foreach (PlayerData p in GameProData.Inst().playerDataList)
        {
            if (idTemp == p.id)
            {
                p.postion = position;
                p.isHomeowners = isHomeOwners;
                p.state = state;

                // The id is set before the message is queued so the listener can tell which entry
                // changed.
                GameRunningData.Instance.ChangeRoomItemId = idTemp;
                ReceiveNotify.AddMessage((int)NetTeam.EI.RoomDataDirty);
                break;
            }
        }
    } 
}
