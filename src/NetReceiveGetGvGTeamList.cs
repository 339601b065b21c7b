/*
 * MsgGetGvGTeamList reads a player id and a ushort count, then that many MsgGetGvGTeamInfoData
 * entries, and queues itself on MsgSender. Unlike the other list messages here, ListData is
 * created before the count check, so a count of 0 gives an empty list, not null.
 */
using CS.Net;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MsgGetGvGTeamList : MsgBase
{
    public int playerId;
    public ushort playerCount;
    public List<MsgGetGvGTeamInfoData> ListData;

    public MsgGetGvGTeamList(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.playerId = bs.ReadInt();
        this.playerCount = bs.ReadUShort();
        this.ListData = new List<MsgGetGvGTeamInfoData>();
        if (this.playerCount > 0)
        {
            for (int i = 0; i < this.playerCount; i++)
            {
                MsgGetGvGTeamInfoData item = new MsgGetGvGTeamInfoData();
                item.Parse(bs);
                this.ListData.Add(item);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }
}

public class MsgGetGvGTeamInfoData : DataBase
{
    public int TeamId;
    public int TeamState;
    public int MaxNum;
    public int CurrNum;
    public int PlayerId;
    public string PlayerName;
    public int Index;
    public int Icon;
    public int Level;
    public int VipLevel;
    public int GuildId;
    public int GuildIconId;
    public int CountryId;

    public MsgGetGvGTeamInfoData()
    {

    }

    /// <summary>
    /// Mixes byte and int reads: Index, Level and VipLevel come from single bytes widened into
    /// ints, and the unassigned calls skip one byte, then two bytes and four ints, so that
    /// CountryId is read at its own offset.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        this.TeamId = bs.ReadInt();
        this.TeamState = bs.ReadInt();
        this.MaxNum = bs.ReadInt();
        this.CurrNum = bs.ReadInt();
        this.PlayerId = bs.ReadInt();
        this.PlayerName = bs.ReadFixLengthString(32);
        this.Index = bs.ReadByte();
        this.Icon = bs.ReadInt();
        this.Level = bs.ReadByte();
        this.VipLevel = bs.ReadByte();
        bs.ReadByte();
        this.GuildId = bs.ReadInt();
        this.GuildIconId = bs.ReadInt();
        bs.ReadByte();
        bs.ReadByte();
        bs.ReadInt();
        bs.ReadInt();
        bs.ReadInt();
        bs.ReadInt();
        this.CountryId = bs.ReadInt();
    }

}
