/*
 * Chat channel codes; None is -1, so zero already means the all channel.
 */
namespace NewChat.part
{
    public enum ChatType
    {
        None = -1,
        Chat_ALL = 0,//聊天全部
        Chat_Guild = 1,//聊天频道仅公会
        Chat_Team = 2,//聊天频道仅队伍
        Chat_Room = 3,//聊天频道仅房间
        Chat_Single,
        Chat_Horn,
        Chat_System,
    }
}
