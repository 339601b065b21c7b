/*
 * Fills the shared question state from a server packet. It reads an error id and status flags, the
 * next refresh time, the question's id, mode, type, level and reward, then a questioner, the
 * question text and eight answers, each with a paired back text. Fields are written straight into
 * GameProData's questionServerData, and a QuestionInfo notify is raised once all of them are read.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 收到答题信息
/// </summary>
public class NetReceiveGetQuestionInfo
{
    public NetReceiveGetQuestionInfo(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        QuestionServerData qData = GameProData.Inst().questionServerData;

        // errorId only advances the stream here, and the fields below are written for every code.
        ushort errorId = ns.ReadUShort(); //0 成功 1 未知错误 2 开始回答时间未到
        qData.selectState = ns.ReadInt();
        qData.isGetReward = ns.ReadInt();
        qData.isAnswer = ns.ReadInt();
        int nextRefreshTime = ns.ReadInt();
        // The server sends a relative delay, and adding the current timestamp stores an absolute
        // time: 600 read at 5000 gives 5600.
        GameProData.Inst().questionNextRefreshTime = nextRefreshTime + GTool.GetCurTimeStamp();
        qData.id = ns.ReadInt();
        qData.questionMode = ns.ReadInt();
        qData.questionType = ns.ReadInt();
        qData.questionLv = ns.ReadInt();
        qData.rewardId = ns.ReadInt();
        qData.rewardNum = ns.ReadInt();

        // Each string is preceded by an int length that is cast to ushort, so a length above 65535
        // wraps; 65536 becomes 0.
        int nameSize = 0;
        nameSize = ns.ReadInt();
        qData.questioner = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.questionInfo = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer1 = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer1Back = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer2 = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer2Back = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer3 = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer3Back = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer4 = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer4Back = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer5 = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer5Back = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer6 = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer6Back = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer7 = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer7Back = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer8 = ns.ReadFixLengthString((ushort)nameSize);

        nameSize = ns.ReadInt();
        qData.answer8Back = ns.ReadFixLengthString((ushort)nameSize);

        ReceiveNotify.AddMessage((int)ReceiveNotifyType.QuestionInfo);
    }
}
