/*
 * Copies server-stored guide progress into GameProData.Inst().gameStepData. After the player id it
 * reads ten ints straight into the step fields, in the order the assignments appear. MsgGuideInit
 * reads nothing from its stream and queues a message of type 17504.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveUpdateServerValue {

    public NetReceiveUpdateServerValue(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        //读取玩家id
        bs.ReadInt();
        //引导关卡的状态
        GameProData.Inst().gameStepData.guideStepValue1 = bs.ReadInt();
        GameProData.Inst().gameStepData.guideStepValue2 = bs.ReadInt();
        GameProData.Inst().gameStepData.guideStepValue3 = bs.ReadInt();
        GameProData.Inst().gameStepData.guideStepValue4 = bs.ReadInt();
        GameProData.Inst().gameStepData.guideStepValue5 = bs.ReadInt();
        //引导跳转点
        GameProData.Inst().gameStepData.guideStepByJumpNode = bs.ReadInt();

        GameProData.Inst().gameStepData.compelGuideStep = bs.ReadInt();
        GameProData.Inst().gameStepData.firstFightStep = bs.ReadInt();

        GameProData.Inst().gameStepData.uavStepValue = bs.ReadInt();

        GameProData.Inst().gameStepData.gameADCount = bs.ReadInt();
    }
}


public class MsgGuideInit : MsgBase
{
    /// <summary>
    /// Does not pass msgid to the base constructor; instead the type is set by hand on the next
    /// line.
    /// </summary>
    public MsgGuideInit(NetBitStream bs, ushort msgid)
    {
        msgType = 17504;
        MsgSender.Instance.AddMsg(this);
    }
}
