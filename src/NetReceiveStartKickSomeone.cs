/*
 * Reports the result of starting a kick vote to fight chat. Condition ids 0 to 5 each pick a
 * localized text, which is sent as event 91 on the FightChat_All channel. Any other id sends
 * nothing.
 */
using CS.Net;
using Fighting;
public class NetReceiveStartKickSomeone
{
    public NetReceiveStartKickSomeone(NetPacket package)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(package);

        int _playerId = _NetBitStream.ReadInt();
        int conditonId = _NetBitStream.ReadInt();

        // Condition 0 uses the kick-begun text, and 1 to 5 use the error texts.
        if (conditonId == 0)
        {
            // Each branch dispatches the same event name and chat type and only the text key
            // differs, so a new condition needs only another key.
            FightEventManager.Instance.DispatchEvent("91", new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_KICKISBIGIN), AllChatType.FightChat_All });
        }
        else if (conditonId == 1)
        {
            FightEventManager.Instance.DispatchEvent("91", new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR), AllChatType.FightChat_All });
        }
        else if (conditonId == 2)
        {
            FightEventManager.Instance.DispatchEvent("91", new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_KICKHASKICKSOMEONEERROR), AllChatType.FightChat_All });
        }
        else if (conditonId == 3)
        {
            FightEventManager.Instance.DispatchEvent("91", new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_KICKHASBEKICKERROR), AllChatType.FightChat_All });
        }
        else if (conditonId == 4)
        {
            FightEventManager.Instance.DispatchEvent("91", new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_KICKBEKICKISVIPERROR), AllChatType.FightChat_All });
        }
        else if (conditonId == 5)
        {
            FightEventManager.Instance.DispatchEvent("91", new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_KICKOVERERROR), AllChatType.FightChat_All });
        }
    }
}
