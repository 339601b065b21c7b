/*
 * Reads the server's answer to a friend request (player id, result code, friend id, a 32-length
 * name and a 64-length notice) and shows a localized tip chosen by the result code.
 */
using CS.Net;

public class NetReceiveAddFriend
{
    public NetReceiveAddFriend(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        int playerID = bs.ReadInt();
        int code = bs.ReadInt();
        int friendID = bs.ReadInt();
        string name = bs.ReadFixLengthString(32);
        string notice = bs.ReadFixLengthString(64);
        string tips = string.Empty;
        // Codes 0 and 3 both use SEND_FRIEND_APPLY_SUCCESSFUL; codes 2, 4, 5 and 6 map to
        // ALREADY_YOUR_FRIEND, ALREADY_BLACK_LIST, REJECT_FRIEND_APPLY and FRIEND_NUM_MAX; code 1
        // and any unlisted value show no tip.
        switch (code)
        {
            case 0:
                tips = LanguageManager.GetText(LanguageKey.SEND_FRIEND_APPLY_SUCCESSFUL);
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tips });
                break;
            case 1:
                break;
            case 2:
                tips = LanguageManager.GetText(LanguageKey.ALREADY_YOUR_FRIEND);
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tips });
                break;
            case 3:
                tips = LanguageManager.GetText(LanguageKey.SEND_FRIEND_APPLY_SUCCESSFUL);
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tips });
                break;
            case 4:
                tips = LanguageManager.GetText(LanguageKey.ALREADY_BLACK_LIST);
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tips });
                break;
            case 5:
                tips = LanguageManager.GetText(LanguageKey.REJECT_FRIEND_APPLY);
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tips });
                break;
            case 6:
                tips = LanguageManager.GetText(LanguageKey.FRIEND_NUM_MAX);
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tips });
                break;
        }

    }
}
