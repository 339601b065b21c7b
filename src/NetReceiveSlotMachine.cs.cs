/// <summary>
/// Reads the spin result directly: after the message id, user id and error id, a zero error id is
/// followed by three diamond ints that are copied into GameProData's slot-machine info, then a
/// Gac_SlotMachineOk notification is added; any other error id stops reading and notifies nothing.
/// </summary>
public class NetReceiveSlotMachine
{
	//============================================N->C===============================================

    public NetReceiveSlotMachine(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        int userId = bitStream.ReadInt();
        int errorId = bitStream.ReadInt();
        if (errorId == 0)
        {
            int duandimaond = bitStream.ReadInt();
            int showdiamond = bitStream.ReadInt();
            int getdiamond = bitStream.ReadInt();
            GameProData.Inst().slotMachineInfo.duandimaond = duandimaond;
            GameProData.Inst().slotMachineInfo.showdiamond = showdiamond;
            GameProData.Inst().slotMachineInfo.getdiamond = getdiamond;
            ReceiveNotify.AddMessage((ushort)MsgType.Gac_SlotMachineOk);
        }
    }
}
