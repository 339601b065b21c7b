/*
 * Decodes the personalized activity display packet into a list of ActivityShowData. After TOID
 * takes the message id, MsgActivityShow reads a ushort count, parses that many records from the
 * same stream and then queues itself with MsgSender. Each record is read field by field, so the
 * order in Parse must match the sender's layout exactly. A misplaced read shifts every later field
 * and every later record.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

/// <summary> 接收[个性化活动展示] </summary>
public class NetReceiveActivityShow
{
    public NetReceiveActivityShow(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgActivityShow msg = new MsgActivityShow(bs, msgType);
      }
}

/// <summary> 个性化活动展示</summary>
public class MsgActivityShow : MsgBase
{
    public ushort ShowDataLength = 0;
    public List<ActivityShowData> ShowDatas = null;

    public MsgActivityShow(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        ShowDataLength = bs.ReadUShort();
        Debug.LogError("MsgActivityShow-->" + ShowDataLength);
        // The list is created before the loop, so a count of 0 yields an empty ShowDatas rather
        // than null.
        ShowDatas = new List<ActivityShowData>();
        for (int i = 0; i < ShowDataLength; i++)
        {
            ActivityShowData data = new ActivityShowData();
            data.Parse(bs);
            ShowDatas.Add(data);
        }

        MsgSender.Instance.AddMsg(this);
    }
}

public class ActivityShowData : ActivityDataBase
{
    public int ActivityId;
    public ActivityRewardType ActivityRewardType;
    public ushort IconAddrLength;
    public string IconAddr;
    public ushort MarkSpriteLength;
    public string MartSprite;


    public ushort NameLenght;
    public string Name;
    public ushort TitleLength;
    public string Title;
    public ushort PicAddrLength;
    public string PicAddr;
    public ushort DownCountLength;
    public string DownCount;
    public ushort BtnLinkLength;
    public string BtnLink;
    public ushort ContentLength;
    public string Content;


    public int SortId;
    public int BaoliuId1;
    public int BaoliuId2;
    public int BaoliuId3;
    public int BaoliuId4;

    public void Parse(NetBitStream bs)
    {
        ActivityId = bs.ReadInt();
        // The int is cast straight to ActivityRewardType, so a value with no named member is kept
        // as that raw number.
        ActivityRewardType = (ActivityRewardType)bs.ReadInt();

        // Each string is preceded by a ushort length that is passed to ReadFixLengthString.
        // IconAddr, MartSprite, Title and PicAddr go through GameStaticData.GetNormalName, while
        // Name, DownCount, BtnLink and Content are kept as read.
        IconAddrLength = bs.ReadUShort();
        IconAddr = GameStaticData.GetNormalName(bs.ReadFixLengthString(IconAddrLength));

        MarkSpriteLength = bs.ReadUShort();
        MartSprite = GameStaticData.GetNormalName(bs.ReadFixLengthString(MarkSpriteLength));

        NameLenght = bs.ReadUShort();
        Name = bs.ReadFixLengthString(NameLenght);

        TitleLength = bs.ReadUShort();
        Title = GameStaticData.GetNormalName(bs.ReadFixLengthString(TitleLength));

        PicAddrLength = bs.ReadUShort();
        PicAddr = GameStaticData.GetNormalName(bs.ReadFixLengthString(PicAddrLength));

        DownCountLength = bs.ReadUShort();
        DownCount = bs.ReadFixLengthString(DownCountLength);

        BtnLinkLength = bs.ReadUShort();
        BtnLink = bs.ReadFixLengthString(BtnLinkLength);

        ContentLength = bs.ReadUShort();
        Content = bs.ReadFixLengthString(ContentLength);

        // SortId and the four trailing ints follow the last string as plain ints.
        SortId = bs.ReadInt();

        BaoliuId1 = bs.ReadInt();
        BaoliuId2 = bs.ReadInt();
        BaoliuId3 = bs.ReadInt();
        BaoliuId4 = bs.ReadInt();
    }
}
