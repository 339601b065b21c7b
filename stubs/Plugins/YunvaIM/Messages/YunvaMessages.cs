// Stand-in for the Yunva IM voice SDK: its message classes; built into the game assembly (see Game.csproj), because they derive from src/YunvaMsgBase.
using System;
namespace YunvaIM{
    public class ImThirdLoginResp : YunvaMsgBase
    {
        /// <summary>
        /// Here and in every class below, Parser is never read, so the message is queued with no
        /// field filled, whereas the SDK's constructors read the message's fields from the parser
        /// before queueing it.
        /// </summary>
        public ImThirdLoginResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_THIRD_LOGIN_RESP, this));
        }
    }
    public class ImFriendAddResp : YunvaMsgBase
    {
        public ImFriendAddResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_ADD_RESP, this));
        }
    }
    public class ImFriendAddNotify : YunvaMsgBase
    {
        public ImFriendAddNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_ADD_NOTIFY, this));
        }
    }
    public class ImFriendAcceptResp : YunvaMsgBase
    {
        public ImFriendAcceptResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_ACCEPT_RESP, this));
        }
    }
    public class ImFriendDelResp : YunvaMsgBase
    {
        public ImFriendDelResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_DEL_RESP, this));
        }
    }
    public class ImFriendSearchResp : YunvaMsgBase
    {
        public ImFriendSearchResp(System.Object Parser, ProtocolEnum protocol)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(protocol, this));
        }
    }
    public class ImFriendOperResp : YunvaMsgBase
    {
        public ImFriendOperResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_OPER_RESP, this));
        }
    }
    public class ImUserGetInfoResp : YunvaMsgBase
    {
        public ImUserGetInfoResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_USER_GET_INFO_RESP, this));
        }
    }
    public class ImCloudMsgNotify : YunvaMsgBase
    {
        public ImCloudMsgNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CLOUDMSG_NOTIFY, this));
        }
    }
    public class ImFriendDelNotify : YunvaMsgBase
    {
        public ImFriendDelNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_DEL_NOTIFY, this));
        }
    }
    public class ImFriendListNotify : YunvaMsgBase
    {
        public ImFriendListNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_LIST_NOTIFY, this));
        }
    }
    public class ImFriendBlackListNotify : YunvaMsgBase
    {
        public ImFriendBlackListNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_BLACK_LIST_NOTIFY, this));
        }
    }
    public class ImChatFriendNotify : YunvaMsgBase
    {
        public ImChatFriendNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHAT_FRIEND_NOTIFY, this));
        }
    }
    public class ImCloudMsgLimitResp : YunvaMsgBase
    {
        public ImCloudMsgLimitResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CLOUDMSG_LIMIT_RESP, this));
        }
    }
    public class ImCloudmsgLimitNotify : YunvaMsgBase
    {
        public ImCloudmsgLimitNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CLOUDMSG_LIMIT_NOTIFY, this));
        }
    }
    public class ImChatFriendResp : YunvaMsgBase
    {
        public ImChatFriendResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHAT_FRIEND_RESP, this));
        }
    }
    public class ImChannelMessageNotify : YunvaMsgBase
    {
        public ImChannelMessageNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, this));
        }
    }
    public class ImChannelGetInfoResp : YunvaMsgBase
    {
        public ImChannelGetInfoResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_GET_INFO_RESP, this));
        }
    }
    public class ImChannelSendMsgResp : YunvaMsgBase
    {
        public ImChannelSendMsgResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_SEND_MSSAGE_RESP, this));
        }
    }
    public class ImChannelHistoryMsgResp : YunvaMsgBase
    {
        public ImChannelHistoryMsgResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_HISTORY_MSG_RESP, this));
        }
    }
    public class ImRecordStopResp : YunvaMsgBase
    {
        public ImRecordStopResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_STOP_RESP, this));
        }
    }
    public class ImSpeechStopResp : YunvaMsgBase
    {
        public ImSpeechStopResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_SPEECH_STOP_RESP, this));
        }
    }
    public class ImRecordVolumeNotify : YunvaMsgBase
    {
        public ImRecordVolumeNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_VOLUME_NOTIFY, this));
        }
    }
    public class ImReconnectionNotify : YunvaMsgBase
    {
        public ImReconnectionNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECONNECTION_NOTIFY, this));
        }
    }
    public class ImUploadFileResp : YunvaMsgBase
    {
        public ImUploadFileResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_UPLOAD_FILE_RESP, this));
        }
    }
    public class ImDownLoadFileResp : YunvaMsgBase
    {
        public ImDownLoadFileResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_DOWNLOAD_FILE_RESP, this));
        }
    }
    public class ImFriendNearListNotify : YunvaMsgBase
    {
        public ImFriendNearListNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_NEAR_LIST_NOTIFY, this));
        }
    }
    public class ImPlayPercentNotify : YunvaMsgBase
    {
        public ImPlayPercentNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_PLAY_PERCENT_RESP, this));
        }
    }
    public class ImGetThirdBindInfoResp : YunvaMsgBase
    {
        public ImGetThirdBindInfoResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_GET_THIRD_BIND_INFO_RESP, this));
        }
    }
    public class ImChannelMotifyResp : YunvaMsgBase
    {
        public ImChannelMotifyResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_MOTIFY_RESP, this));
        }
    }
    public class ImChannelPushMsgNotify : YunvaMsgBase
    {
        public ImChannelPushMsgNotify(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_PUSH_MSG_NOTIFY, this));
        }
    }
    public class ImGetLocationResp : YunvaMsgBase
    {
        public ImGetLocationResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_GET_LOCATION_RESP, this));
        }
    }
    public class ImSearchAroundResp : YunvaMsgBase
    {
        public ImSearchAroundResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_SEARCH_AROUND_RESP, this));
        }
    }
    public class ImLBSSetLocatingTypeResp : YunvaMsgBase
    {
        public ImLBSSetLocatingTypeResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_LBS_SET_LOCATIONG_TYPE_RESP, this));
        }
    }
    public class ImLBSGetSpportLangResp : YunvaMsgBase
    {
        public ImLBSGetSpportLangResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_LBS_GET_SUPPORT_LANGUAGE_RESP, this));
        }
    }
    public class ImLBSSetLocalLangResp : YunvaMsgBase
    {
        public ImLBSSetLocalLangResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_LBS_SET_LOCAL_LANGUAGE_RESP, this));
        }
    }
    public class ImChannelGetParamResp : YunvaMsgBase
    {
        public ImChannelGetParamResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_GET_PARAM_RESP, this));
        }
    }
    public class ImChannelLoginResp : YunvaMsgBase
    {
        public ImChannelLoginResp(System.Object Parser)
        {
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_LOGIN_RESP, this));
        }
    }
}
