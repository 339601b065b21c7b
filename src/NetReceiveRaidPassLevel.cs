/*
 * Records a raid level pass. It reads the pass fields into a RaidPassInfo and updates the owning
 * chapter's challenge count and the current level's sweep count when that chapter exists. It then
 * inserts or replaces the entry in passRaidDict, sets ReachS when the score first reaches 4 in
 * raid type 1, and calls Send on an empty MsgRaidPassLevel.
 */
using CS.Net;

/// <summary>保存僵尸战关卡过关信息</summary>
class NetReceiveRaidPassLevel
{
    NetPacket pack;

    public NetReceiveRaidPassLevel(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        int errorId = recvMsg.ReadInt();
        int raidId = recvMsg.ReadInt();
        int score = recvMsg.ReadInt();
        int challengetimes = recvMsg.ReadInt();
        int mopupcount = recvMsg.ReadInt();
        int parentId = recvMsg.ReadInt();

        RaidPassInfo raidPassInfo = new RaidPassInfo();
        raidPassInfo.raidId = raidId;
        raidPassInfo.mopupcount = mopupcount;
        raidPassInfo.score = score;

        // The chapter is looked up by parentId, not by raidId. When no chapter is found, neither
        // count is updated.
        RaidChapter raidChapter = GameProData.Inst().raidDataManager.GetRaidChapterById(parentId);

        if (raidChapter != null)
        {
            raidChapter.playerChallengeTimes = challengetimes;
            //更新扫荡次数
            WinCreateRoomRaid.currRaidLevelDetails.MopupCount = mopupcount;
        }

        if (GameProData.Inst().passRaidDict.ContainsKey(raidId))
        {
            //如果进度词典中已经存在则更新
            var lastData = GameProData.Inst().passRaidDict[raidId];

            // ReachS is set only when the score rises across the threshold. With an old score of 3
            // and a new one of 4 it is set; with an old score of 4 and a new one of 5 it is not.
            // This code never clears it.
            if (GameProData.Inst().SelectRaidType == 1 && lastData.score < 4 && raidPassInfo.score >= 4)
            {
                GameProData.Inst().ReachS = true;
            }

            // The new info replaces the old one whole, so a lower score overwrites a higher one.
            GameProData.Inst().passRaidDict[raidId] = raidPassInfo;
        }
        else
        {
            // With no earlier entry, any score of 4 or more in type 1 sets ReachS.
            if (GameProData.Inst().SelectRaidType == 1 && raidPassInfo.score >= 4)
            {
                GameProData.Inst().ReachS = true;
            }
            //进度词典中没有则填加
            GameProData.Inst().passRaidDict.Add(raidId, raidPassInfo);
        }

        // Unlike the other messages, this constructor takes the id before the stream.
        MsgRaidPassLevel msg = new MsgRaidPassLevel(recvMsgId, recvMsg);
        msg.Send();
    }
}

class MsgRaidPassLevel : MsgBase
{
    NetBitStream bs;
    ushort msgid;

    public MsgRaidPassLevel(ushort msgid, NetBitStream bs) : base(msgid)
    {
        this.msgid = msgid;
        this.bs = bs;
    }
}
