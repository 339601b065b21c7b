/*
 * MsgReceiveRanageByFire reads an error code, a moneyId and a fireCount. On code 0 it builds an
 * eleven-entry RanageResult, stores it in GameProData.ranageResultList and broadcasts
 * RECEIVE_RANAGE_RESULT; on code 9 it enqueues a localized tip. In every case it queues itself on
 * MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 引射一次
/// </summary>
public class NetReceiveRanageByFire
{
    public NetReceiveRanageByFire(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MsgReceiveRanageByFire msg = new MsgReceiveRanageByFire(bs, id);
    }
}
public class MsgReceiveRanageByFire : MsgBase
{
    public int errorid;
    public int moneyId;
    public int fireCount;

    public MsgReceiveRanageByFire(NetBitStream bs, ushort msgid): base(msgid)
    {
        errorid = bs.ReadInt();
        moneyId = bs.ReadInt();
        fireCount = bs.ReadInt();

        // On success the payload is one id/num pair, then ten ids, then ten nums. The first loop
        // adds entries 1 to 10 with ids only and flags entry 1 as isBigRanage; the second loop
        // fills nums into list[1] through list[10].
        if (errorid == 0)
        {
            RanageResult result = new RanageResult();
            RanageData data = null;
            data = new RanageData();
            data.id = bs.ReadInt();
            data.num = bs.ReadInt();
            result.list.Add(data);
            data = null;
            for (int i = 0; i < 10; i++)
            {
                data = new RanageData();
                data.id = bs.ReadInt();
                if (i == 0)
                {
                    data.isBigRanage = true;
                }
                result.list.Add(data);
            }
            for (int i = 1; i < 11; i++)
            {
                data = result.list[i];
                data.num = bs.ReadInt();
            }
            GameProData.Inst().ranageResultList.Add(result);
            Broadcast.BroadcastMsg.Instance.Broadcast<MsgBase>(((ushort)NetReceiveMessageID.RECEIVE_RANAGE_RESULT).ToString(), null);
        }
        else if(errorid == 9)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("GASHAPON_ERROR_TIP_2"));
        }
        MsgSender.Instance.AddMsg(this);
    }
}
