/*
 * Holds one chat line: the sender id, the text, a preset length and a VIP level. copy overwrites
 * all four fields from another instance.
 */
using UnityEngine;

public class ChatData {

    public int pid;                      //玩家ID

    public string info;                  //玩家说话内容

    public ushort length;                //聊天内容预设长度

    public int vipLv;                    //玩家vip等级

    public void copy(ChatData chatData)
    {
        pid = chatData.pid;                   
        info = chatData.info;                 
        length = chatData.length;            
        vipLv = chatData.vipLv;                   
    }
}
