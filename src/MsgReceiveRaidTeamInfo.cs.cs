/*
 * Parses a raid-team snapshot: five header ints, a ushort member count, then one fixed-layout
 * member record per count. Each record becomes a PlayerData, and the first one read is forced to
 * be the room owner. After parsing, it publishes the team id, chapter id and member list into
 * static window fields and GameProData, then queues the message. A count of zero leaves an empty
 * list and no owner id update.
 */
using System.Collections.Generic;

public class MsgReceiveRaidTeamInfo : MsgBase
{
    public int result;
	
	public int userId;
	public int teamId;			//队伍创建者ID
	public int teamState;		//队伍状态
	public int chapterId;		//主城ID
	public int enterState;		//进入状态
	
    public MsgReceiveRaidTeamInfo(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
    {
		userId = bs.ReadInt();
		teamId = bs.ReadInt();
		teamState = bs.ReadInt();
		chapterId = bs.ReadInt();
		enterState = bs.ReadInt();
		ushort count = bs.ReadUShort();
		
		List<PlayerData> list = new List<PlayerData>();
		for(int i = 0 ; i < count ; i++)
		{
			PlayerData data = new PlayerData();
			data.id = bs.ReadInt();
			data.name = bs.ReadFixLengthString(32);
			data.postion = bs.ReadByte();
			data.skinid = bs.ReadInt();
			data.lv = bs.ReadByte();
			data.vipLv = bs.ReadByte();
			// The byte must still be read to keep the stream aligned, even though the next lines
			// overwrite it.
			data.isHomeowners = bs.ReadByte();
			
			//测试发送房主ID
			if(i==0) 
			{
				GameProData.Inst().playerIdRaidHome = data.id;
				data.isHomeowners = 1;
			}
			else
				data.isHomeowners = 0;
			
			data.teamId = bs.ReadInt();
			data.GuildIconId = bs.ReadInt();
			data.state = bs.ReadByte();
			data.troops = bs.ReadByte();
			data.CountryId = bs.ReadInt();
			data.uavid = bs.ReadInt();
			data.uavLv = bs.ReadInt();
			data.uavfight = bs.ReadInt();
			data.islock = bs.ReadInt();
			data.ready = bs.ReadInt();
			UnityEngine.Debug.Log("MsgReceiveRaidTeamInfo >> "+data.uavid+" ; "+data.uavLv);
			
			list.Add(data);
		}

		WinCreateRoomRaid.isUseTeam = true;
		WinRaidTeam.mRaidLevelId = chapterId;
		WinRaidTeam.mRaidTeamId = teamId;
		GameProData.Inst().playerDataRaidList = list;
		MsgSender.Instance.AddMsg(this);
    }
}
