/*
 * Two handlers read a user id and an error code from chat replies and show a default tip for some
 * errors: NetReceiveHornChat for horn chat and NetReceiveHornChatDiamond for the diamond variant.
 * Codes 0 and 1 show nothing. Code 2 shows a missing-trumpet text in the first and a
 * not-enough-diamond text in the second, code 3 shows the same shop text in both, and other codes
 * are ignored.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 喇叭聊天
/// </summary>
public class NetReceiveHornChat
{
    public NetReceiveHornChat(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        int userId = ns.ReadInt();
        int error = ns.ReadInt();

        // Both 0 and 1 end in a bare break, so neither success nor code 1 gives the player any
        // feedback here.
        switch (error)
        { 
            case 0:
                break;
            case 1:
                break;
            case 2:
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NO_TRUMPETS) }, null, null);
                break;
            case 3:
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_9) }, null, null);
                break;
        }
    }
}

/// <summary>
/// 听筒聊天
/// </summary>
public class NetReceiveHornChatDiamond
{
    /// <summary>
    /// The packet layout and code handling are the same as in NetReceiveHornChat, and only the text
    /// for code 2 differs.
    /// </summary>
    public NetReceiveHornChatDiamond(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        int userId = ns.ReadInt();
        int error = ns.ReadInt();

        switch (error)
        { 
            case 0:
                break;
            case 1:
                break;
            case 2:
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_ISNOTENOUGH_DIAMOND) }, null, null);
                break;
            case 3:
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_9) }, null, null);
                break;
        }
    }
}
