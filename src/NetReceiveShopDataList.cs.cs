/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgReceiveShopDataList rebuild the
/// shop list and queue itself under 7806.
/// </summary>
public class NetReceiveShopDataList
{
	//============================================N->C===============================================

    public NetReceiveShopDataList(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgReceiveShopDataList msg = new MsgReceiveShopDataList(bitStream, id);
    }
}
