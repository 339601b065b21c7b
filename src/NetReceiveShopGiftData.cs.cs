/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgShopGiftData parse the gift records
/// and queue itself for broadcast.
/// </summary>
public class NetReceiveShopGiftData
{
	//============================================N->C===============================================
	public NetReceiveShopGiftData(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgShopGiftData msg = new MsgShopGiftData(bitStream, id);
    }
}
