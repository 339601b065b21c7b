/*
 * Decodes a robot roster. The wrapper reads the message id, then the message reads a player id, a
 * count and that many robot records. The new list then replaces the robot list in GameProData.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;

public class NetReceiveRobotList {
	public NetReceiveRobotList (NetPacket package)
	{
		NetBitStream bs = new NetBitStream ();
		bs.BeginRead (package);
		ushort msgid = 0;
		bs.TOID (out msgid);
		MsgReceiveRobotList msgBase = new MsgReceiveRobotList (bs, msgid);
		
	}
}

public class MsgReceiveRobotList : MsgBase
{
    //用户ID
    public int playerId;
    //机器人数量
    public ushort robotnum;
    //玩家的护照ID
	public int CountryFlagId;

    public MsgReceiveRobotList(NetBitStream bs, ushort msgid) : base(msgid)
    {
        playerId = bs.ReadInt();
        robotnum = bs.ReadUShort();
        List<PlayerData> mrobotData = new List<PlayerData>();
        mrobotData.Clear();

		GameProData.Inst().robotDataList.Clear();
        PlayerData mdata = null;
        // A count of 0 produces an empty list, which still replaces the old one.
        for (int i = 0; i < robotnum; i++)
        {
            mdata = new PlayerData();
            // The level arrives as an int but is cut to a byte, so for example 300 becomes 44.
            mdata.lv = (byte)bs.ReadInt();
            mdata.icon = bs.ReadInt();
            mdata.name = bs.ReadFixLengthString(32);
            mdata.CountryId = bs.ReadInt();

            mrobotData.Add(mdata);
        }
        GameProData.Inst().robotDataList = mrobotData;
    }
}
