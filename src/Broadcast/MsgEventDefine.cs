namespace Broadcast
{
    /// <summary>
    /// Local events raised after a packet is decoded (no listener pins their values); kept apart from the
    /// packet ids, which MsgSender broadcasts with the message as argument.
    /// </summary>
    public enum MsgEventDefine : ushort
    {
        OnReceiveRedPacket = 50001,     // NetReceiveGetRedPacket, through EventNotify
        PlayActEvent = 50002,           // NetReceiveGunRefresh, through BroadcastMsg
    }
}
