/*
 * Four reply and notification classes each read numbered fields from a native parser handle passed
 * in boxed as a uint. Each one logs the decoded values and enqueues itself on
 * YunVaImInterface.eventQueue, tagged with its protocol id. All the work happens inside the
 * constructor, so building the object is enough to queue the event. YunvaMsgBase.GetMsg creates
 * them from the command id.
 */
using System;
using UnityEngine;
namespace YunvaIM{
    // 网络状态
    public class ImNetStateNotify : YunvaMsgBase
    {
        public YvNet netState;
        public ImNetStateNotify(System.Object Parser)
        {
	        uint parser = (uint)Parser;
            // Field 1 is cast straight to YvNet, so a value with no named member still passes
            // through unchanged.
            netState = (YvNet)YunVaImInterface.parser_get_integer(parser, 1, 0);
            YunvaLogPrint.YvDebugLog("ImNetStateNotify", string.Format("netState:{0}", netState));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_NET_STATE_NOTIFY, this));
        }
    }
    // 播放录音
    public class ImRecordFinishPlayResp : YunvaMsgBase
    {
        public uint result;
        public string describe;
        public string ext;

        public ImRecordFinishPlayResp(System.Object Parser)
        {
	        uint parser = (uint)Parser;
            // Unlike the other classes here, the result code is read as an unsigned 32-bit value.
            result = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            describe = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0));
            ext = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0));
            // Here the object is queued before the log line is written, the reverse of the other
            // three classes.
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, this));
            YunvaLogPrint.YvDebugLog("ImRecordFinishPlayResp", string.Format("result:{0},describe:{1},ext:{2}", result, describe, ext));
        }
    }

    public class ImRemoveContactesResp : YunvaMsgBase
    {
        public Int32 result;
        public String msg;
        public Int32 userId;
        public ImRemoveContactesResp(System.Object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0));
            // Field 3 is read as an integer into userId, after the result and message.
            userId = YunVaImInterface.parser_get_integer(parser, 3, 0);
            YunvaLogPrint.YvDebugLog("ImRemoveContactesResp", string.Format("result:{0},msg:{1},userId:{2}", result, msg, userId));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_REMOVE_CONTACTES_RESP, this));
        }
    }
    public class ImShareLocationResp : YunvaMsgBase
    {
        public Int32 result;
        public String msg;
        public ImShareLocationResp(System.Object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0));
            YunvaLogPrint.YvDebugLog("ImShareLocationResp", string.Format("result:{0},msg:{1}", result, msg));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_SHARE_LOCATION_RESP, this));
        }
    }
}
