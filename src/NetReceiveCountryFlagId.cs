/*
 * Handles a country flag change. MsgCountryFlagId reads the player id, result id, flag id, times
 * and price, copying the last three onto GameProData's player.me as they are read, and then queues
 * itself. These copies happen whatever ResultId holds.
 */
using System;
using CS.Net;

// 国旗变更
public class NetReceiveCountryFlagId
{
    public NetReceiveCountryFlagId(NetPacket packet)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(packet);
        UInt16 id = 0;
        mReceiveNetBitStream.TOID(out id);
        MsgCountryFlagId msg = new MsgCountryFlagId(mReceiveNetBitStream, id);
    }


}
public class MsgCountryFlagId : MsgBase
{
    public int PlayerId;
    public int ResultId;
    public int CountryId;
    public int times;
    public int price;
    public MsgCountryFlagId(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ResultId = bs.ReadInt();
        CountryId = bs.ReadInt();
        GameProData.Inst().player.me.CountryFlagId = CountryId;
        times = bs.ReadInt();
        GameProData.Inst().player.me.CountryTimes = times;
        price = bs.ReadInt();
        GameProData.Inst().player.me.CountryPrice = price;
        MsgSender.Instance.AddMsg(this);
    }
}
