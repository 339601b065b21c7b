/*
 * Handles the reply to entering another player's share id: result 0 does nothing, and any other
 * result shows a default tip with a localized error text.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 收到别人的玩家分享ID
/// </summary>
public class NetReceiveGetShareID
{
    public NetReceiveGetShareID(NetPacket packet)
    {
        NetBitStream nsRead = new NetBitStream();
        nsRead.BeginRead(packet);
        int userId = nsRead.ReadInt();
        int result = nsRead.ReadInt();

        if (result != 0)
        {
            string errorMsg = string.Empty;
            // Only codes 1, 2, 3, 5 and 6 have a text. Any other nonzero code, such as 4, leaves
            // errorMsg empty, and the tip still appears.
            switch (result)
            {
                case 1: errorMsg = LanguageManager.GetText("GetShareID_ERROR_1"); break;
                case 2: errorMsg = LanguageManager.GetText("GetShareID_ERROR_2"); break;
                case 3: errorMsg = LanguageManager.GetText("GetShareID_ERROR_3"); break;
                case 5: errorMsg = LanguageManager.GetText("GetShareID_ERROR_5"); break;
                case 6: errorMsg = LanguageManager.GetText("GetShareID_ERROR_6"); break;
            }

            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { errorMsg }, null, null);
        }
    }
}
