/*
 * Decodes an upload-location reply from a native parser handle, with field 1 as the result code
 * and field 2 as the message. It then logs both and queues itself as IM_UPLOAD_LOCATION_RESP.
 */
using System;
using UnityEngine;
namespace YunvaIM
{
    // 上传位置
    public class ImUploadLocationResp : YunvaMsgBase
    {
        public Int32 result;
        public String msg;

        public ImUploadLocationResp(System.Object Parser)
        {
            // The boxed parser must hold a uint, since unboxing any other type throws.
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0));
            YunvaLogPrint.YvDebugLog("ImUploadLocationResp", string.Format("result:{0},msg:{1}", result, msg));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_UPLOAD_LOCATION_RESP, this));
        }
    }
}
