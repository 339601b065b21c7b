/*
 * Reads one menu entry, player id, a ushort count, group id, menu type, then icon, name,
 * explanation and parameter strings, and queues the message.
 */
using UnityEngine;

public class MsgReceiveShopListMenu : MsgBase
{
    public int playerId;
    public int groupId;
    public string menuName;
    public string menuExplain;
    public int menuType;
    public string menuParameter;
    public string Iconname;

    public MsgReceiveShopListMenu(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
       
        playerId = bs.ReadInt();
        // The count only advances the stream; a single entry is read regardless.
        ushort count = bs.ReadUShort();
        groupId = bs.ReadInt();
        menuType = bs.ReadInt();
        Iconname = bs.ReadString();
        menuName = bs.ReadString();
        menuExplain = bs.ReadString();
        menuParameter = bs.ReadString();
        MsgSender.Instance.AddMsg(this);
    }
}
