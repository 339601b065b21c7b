/*
 * Handles a portrait purchase reply. After the player id it maps the error code to a localized
 * tip, or for code 3 opens the diamond shortage prompt, then queues any tip on InfoQueue.
 */
using UnityEngine;
using CS.Net;

/// <summary>
///  导致礼包限购数量加1
/// </summary>
public class NetReveiveBuyPortrait 
{
	public NetReveiveBuyPortrait(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);
        //玩家编号
        bs.ReadInt();
        //错误号
        int Error =bs.ReadInt();
        string strTip = string.Empty;
        // Code 0 and any code outside 1 to 4 leave strTip empty, so no tip is shown.
        switch (Error)
        {
            case 0:
               
                break;
            case 1:
                strTip = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case 2:
                strTip =LanguageManager.GetText(LanguageKey.HEAD_UN_NONE);
                break;
            case 3:
                GameProData.Inst().ShowDiamondInsufficient(string.Empty);
                break;
            case 4:
                strTip = LanguageManager.GetText(LanguageKey.WINLUCK_TEXT_GOLD);
                break;
        }
        if (strTip != string.Empty)
        {
            InfoQueue.I.Enqueue(strTip);
        }
    }

}
