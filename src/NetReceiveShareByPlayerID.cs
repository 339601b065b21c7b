/*
 * Handles the reply to a share request. Six ints are read, and the error id either picks a
 * localized tip or, if no tip results, leads to a broadcast of the score and config value as a
 * share reward.
 */
using CS.Net;

public class NetReceiveShareByPlayerID
{
    public NetReceiveShareByPlayerID(NetPacket package)
    {
        NetBitStream _bs = new NetBitStream();
        _bs.BeginRead(package);
        int playerID=_bs.ReadInt();
        int ErrorId = _bs.ReadInt();
        int type = _bs.ReadInt();
        int grade = _bs.ReadInt();
        int score = _bs.ReadInt();
        int configValue = _bs.ReadInt();

        string tip = string.Empty;
        switch (ErrorId)
        {
            case 0:
                break;
            case 1:
                tip = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case 2:
                tip = LanguageManager.GetText(LanguageKey.SHARE_ID_NONE);
                break;
            case 3:
                tip = LanguageManager.GetText(LanguageKey.SHARDING_STATE);
                break;
            case 4:
                // Only this case uses the grade, which is formatted into the max-level text.
                tip = string.Format(LanguageManager.GetText(LanguageKey.MORE_THAN_MAX_LEVEL), grade);
                break;
        }

        // An empty tip means success. Error id 0, and any id outside 1 to 4, both lead to the
        // reward broadcast.
        if (tip != string.Empty)
        {

            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tip }, null, null);

        }
        else
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.GET_SHARE_ITEM_REWARD.ToString(), score, configValue);
        }
    }
}
