/*
 * Receives the best-landing reward list for a level and stores it. The receiver reads the message
 * id with TOID and hands the stream to MsgBestFall. MsgBestFall reads the player id, the level id
 * and a short count, then reads that many BestFallClass records field by field. When the count is
 * positive, the list is saved with SetBestFallData under the level id. In every case the message
 * is queued with MsgSender.
 */
using System;
using CS.Net;
using System.Collections.Generic;

// 最佳落地赢取奖励
public class NetReceiveBestFall
{
    public NetReceiveBestFall(NetPacket package)
    {
        NetBitStream bit = new NetBitStream();
        bit.BeginRead(package);
        UInt16 id = 0;
        bit.TOID(out id);
        MsgBestFall msg = new MsgBestFall(bit, id);
    }
}

public class MsgBestFall : MsgBase
{
    public int playerId;
    public int levelId;
    public int count;
    public List<BestFallClass> list;
    public MsgBestFall(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        playerId = bs.ReadInt();
        levelId = bs.ReadInt();
        count = bs.ReadShort();
        list = new List<BestFallClass>();
        // A count of zero, or a negative short, leaves the list empty and skips SetBestFallData,
        // so data already stored for that level is not replaced here.
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                BestFallClass item = new BestFallClass();
                item.Id = bs.ReadInt();
                item.Level = bs.ReadInt(); 
                item.Vip = bs.ReadInt(); 
                item.Sex = bs.ReadInt(); 
                item.SkinId = bs.ReadInt(); 
                item.HeadId = bs.ReadInt(); 
                item.GuildId = bs.ReadInt(); 
                item.StateId = bs.ReadInt(); 
                item.Name = GameStaticData.GetNormalName(bs.ReadFixLengthString(32));
                item.Diamond = bs.ReadInt(); 
                item.ItemId = bs.ReadInt(); 
                item.Count = bs.ReadInt(); 
                item.Time = bs.ReadInt();
                list.Add(item);
            }
            GameProData.Inst().SetBestFallData(levelId, list);
        }
        MsgSender.Instance.AddMsg(this);
    }
}

/// <summary>
/// Holds one entry of the list. Its fields are filled in the same order they are read from the
/// stream.
/// </summary>
public class BestFallClass
{
    public int Id;
    public int Level;
    public int Vip;
    public int Sex;
    public int SkinId;
    public int HeadId;
    public int GuildId;
    public int StateId;
    public string Name;
    public int Diamond;
    public int ItemId;
    public int Count;
    public int Time;
}
