/*
 * Maps a native command id to the message class that decodes it. GetMsg switches on the id,
 * compared against ProtocolEnum values cast to uint, and passes the boxed parser unchanged to the
 * matching constructor. Each constructor shown parses its fields, logs and enqueues itself on
 * YunVaImInterface.eventQueue, so calling GetMsg already schedules the event. The returned object
 * is a second reference to the same message. An id with no case returns null, and nothing is
 * parsed or queued for it.
 */
using System;
using UnityEngine;
using YunvaIM;

public class YunvaMsgBase{

    /// <summary>
    /// A parameterless constructor, so the derived message classes need no base arguments.
    /// </summary>
    public YunvaMsgBase() { }

    /// <summary>
    /// 根据协议ID获取对应反序列化对象
    /// </summary>
    public static YunvaMsgBase GetMsg(uint CmdId, System.Object Parser)
    {
        // Every case returns at once, so none falls through; a new protocol needs both a case here
        // and a class that decodes it.
        switch (CmdId)
        {
        case (uint)ProtocolEnum.IM_THIRD_LOGIN_RESP:
        {
            return new ImThirdLoginResp(Parser);
        }

        case (uint)ProtocolEnum.IM_FRIEND_ADD_RESP:
        {
            return new ImFriendAddResp(Parser);
        }

        case (uint)ProtocolEnum.IM_FRIEND_ADD_NOTIFY:
        {
            return new ImFriendAddNotify(Parser);
        }

        case (uint)ProtocolEnum.IM_FRIEND_ACCEPT_RESP:
        {
            return new ImFriendAcceptResp(Parser);
        }

        case (uint)ProtocolEnum.IM_FRIEND_DEL_RESP:
        {
            return new ImFriendDelResp(Parser);
        }

        case (uint)ProtocolEnum.IM_FRIEND_RECOMMAND_RESP:
        {
            // The recommend and search replies share one class, and the protocol id is passed
            // along to tell the two apart.
            return new ImFriendSearchResp(Parser, ProtocolEnum.IM_FRIEND_RECOMMAND_RESP);
        }

        case (uint)ProtocolEnum.IM_FRIEND_SEARCH_RESP:
        {
            return new ImFriendSearchResp(Parser, ProtocolEnum.IM_FRIEND_SEARCH_RESP);
        }

        case (uint)ProtocolEnum.IM_FRIEND_OPER_RESP:
        {
            return new ImFriendOperResp(Parser);
        }

        case (uint)ProtocolEnum.IM_USER_GET_INFO_RESP:
        {
            return new ImUserGetInfoResp(Parser);
        }

        case (uint)ProtocolEnum.IM_CLOUDMSG_NOTIFY:
        {
                return new ImCloudMsgNotify(Parser);
            }

        case (uint)ProtocolEnum.IM_FRIEND_DEL_NOTIFY:
        {
            return new ImFriendDelNotify(Parser);
        }

        case (uint)ProtocolEnum.IM_FRIEND_LIST_NOTIFY:
        {
            return new ImFriendListNotify(Parser);
        }

        case (uint)ProtocolEnum.IM_FRIEND_BLACK_LIST_NOTIFY:
        {
            return new ImFriendBlackListNotify(Parser);
        }

        case (uint)ProtocolEnum.IM_CHAT_FRIEND_NOTIFY:
        {
            return new ImChatFriendNotify(Parser);
        }

        case (uint)ProtocolEnum.IM_CLOUDMSG_LIMIT_RESP:
        {
            return new ImCloudMsgLimitResp(Parser);
        }

        case (uint)ProtocolEnum.IM_CLOUDMSG_LIMIT_NOTIFY:
        {
            return new ImCloudmsgLimitNotify(Parser);
        }

        case (uint)ProtocolEnum.IM_CHAT_FRIEND_RESP:
        {
            return new ImChatFriendResp(Parser);
        }

        case (uint)ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY:
        {
            return new ImChannelMessageNotify(Parser);
        }

        case (uint)ProtocolEnum.IM_CHANNEL_GET_INFO_RESP:
        {
            return new ImChannelGetInfoResp(Parser);
        }

        
        case (uint)ProtocolEnum.IM_CHANNEL_SEND_MSSAGE_RESP:
        {
            return new ImChannelSendMsgResp(Parser);
        }

        case (uint)ProtocolEnum.IM_CHANNEL_HISTORY_MSG_RESP:
        {
            return new ImChannelHistoryMsgResp(Parser);
        }

        case (uint)ProtocolEnum.IM_RECORD_STOP_RESP:
        {
            return new ImRecordStopResp(Parser);
        }

        case (uint)ProtocolEnum.IM_SPEECH_STOP_RESP:
        {
            return new ImSpeechStopResp(Parser);
        }
        case (uint)ProtocolEnum.IM_RECORD_FINISHPLAY_RESP:
        {
            return new ImRecordFinishPlayResp(Parser);
        }
            
        case (uint)ProtocolEnum.IM_NET_STATE_NOTIFY:
        {
            return new ImNetStateNotify(Parser);
        }
            
        case (uint)ProtocolEnum.IM_RECORD_VOLUME_NOTIFY:
        {
            return new ImRecordVolumeNotify(Parser);
        }

        case (uint)ProtocolEnum.IM_RECONNECTION_NOTIFY:
        {
            return new ImReconnectionNotify(Parser);
        }
            
        // Uploads and downloads each have their own reply class.
        case (uint)ProtocolEnum.IM_UPLOAD_FILE_RESP:
        {
            return new ImUploadFileResp(Parser);
        }

        case (uint)ProtocolEnum.IM_DOWNLOAD_FILE_RESP:
        {
            return new ImDownLoadFileResp(Parser);
        }
        case (uint)ProtocolEnum.IM_FRIEND_NEAR_LIST_NOTIFY:
        {
            return new ImFriendNearListNotify(Parser);
        }
        // IM_PLAY_PERCENT_RESP is decoded by ImPlayPercentNotify, a class named as a notification
        // rather than a reply.
        case (uint)ProtocolEnum.IM_PLAY_PERCENT_RESP:
        {
            return new ImPlayPercentNotify(Parser);
        }
            case (uint)ProtocolEnum.IM_GET_THIRD_BIND_INFO_RESP:
            {
                return new ImGetThirdBindInfoResp(Parser);
            }
            case (uint)ProtocolEnum.IM_REMOVE_CONTACTES_RESP:
            {
                return new ImRemoveContactesResp(Parser);
            }
            case (uint)ProtocolEnum.IM_CHANNEL_MOTIFY_RESP:
            {
                return new ImChannelMotifyResp(Parser);
            }

            case (uint)ProtocolEnum.IM_CHANNEL_PUSH_MSG_NOTIFY:
            {
                return new ImChannelPushMsgNotify(Parser);
            }
            case (uint)ProtocolEnum.IM_UPLOAD_LOCATION_RESP:
            {
                return new ImUploadLocationResp(Parser);
            }
            case (uint)ProtocolEnum.IM_GET_LOCATION_RESP:
            {
                return new ImGetLocationResp(Parser);
            }
            case (uint)ProtocolEnum.IM_SEARCH_AROUND_RESP:
            {
                return new ImSearchAroundResp(Parser);
            }
            case (uint)ProtocolEnum.IM_SHARE_LOCATION_RESP:
            {
                return new ImShareLocationResp(Parser);
            }
            case (uint)ProtocolEnum.IM_LBS_SET_LOCATIONG_TYPE_RESP:
            {
                return new ImLBSSetLocatingTypeResp(Parser);
            }
            case (uint)ProtocolEnum.IM_LBS_GET_SUPPORT_LANGUAGE_RESP:
            {
                return new ImLBSGetSpportLangResp(Parser);
            }
            case (uint)ProtocolEnum.IM_LBS_SET_LOCAL_LANGUAGE_RESP:
            {
                return new ImLBSSetLocalLangResp(Parser);
            }
            case (uint)ProtocolEnum.IM_CHANNEL_GET_PARAM_RESP:
            {
                return new ImChannelGetParamResp(Parser);
            }
            case (uint)ProtocolEnum.IM_CHANNEL_LOGIN_RESP:
            {
                return new ImChannelLoginResp(Parser);
            }
            // An unknown id yields null, so callers have to check the result before using it.
            default:
            {
                    return null;
            }
        }

    }
}
