/*
 * ReqFightItemCount carries the header fields, which NetSendFightItemCount writes under opcode
 * 7227 as four ints and a ushort before appending the itemid of each Box in list, if one is given.
 */
using CS.Net;
using UnityEngine;

using System.Collections.Generic;

public class ReqFightItemCount
{
    public int UserId;
    public int ItemId;
    public int ItemCount;
    public int Index;
    /// <summary>
    /// Written exactly as the caller set it; nothing here derives it from list.
    /// </summary>
    public ushort length; 

}

public class NetSendFightItemCount
{
    public NetSendFightItemCount(ReqFightItemCount msg,List<Box> list = null)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7227);
        pkg.WriteInt(msg.UserId);
        pkg.WriteInt(msg.ItemId);
        pkg.WriteInt(msg.ItemCount);
        pkg.WriteInt(msg.Index);
        pkg.WriteUShort(msg.length); // 后续附加包的长度
        // A null list writes no trailing ints, so the body ends after the ushort.
        if(list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                pkg.WriteInt(list[i].itemid);
            }
        }
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
