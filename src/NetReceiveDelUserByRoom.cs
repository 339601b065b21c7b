/*
 * Removes a player whom the server reports as leaving the room. Under a lock on GameProData, the
 * id is searched in the regular list and then the judge list, and each matching entry is removed
 * and kept in delPlayerData. If the id is the local player's and no entry with it remains, the
 * client drops its selected room, clears the player list and raises DelTeam. DelPlayerSucees is
 * raised in every case, with the id stored in ChangeRoomItemId.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;
/// <summary>
/// 客户端接收房间删除玩家信息
/// </summary>
public class NetReceiveDelUserByRoom
{
    public NetReceiveDelUserByRoom(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        int idTemp = 0;

        // The shared GameProData instance is the lock object, as in the add handler, so adding and
        // removing players are serialized.
        lock (GameProData.Inst())
        {
            // Unlike the other room handlers, no player id comes before the target id; the first
            // int is the player being removed.
            idTemp = bitStream.ReadInt();
            List<PlayerData> listData = GameProData.Inst().playerDataList;
            PlayerData pData = null;
            for (int i = 0; i < listData.Count; i++)
            {
                pData = listData[i];
                if (idTemp == pData.id)
                {
                    // The entry is recorded before it is removed, so it stays reachable through
                    // delPlayerData after it leaves the list.
                    GameProData.Inst().delPlayerData = pData;
                    if (listData.Remove(listData[i]))
                        for (int j = 0; j < GameProData.Inst().playerDataList.Count; j++)
                        {
                            if (GameProData.Inst().playerDataList[j].id == idTemp)
                            {
                                GameProData.Inst().playerDataList.RemoveAt(j);
                                break;
                            }
                        }
                    break;
                }
            }

            // The judge list is searched even after a match in the regular list, so an id present
            // in both loses both entries and delPlayerData ends up holding the judge entry.
            List<PlayerData> listData_Judge = GameProData.Inst().playerDataListByJudge;
            for (int i = 0; i < listData_Judge.Count; i++)
            {
                pData = listData_Judge[i];
                if (idTemp == pData.id)
                {
                    GameProData.Inst().delPlayerData = pData;
                    if (listData_Judge.Remove(listData_Judge[i]))
                        for (int j = 0; j < GameProData.Inst().playerDataListByJudge.Count; j++)
                        {
                            if (GameProData.Inst().playerDataListByJudge[j].id == idTemp)
                            {
                                GameProData.Inst().playerDataListByJudge.RemoveAt(j);
                                break;
                            }
                        }
                    break;
                }
            }
        }

        // For the local player the regular list is checked again, and room state is reset only
        // when no entry with their id is left.
        if (idTemp == GameProData.Inst().player.me.playerID)
        {
            bool isStillInRoom = false;
            foreach (PlayerData p in GameProData.Inst().playerDataList)
            {
                if (p.id == GameProData.Inst().player.me.playerID)
                {
                    isStillInRoom = true;
                    break;
                }
            }
            if (!isStillInRoom)
            {
                GameProData.Inst().curSelectRoom = null;
                GameProData.Inst().playerDataList.Clear();
                ReceiveNotify.AddMessage((int)NetTeam.EI.DelTeam);
            }
        }

        // Set and raised whether or not any entry matched, so listeners are notified for unknown
        // ids too.
        GameRunningData.Instance.ChangeRoomItemId = idTemp;
        ReceiveNotify.AddMessage((int)NetTeam.EI.DelPlayerSucees);
    }
}
