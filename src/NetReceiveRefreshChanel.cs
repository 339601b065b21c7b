/*
 * Rebuilds the shared channel list from the packet: a ushort count, followed by five ints per
 * channel in the order assigned below.
 */
using CS.Net;
using UnityEngine;
using System.Collections.Generic;

public class NetReceiveRefreshChanel
	{
		public NetReceiveRefreshChanel (NetPacket package)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (package);
		
			bs.ReadInt (); //backIp无用
			ushort channelNum = bs.ReadUShort ();

		List<ChannelData> channelDataList = GameProData.Inst().channelListData;
		// The list is cleared in place rather than replaced, so anything holding it sees the new
		// contents.
		channelDataList.Clear ();
		int totalRoom = 0;
		
		ChannelData cData = null;
		Channel channel = null;
		for (ushort i = 0;i < channelNum;i ++)
			{
				cData = new ChannelData ();
				cData.channelId = bs.ReadInt ();
				cData.minLevel = bs.ReadInt ();
				cData.maxLevel = bs.ReadInt ();
				cData.curRoomCount = bs.ReadInt ();
				cData.roomNum = bs.ReadInt ();
			
				
				channelDataList.Add (cData);
				
				}
			
		// Notification 14 is posted only when at least one channel arrived; a count of 0 leaves
		// the list empty and sends no notice.
		if(GameProData.Inst().channelListData.Count > 0)
		{
			ReceiveNotify.AddMessage(14);
		}
			
		}
		
}
