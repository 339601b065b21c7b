using UnityEngine;

public class DatachatType
{
    public enum ChatMessageType
    {
        All = 0,//综合
        Public = 1,//公共
        Friend = 2,//好友
        Team = 3,//帮派
        Per = 4,//私聊
        Hron = 5,//世界喇叭
    }
}
