public class MsgQualifyingPersonMatchCancel : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int UserId;

    /// <summary>
    /// 错误ID
    /// </summary>
    public int ErrorId;

    #endregion

    #region

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgQualifyingPersonMatchCancel(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Fields are read in wire order, user id then error id; swapping the two reads would
        // misassign both values.
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        // Queues the parsed message for later handling rather than acting on it inside the
        // constructor.
        MsgSender.Instance.AddMsg(this);
    }

    #endregion
}
