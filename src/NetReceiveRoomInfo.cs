/*
 * Applies a queried room's full state. The room header is written into GameProData.curSelectRoom,
 * which is created if absent, and the player records are split into ordinary players and judges.
 * The code then derives the fight match mode from isMatching and looks up the game mode by id.
 * From that it sets the mode name, mode string and map id on CreateAndFastJoinManager, and it
 * posts notification 9 only after everything is stored.
 */
using CS.Net;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Net receive room info. 房间信息接收 主动查询返回房间信息
/// </summary>
public class NetReceiveRoomInfo
	{
		public NetReceiveRoomInfo (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);
			bs.ReadInt ();//backIp
			int channelId = bs.ReadInt ();
			int roomId = bs.ReadInt ();
			ushort gameModeId = bs.ReadUShort ();
			ushort mapId = bs.ReadUShort ();
			byte curNum = bs.ReadByte ();
			byte maxNum = bs.ReadByte ();
			byte pass = bs.ReadByte ();
			byte roomStatus = bs.ReadByte ();
			byte isBalance = bs.ReadByte ();

            GameProData.Inst().roomType = ERoomType.Normal; //普通MOB房间
            byte isMatching = 0;
            // With isFastJoinSetting off, this byte is absent and isMatching stays 0, which later
            // selects BattleMode.
            if (GameProData.Inst().isFastJoinSetting)
            {
                isMatching = bs.ReadByte();
            }
			// CreateRoomFlag ends up true only when curSelectRoom had to be created here.
			bool isCreateFlag = false;
			if(null == GameProData.Inst().curSelectRoom)
					{
						GameProData.Inst().curSelectRoom = new RoomData();
						isCreateFlag = true;
					}
					
			GameProData.Inst().curSelectRoom.channelId = channelId;
			GameProData.Inst().curSelectRoom.id = roomId;
			GameProData.Inst().curSelectRoom.gameModeId = gameModeId;
			GameProData.Inst().curSelectRoom.mapId = mapId;
			GameProData.Inst().curSelectRoom.curNum = curNum;
			GameProData.Inst().curSelectRoom.maxNum = maxNum;
			GameProData.Inst().curSelectRoom.isPassword = pass;
			GameProData.Inst().curSelectRoom.roomState = roomStatus;
            GameProData.Inst().curSelectRoom.isMatching = isMatching;
			GameProData.Inst().curSelectRoom.isBalance = isBalance;
			int isSetTeam = bs.ReadInt();
			
			GameProData.Inst().curSelectRoom.isSetTeam = isSetTeam;
			//胜利次数
			GameProData.Inst().curSelectRoom.succedCount = bs.ReadInt();
			ushort playerNum = bs.ReadUShort ();
			List<PlayerData> dataList = new List<PlayerData> ();
			List<PlayerData> dataListByJudge = new List<PlayerData> ();
			
			dataList.Clear ();
			PlayerData pData = null;
			// Each record is a fixed sequence: an int id, a fixed-length name of 32, then bytes
			// and ints in the order below. Every field must be read, even if unused, so the next
			// record starts at the right place.
			for (ushort i = 0;i < playerNum;i ++) {
				pData = new PlayerData ();
				pData.id = bs.ReadInt ();
				pData.name = bs.ReadFixLengthString (32);
				pData.postion = bs.ReadByte ();
				pData.icon = bs.ReadInt ();
				pData.lv = bs.ReadByte ();
				pData.vipLv = bs.ReadByte ();
				pData.isHomeowners = bs.ReadByte ();
				pData.teamId = bs.ReadInt ();
				pData.GuildIconId = bs.ReadInt();
				pData.state = bs.ReadByte ();
				pData.troops = bs.ReadByte ();
				
				pData.CountryId = bs.ReadInt();
                pData.uavid = bs.ReadInt();
				pData.uavLv = bs.ReadInt();
				pData.skinid = bs.ReadInt();
                pData.IsGM = bs.ReadByte();
                pData.IsJudge = bs.ReadByte();
				// IsJudge 0 puts the player in the ordinary list; any other value puts them in the
				// judge list.
				if( pData.IsJudge == 0)
					dataList.Add (pData);
				else
					dataListByJudge.Add( pData);
				
			}
			// Both lists are replaced with new objects rather than cleared in place.
			GameProData.Inst().playerDataList = dataList;
			GameProData.Inst().playerDataListByJudge = dataListByJudge;
			
		
			GameProData.Inst().isUpdataRoomInfo = true;
			
			GameProData.Inst().CreateRoomFlag = isCreateFlag;
			GameProData.Inst().LockSwapMatchMode = false;
			// Example: isMatching 1 gives GroupMode; 0 or any other value gives BattleMode.
			if(GameProData.Inst().curSelectRoom.isMatching == 1)
				GameProData.Inst().FightMatchMode = FightMatchMode.GroupMode;
			else GameProData.Inst().FightMatchMode =  FightMatchMode.BattleMode;
			Modes modData = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
			if(null != modData)
			{
				CreateAndFastJoinManager.ModeName = modData.modeMsg;
                CreateAndFastJoinManager.GameMode = modData.modeStr;
			}
			else CreateAndFastJoinManager.GameMode = "0";
			CreateAndFastJoinManager.CurMapId = GameProData.Inst().curSelectRoom.mapId.ToString();
			ReceiveNotify.AddMessage(9);
			
		}
	}
