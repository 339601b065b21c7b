/*
 * Applies a room-settings change to GameProData.curSelectRoom. It reads the same header as a full
 * room query, minus the channel id and player list. It then sets the fight match mode, mode
 * strings, map id and the weapon choice for the mode, and ends with notification 9.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveRoomInfoChange
	{
	public NetReceiveRoomInfoChange (NetPacket packet)
		{
		CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
		bs.BeginRead (packet);
				
		bs.ReadInt ();//backIp无用
		int roomId = bs.ReadInt ();
       	ushort gameModeId = bs.ReadUShort ();
		ushort mapId = bs.ReadUShort ();
		byte curNum = bs.ReadByte ();
		byte maxNum = bs.ReadByte ();
   		byte pass = bs.ReadByte ();
		byte roomStatus = bs.ReadByte ();
		byte isBalance = bs.ReadByte ();
        byte isMatching = 0;
        if (GameProData.Inst().isFastJoinSetting)
        {
            isMatching = bs.ReadByte();
        }
		int isSetTeam = bs.ReadInt();
		int succedCount = bs.ReadInt();
			

		
		// A missing current room is created, but unlike the full room query, CreateRoomFlag is not
		// touched here.
		if(GameProData.Inst().curSelectRoom == null)
		GameProData.Inst().curSelectRoom = new RoomData ();

		
		GameProData.Inst().curSelectRoom.id = roomId;
		GameProData.Inst().curSelectRoom.gameModeId = gameModeId;
		Debug.Log("gameModeId=="+gameModeId);
		GameProData.Inst().curSelectRoom.mapId = mapId;
		GameProData.Inst().curSelectRoom.curNum = curNum;
		GameProData.Inst().curSelectRoom.maxNum = maxNum;
		GameProData.Inst().curSelectRoom.isPassword = pass;
		GameProData.Inst().curSelectRoom.roomState = roomStatus;
		GameProData.Inst().curSelectRoom.isBalance = isBalance;
		GameProData.Inst().curSelectRoom.isMatching = isMatching;
		GameProData.Inst().curSelectRoom.isSetTeam = isSetTeam;
		
		
		GameProData.Inst().LockSwapMatchMode =  false;
		GameProData.Inst().curSelectRoom.succedCount = succedCount;
		// Example: isMatching 1 gives GroupMode; with isFastJoinSetting off, isMatching stays 0
		// and gives BattleMode.
		if(GameProData.Inst().curSelectRoom.isMatching == 1)
			GameProData.Inst().FightMatchMode = FightMatchMode.GroupMode;
		else GameProData.Inst().FightMatchMode =  FightMatchMode.BattleMode;
		Modes modData = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
		if(null != modData)
		{
                CreateAndFastJoinManager.GameMode = modData.modeStr;
                CreateAndFastJoinManager.ModeName = modData.modeMsg;
                int weaponType = modData.weapons;
                // Only a known mode changes the equipment choice; an unknown id sets GameMode to
                // "0" and leaves weapons as they were.
                GameProData.Inst().equipList.BattleSelectWeaponByMode(weaponType);
		}
		else CreateAndFastJoinManager.GameMode = "0";
		CreateAndFastJoinManager.CurMapId = GameProData.Inst().curSelectRoom.mapId.ToString();
	
		ReceiveNotify.AddMessage(9);
			
		}
		
}
