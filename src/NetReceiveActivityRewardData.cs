/*
 * Decodes a reward list: after the message id, a ushort length is read and that many
 * ActivityRewardData entries are parsed in sequence from the same stream, then the message is
 * queued on MsgSender.Instance.
 */
using CS.Net;
using System.Collections.Generic;
using UnityEngine;
public class NetReceiveActivityRewardData
{
    public NetReceiveActivityRewardData(NetPacket package)
    {
        

        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);
        MsgActivityRewardData msg = new MsgActivityRewardData(bs, msgid);
    }
}


public class MsgActivityRewardData : MsgBase
{
    public ushort RewardDataLength;
    public List<ActivityRewardData> RewardDatas = new List<ActivityRewardData>();
    
    public MsgActivityRewardData(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // A length of 0 leaves RewardDatas empty; a length of 3 runs Parse three times, each
        // picking up where the previous one stopped.
        RewardDataLength = bs.ReadUShort();
        RewardDatas = new List<ActivityRewardData>();
        for (int i = 0; i < RewardDataLength; i++)
        {
            ActivityRewardData data = new ActivityRewardData();
            data.Parse(bs);
            RewardDatas.Add(data);
        }
        MsgSender.Instance.AddMsg(this);
    }
}
