/*
 * Listens for the three judge search replies on BroadcastMsg, keyed by the decimal string of each
 * NetCmd value, and removes the listeners by the same keys. Each handler casts the message to its
 * reply type; result 0 puts JudgePlayer.Inst into Judge mode aimed at defPlayerId, and failure
 * codes queue a localized notice.
 */
using Broadcast;

public class JudgeListener
{
    /// <summary>
    /// Call before the replies can arrive; the handlers are bound to this instance.
    /// </summary>
    internal void InitListener()
    {
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCmd.SMSG_JUDGE_FINDPLAYER).ToString(), OnNetReceiveFindPlayer);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCmd.SMSG_JUDGE_FINDROOM).ToString(), OnNetReceiveFindRoom);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCmd.SMSG_JUDGE_FINDMODEMAP).ToString(), OnNetReceiveFindModeMap);
    }

    internal void ReleaseListener()
    {
        BroadcastMsg.Instance.ReleaseListener(((ushort)NetCmd.SMSG_JUDGE_FINDPLAYER).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)NetCmd.SMSG_JUDGE_FINDROOM).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)NetCmd.SMSG_JUDGE_FINDMODEMAP).ToString());
    }

    /// <summary>
    /// Expects the message under this key to be a MsgJudgeFindRoom, since a different type leaves
    /// msg null. Codes 1 and 2 show notices; other nonzero codes do nothing.
    /// </summary>
    private void OnNetReceiveFindRoom(MsgBase arg1)
    {
        MsgJudgeFindRoom msg = arg1 as MsgJudgeFindRoom;
        if (msg.result == 0)
        {
            Combat.Data.JudgePlayer.Inst.mode = Combat.Enum.Judge.Judge;
            Combat.Data.JudgePlayer.Inst.defTarPlayerId = msg.defPlayerId;
        }
        else if (msg.result == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("JUDGE_CANNTFINDFIGHT"));
        }
        else if (msg.result == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("JUDGE_UPLIMIT"));
        }
    }

    /// <summary>
    /// Same success path as the room search; codes 1 to 3 each map to a notice, and higher codes
    /// are ignored.
    /// </summary>
    private void OnNetReceiveFindPlayer(MsgBase arg1)
    {
        MsgJudgeFindPlayer msg = arg1 as MsgJudgeFindPlayer;

        if (msg.result == 0)
        {
            Combat.Data.JudgePlayer.Inst.mode = Combat.Enum.Judge.Judge;
            Combat.Data.JudgePlayer.Inst.defTarPlayerId = msg.defPlayerId;
        }
        else if (msg.result == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("JUDGE_CANNTFINDPLAYER"));
        }
        else if (msg.result == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("JUDGE_TARGET_LEVEL_ERROR"));
        }
        else if (msg.result == 3)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("JUDGE_UPLIMIT"));
        }
    }

    private void OnNetReceiveFindModeMap(MsgBase arg1)
    {
        MsgJudgeFindModeMap msg = arg1 as MsgJudgeFindModeMap;
        // Unlike the other handlers, every nonzero result shows the same notice.
        if (msg.result == 0)
        {
            Combat.Data.JudgePlayer.Inst.mode = Combat.Enum.Judge.Judge;
            Combat.Data.JudgePlayer.Inst.defTarPlayerId = msg.defPlayerId;
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("JUDGE_CANNTFINDFIGHT"));
        }
    }
}
