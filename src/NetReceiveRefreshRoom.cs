/*
 * Refills the shared room list for one page and sets isUpdateRoom, so the new rows get picked up.
 */
using UnityEngine;
using System.Collections.Generic;
using CS.Net;

/// <summary>
/// Net receive refresh room.
/// 房间接收更新协议 
/// </summary>
public class NetReceiveRefreshRoom
	{
    public NetReceiveRefreshRoom(NetPacket package)
		{
		CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
		bs.BeginRead (package);
		
		bs.ReadInt ();//backIp
		// The channel id and page index are read to advance the stream but are not stored.
		int channelId = bs.ReadInt ();
		int pageIndex = bs.ReadInt ();
		ushort roomNum = bs.ReadUShort ();
			
    	RoomData rData = null;
		List<RoomData> roomDataList = GameProData.Inst().roomDataList;
		roomDataList.Clear ();
	
		for (ushort i = 0;i < roomNum;i ++)
			{
				rData = new RoomData ();
				rData.id = bs.ReadInt ();
				rData.gameModeId = bs.ReadUShort ();
				rData.mapId = bs.ReadUShort ();
				rData.curNum = bs.ReadByte ();
				
				rData.maxNum = bs.ReadByte ();
				rData.isPassword = bs.ReadByte ();
				rData.roomState = bs.ReadByte ();
			rData.isBalance = bs.ReadByte();
            // This byte is read only when isFastJoinSetting is on, so the flag must match the
            // server's layout; otherwise every later room is read from the wrong offset.
            if(GameProData.Inst().isFastJoinSetting)
			rData.isMatching = bs.ReadByte();

   				roomDataList.Add (rData);
				
				}
		
		GameProData.Inst().isUpdateRoom = true;
	
			
		}
		
}
