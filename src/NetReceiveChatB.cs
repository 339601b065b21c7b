/*
 * Shows a tip when the server rejects a chat send. Error 0 does nothing. Codes 1 to 8 each map to
 * the WINNEWCHAT_TIP_ERROR key with the same number.
 */
using CS.Net;

public class NetReceiveChatB
{
    public NetReceiveChatB(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        int size = mReceiveNetBitStream.ReadInt();
        int error = mReceiveNetBitStream.ReadInt();
        if (error != 0)
        {
            string str = string.Empty;
            switch (error)
            {
                case 1:
                    str = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_1);
                    break;
                case 2:
                    str = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_2);
                    break;
                case 3:
                    str = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_3);
                    break;
                case 4:
                    str = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_4);
                    break;
                case 5:
                    str = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_5);
                    break;
                case 6:
                    str = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_6);
                    break;
                case 7:
                    str = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_7);
                    break;
                case 8:
                    str = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_8);
                    break;
            }
            // A non-zero code outside 1 to 8 still reaches this call, with str left as
            // string.Empty.
            TipExpand.AddTipMsg(this, TipType.DEFAULT, str);
        }

    }
}
