/// <summary>
/// Reads a user id and activity serial, then removes that activity from GameProData without queuing
/// a message.
/// </summary>
public class NetReceiveRemoveActivity
{
    public NetReceiveRemoveActivity(CS.Net.NetPacket packet)
    {
        CS.Net.NetBitStream bit = new CS.Net.NetBitStream();
        bit.BeginRead(packet);
        int userid = bit.ReadInt();
        int serial = bit.ReadInt();

        GameProData.Inst().ActivityData.RemoveActivityDataById(serial);
    }
}
