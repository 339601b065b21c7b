/*
 * One chat message; the default chatId of -1 marks a message that has no server id to delete.
 */
using UnityEngine;

public class DataMessage
{
    public int chatId = -1;
    public string name;
    public string msg;
    public int level;
    public int VipLevel;
	public int icon;

    public int content_type;
    public string strfilepath = string.Empty;
    public string urlfilepath = string.Empty;
}
