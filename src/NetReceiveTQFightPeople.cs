/*
 * Splits a fight roster into two sides. MsgNetReceiveTQFightPeople reads twice the room size of
 * member slots and keeps only those with a nonzero PlayerId. Filled slots from the first half go
 * into LeftList and the rest into RightList, then the message is queued with MsgSender.
 */
using System.Collections.Generic;
using UnityEngine;

public class NetReceiveTQFightPeople : MonoBehaviour 
{
    #region
    public NetReceiveTQFightPeople(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgNetReceiveTQFightPeople netenter = new MsgNetReceiveTQFightPeople(netStream, id);
    }

    #endregion
}

public class MsgNetReceiveTQFightPeople : MsgBase
{
    public List<QTeamRoomMemberData> LeftList = new List<QTeamRoomMemberData>();

    public List<QTeamRoomMemberData> RightList = new List<QTeamRoomMemberData>();
    #region

    public MsgNetReceiveTQFightPeople(CS.Net.NetBitStream bs, ushort msgid): base(msgid)
    {
        List<QTeamRoomMemberData> temp = new List<QTeamRoomMemberData>();
        int leftCount = 0;

        // Every slot is parsed, empty ones included, so the stream stays aligned with the fixed
        // number of records.
        for (int i = 0; i < ProxyQualifyingTeam.Instance.MaxRoomNum*2; i++)
        {
            QTeamRoomMemberData memberData = new QTeamRoomMemberData();
            memberData.Parse(bs);
            if (memberData.PlayerId != 0)
            {
                temp.Add(memberData);
                // Counting filled first-half slots works because temp keeps wire order. With
                // MaxRoomNum 3 and ids 5,0,7,0,9,0, temp is 5,7,9 and leftCount is 2, so left gets
                // 5,7 and right gets 9.
                if (i < ProxyQualifyingTeam.Instance.MaxRoomNum)
                {
                    leftCount++;
                }
            }

        }
        for (int i = 0; i < temp.Count; i++)
        {
            // Filled slots from the first room-size range go left and the rest right.
            if (i<leftCount)
            {
                LeftList.Add(temp[i]);
            }
            else
            {
                RightList.Add(temp[i]);
            }
        }
        MsgSender.Instance.AddMsg(this);

    }

    #endregion
}
