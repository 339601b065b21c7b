/*
 * Reads a room-join status for a troop change; on one of the three listed failure codes it stores
 * a short code string in startGameError and raises ChangeArmyError, while success or an unknown
 * status does nothing.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 客户端接收队伍变化消息
/// 退出房间消息
/// 踢人消息
/// 解散房间消息
/// 玩家下线消息
/// </summary>
public class NetReceiveChangeTroops
{
    public NetReceiveChangeTroops(NetPacket packet)
    {
        NetBitStream bitStream=new NetBitStream();
        bitStream.BeginRead(packet);

        int nsPlayerId=bitStream.ReadInt();
        int nsResult=bitStream.ReadInt();
        string tip=string.Empty;
        switch(nsResult)
        {
            case (int)RoomJoinStatus.RJSUCCESS:
                
                break;
            case (int)RoomJoinStatus.RJSERVERERROR:
			{
				// These tips are bare code strings rather than localized text, so code reading
				// startGameError after ChangeArmyError receives them as they are.
				tip = "4";
			}
                break;
            case (int)RoomJoinStatus.RJMAXNUMERROR:
            {
				tip = "5";
            }
                break;
            case (int)RoomJoinStatus.RJOTHERTEAMERROR:
            {
				tip = "6";
            }
			break;
        }

        if(tip!=string.Empty)
        {
            GameProData.Inst().startGameError = tip;
			ReceiveNotify.AddMessage((int)NetTeam.EI.ChangeArmyError);
        }
    }
}
