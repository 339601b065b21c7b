/*
 * NetReceiveGVGTeamInfo hands the stream to MsgGVGTeamInfo, which parses the team header and
 * member list. It stores itself as GameProData.mGvGTeamInfo and rewrites curSelectRoom from the
 * team's mode, map and state. It then queues itself on MsgSender and clears IsMatching when the
 * team state is 0. Next it picks GameMode and the battle weapon from the mode table, and it posts
 * the room-players notify last.
 */
using CS.Net;
using System.Collections.Generic;
using UnityEngine;

public class NetReceiveGVGTeamInfo
{
    public NetReceiveGVGTeamInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGVGTeamInfo info = new MsgGVGTeamInfo(bs, msgid);

    }
}

public class MsgGVGTeamInfo : MsgBase
{
    public int UserId;//玩家Id
    public int TeamId;//小队ID
    public int TeamState;//处于队伍状态 0:非游戏中状态 1:匹配中状态
    public ushort PlayerCount;//成员数量  
    public int Jurisdiction;//权限(0私有，1公共)  
    public int ModeId;//模式Id
    public int MapId;//地图Id 
    public int MinPerson;//模式最小人数
    public int MaxPerson;//模式最大人数
    public int InternationalState;//处于国际服匹配状态(0:否 1:是)
    public List<PlayerData> Listdata;

    public MsgGVGTeamInfo(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // On the wire, ModeId and MapId come before Jurisdiction, unlike the field declarations,
        // and the reads follow the wire.
        UserId = bs.ReadInt();
        TeamId = bs.ReadInt();
        TeamState = bs.ReadInt();
        ModeId = bs.ReadInt();
        MapId = bs.ReadInt();
        Jurisdiction = bs.ReadInt();
        MinPerson = bs.ReadInt();
        MaxPerson = bs.ReadInt();
        InternationalState = bs.ReadInt();
        PlayerCount = bs.ReadUShort();

        // With a count of 0, Listdata is not created and stays null.
        if (PlayerCount > 0)
        {
            Listdata = new List<PlayerData>();
            for (int i = 0; i < PlayerCount; i++)
            {
                PlayerData tempDada = new PlayerData();

                tempDada.id = bs.ReadInt();


                tempDada.name = bs.ReadFixLengthString(32);

                // Position comes from the loop index, so the first member gets 1, and the byte
                // sent for it is read and dropped.
                tempDada.postion = (byte)(i + 1); //类型:有效值1~4 
                bs.ReadByte();
                tempDada.icon = bs.ReadInt();
                tempDada.lv = bs.ReadByte();
                tempDada.vipLv = bs.ReadByte();
                tempDada.isHomeowners = bs.ReadByte();

                tempDada.teamId = bs.ReadInt();
                tempDada.GuildIconId = bs.ReadInt();
                // This byte is overwritten below by an int read and narrowed to a byte, and both
                // reads are needed to keep the stream aligned.
                tempDada.state = bs.ReadByte();
                tempDada.troops = bs.ReadByte();

                tempDada.CountryId = bs.ReadInt();
                tempDada.uavid = bs.ReadInt();
                tempDada.uavLv = bs.ReadInt();

                tempDada.state = (byte)bs.ReadInt();

                tempDada.skinid = bs.ReadInt();
                tempDada.IsGM = bs.ReadByte();

                Listdata.Add(tempDada);
            }
        }
        GameProData.Inst().mGvGTeamInfo = this;
        // An existing curSelectRoom is reused and its fields overwritten, and a new one is created
        // only when none exists.
        if (GameProData.Inst().curSelectRoom == null)
        {
            GameProData.Inst().curSelectRoom = new RoomData();
        }
        GameProData.Inst().curSelectRoom.channelId = 1;
        GameProData.Inst().curSelectRoom.id = TeamId;
        GameProData.Inst().curSelectRoom.gameModeId = (ushort)ModeId;
        GameProData.Inst().curSelectRoom.mapId = (ushort)MapId;
        GameProData.Inst().curSelectRoom.curNum = 1;
        GameProData.Inst().curSelectRoom.maxNum = 1;
        GameProData.Inst().curSelectRoom.isPassword = 1;
        GameProData.Inst().curSelectRoom.roomState = (byte)TeamState;

        GameProData.Inst().curSelectRoom.isMatching = 1;
        GameProData.Inst().curSelectRoom.isBalance = 1;

        MsgSender.Instance.AddMsg(this);

        // Only state 0 clears IsMatching, and a nonzero state leaves it unchanged rather than
        // setting it.
        if (TeamState == 0)
        {
            GameProData.Inst().IsMatching = false;
        }

        // The mode id is looked up as a string, e.g. ModeId 3 is found under "3". Because of the
        // ushort cast above, ids above 65535 lose their high bits first.
        Modes modeData = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
        if (modeData != null)
        {
            CreateAndFastJoinManager.GameMode = modeData.modeStr;
            int weaponId = modeData.weapons;
            GameProData.Inst().equipList.BattleSelectWeaponByMode(weaponId);
        }
        else
        {
            // When no mode row matches, GameMode falls back to "0" and the weapon selection is
            // left alone.
            CreateAndFastJoinManager.GameMode = "0";
        }

        ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_GVGROOMPLAYERS_RESP);

    }
}
