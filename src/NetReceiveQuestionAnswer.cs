/*
 * Stores the answer result and rebuilds selectList from exactly eight ints, then raises the
 * GET_HAPPY_COMPETITION_DATA notification.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveQuestionAnswer
{
    public NetReceiveQuestionAnswer(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        int actId=bs.ReadInt();
        GameProData.Inst().questionResult = bs.ReadInt();

        // Cleared first so the list ends with exactly the eight values from this packet.
        GameProData.Inst().selectList.Clear();
        for (int i = 0; i < 8;i++ )
        {
            GameProData.Inst().selectList.Add(bs.ReadInt());
        }
        ReceiveNotify.AddMessage((ushort)MessageId.GET_HAPPY_COMPETITION_DATA);
    }
}
