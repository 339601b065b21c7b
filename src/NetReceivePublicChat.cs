/*
 * Handles the server's reply to a public chat send. It reads the user id and an error code. For a
 * non-zero code it shows a default tip with that code's text from LanguageManager.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePublicChat
{
    public NetReceivePublicChat(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        int uid = bs.ReadInt();
        int errorCode = bs.ReadInt();

        // Codes above 4 collapse to 5, so 5, 6 and 9 all show the error-5 text.
        errorCode = errorCode > 4 ? 5 : errorCode;

        // Zero means success and shows no tip.
        if (errorCode != 0)
        {
            string notice = string.Empty;
            switch (errorCode)
            {
                case 1:
                    notice = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_1);
                    break;
                case 2:
                    notice = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_2);
                    break;
                case 3:
                    notice = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_3);
                    break;
                case 4:
                    notice = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_4);
                    break;
                case 5:
                    notice = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_5);
                    break;
                case 6:
                    notice = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_6);
                    break;
                case 7:
                    notice = LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_7);
                    break;
            }
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { notice }, null, null);
        }
    }
}
