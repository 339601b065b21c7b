/*
 * Receives refreshed buff data for cards and queues it as a MsgCardBuffRefresh. After the message
 * id, the constructor reads a player id and an unsigned short count. It then parses that many
 * CardBuffRefreshData entries of three ints each. Entries whose RefreshTime is zero or less are
 * read but left out of cardList.
 */
using System;
using CS.Net;
using System.Collections.Generic;

// 刷新符卡Buff
public class NetReceiveCardBuffRefresh
{
    public NetReceiveCardBuffRefresh(NetPacket package)
    {
        NetBitStream bit = new NetBitStream();
        bit.BeginRead(package);
        UInt16 id = 0;
        bit.TOID(out id);
        MsgCardBuffRefresh msg = new MsgCardBuffRefresh(bit, id);
    }
}

public class MsgCardBuffRefresh : MsgBase
{
    public int playerId;
    public UInt16 length;
    public List<CardBuffRefreshData> cardList = new List<CardBuffRefreshData>();
    public MsgCardBuffRefresh(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        playerId = bs.ReadInt();
        length = bs.ReadUShort();
        // Each entry must be parsed even when it is dropped, or the next entry would be read from
        // the wrong offset.
        for (int i = 0; i < length; i++)
        {
            CardBuffRefreshData data = new CardBuffRefreshData();
            data.Parse(bs);
            if (data.RefreshTime > 0)
            {
                cardList.Add(data);
            }
        }

        MsgSender.Instance.AddMsg(this);
    }
}

public class CardBuffRefreshData : DataBase
{
    public int ItemId;
    public int stateBuff;
    public int RefreshTime;
    public void Parse(NetBitStream bs)
    {
        ItemId = bs.ReadInt();
        stateBuff = bs.ReadInt();
        RefreshTime = bs.ReadInt();
        UnityEngine.Debug.LogError("CardBuffRefreshData-:itemid -:" + ItemId + "statebuff:" + stateBuff + "refreshtime-" + RefreshTime);
    }
}
