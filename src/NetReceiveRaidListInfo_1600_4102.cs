/*
 * Rebuilds the raid chapter list from a packet. It clears raidDataManager's chapter list and sets
 * the server time from a parsed string. For each chapter it reads the header, optional begin and
 * end times, four length-prefixed strings and a nested list of levels, and passes the finished
 * RaidChapter to AddRaidChapterData. Only after all chapters are parsed does it create an
 * MsgRaidList and call Send on it.
 */
using CS.Net;
using System;
using UnityEngine;

/// <summary>获取僵尸战堡垒章节信息</summary>
class NetReceiveRaidList
{
    NetPacket pack;

    public NetReceiveRaidList(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        // The clear happens before any read, so chapters from an earlier packet never mix with
        // these.
        GameProData.Inst().raidDataManager.mRaidChapterList.Clear();

        // A short is read and discarded before the time string.
        recvMsg.ReadShort();

        string time= recvMsg.ReadString();
        Debug.LogError(time);
        // DateTime.Parse throws a FormatException if the text is not a valid date, and then no
        // chapter is added.
        GameProData.Inst().raidDataManager.timeServer = System.DateTime.Parse(time);

        int RaidChapterCount = recvMsg.ReadInt();
        // A count of zero or less adds no chapters, and the list stays cleared.
        for (int i = 0; i < RaidChapterCount; i++)
        {
            RaidChapter raidChapter = new RaidChapter();
            int id = recvMsg.ReadInt();
            int markid = recvMsg.ReadInt();
            int defaultid = recvMsg.ReadInt();
            int hide = recvMsg.ReadInt();
            int modelable = recvMsg.ReadInt();
            int raidtype= recvMsg.ReadInt();

            string b = recvMsg.ReadString();
            string e = recvMsg.ReadString();
            // Empty or null strings leave timeBegin or timeEnd unset instead of being parsed.
            if (!string.IsNullOrEmpty(b))
            {
                DateTime time1 = System.DateTime.Parse(b);
                raidChapter.timeBegin = time1;
            }
            if (!string.IsNullOrEmpty(e))
            {
                DateTime time2 = System.DateTime.Parse(e);
                raidChapter.timeEnd = time2;
            }
            
            // The four strings are each a ushort length followed by fixed-length text, read in
            // this order.
            ushort modeiconLem = recvMsg.ReadUShort();
            String modeiconSrt = recvMsg.ReadFixLengthString(modeiconLem);

            ushort levelnameLem = recvMsg.ReadUShort();
            String levelnameSrt = recvMsg.ReadFixLengthString(levelnameLem);

            ushort chapternameLem = recvMsg.ReadUShort();
            String chapternameSrt = recvMsg.ReadFixLengthString(chapternameLem);

            ushort boss_iconLem = recvMsg.ReadUShort();
            String boss_iconSrt = recvMsg.ReadFixLengthString(boss_iconLem);

            int RaidLevelCount = recvMsg.ReadInt();
            for (int j = 0; j < RaidLevelCount; j++)
            {
                int levelId = recvMsg.ReadInt();
                int hard = recvMsg.ReadInt();
                int islock = recvMsg.ReadInt();

                ushort goodsstrLem = recvMsg.ReadUShort();
                String goodsstrSrt = recvMsg.ReadFixLengthString(goodsstrLem);

                RaidChapterNode raidChapterNode = new RaidChapterNode();
                raidChapterNode.id = levelId;
                raidChapterNode.hard = hard;
                raidChapterNode.islock = islock;
                raidChapterNode.goodsstr = goodsstrSrt;

                // The first level in each chapter becomes the chapter's selected level. With
                // levels 301 and 302, selectHardRaidId is 301.
                if (j == 0)
                {
                    raidChapter.selectHardRaidId = levelId;
                }

                raidChapter.nodeDict.Add(levelId, raidChapterNode);

                //初始化多人选中的难度 注：同一个RaidChapterNode只供单人或者多人使用做筛选
                if (raidtype == 2 && RaidLevelCount == 1)
                {
                    // Set only when raidtype is 2 and the chapter has exactly one level, so that
                    // level's hard value becomes the multiplayer difficulty.
                    raidChapter.diffForMP = (EDiffRaid)hard;
                }
            }
            raidChapter.id = id;
            raidChapter.markid = markid;
            raidChapter.defaultid = defaultid;
            raidChapter.hide = hide;
            raidChapter.modelable = modelable;
            raidChapter.modeicon = modeiconSrt;
            raidChapter.raidtype = raidtype;
            raidChapter.levelname = levelnameSrt;
            raidChapter.chaptername = chapternameSrt;
            raidChapter.boss_icon = boss_iconSrt;

            // The chapter's header fields are filled after its level loop and before it is added.
            GameProData.Inst().raidDataManager.AddRaidChapterData(raidChapter);
        }

        MsgRaidList msg = new MsgRaidList(recvMsg, recvMsgId);
        msg.Send();
    }
}

class MsgRaidList : MsgBase
{
    NetBitStream bs;
    ushort msgid;

    public MsgRaidList(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
    }
}
