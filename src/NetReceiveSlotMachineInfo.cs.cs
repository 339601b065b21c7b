/*
 * Parses the slot-machine state into GameProData and signals it twice. The nested message reads
 * eight ints, a ushort and two strings, copies them into slotMachineInfo with the current UTC time
 * when that object exists, and queues itself on MsgSender; the outer constructor then adds
 * ReceiveNotify message 80. Because parsing finishes inside the constructor call, slotMachineInfo
 * is already updated by the time that notification is added.
 */
using System;

public class NetReceiveSlotMachineInfo
{
	//============================================N->C===============================================

    public NetReceiveSlotMachineInfo(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgReceiveSlotMachineInfo msg = new MsgReceiveSlotMachineInfo(bitStream, id);
        ReceiveNotify.AddMessage(80);
    }
    public class MsgReceiveSlotMachineInfo : MsgBase
    {
        public MsgReceiveSlotMachineInfo(CS.Net.NetBitStream bs, ushort msgid)
            : base(msgid)
        {
            int userId = bs.ReadInt();
            int isEnd = bs.ReadInt();
            int isSlot = bs.ReadInt();
            int slot_id = bs.ReadInt();
            int diamond = bs.ReadInt();
            int slottype = bs.ReadInt();
            int param = bs.ReadInt();
            int cdtime = bs.ReadInt();
            // Read only to keep the stream aligned; the value is not stored.
            ushort user_msgbyte = bs.ReadUShort();
            string desc_1 = bs.ReadString();
            string desc_2 = bs.ReadString();

            // When slotMachineInfo is null the parsed values are dropped, but the message is still
            // queued.
            if (GameProData.Inst().slotMachineInfo != null)
            {
                GameProData.Inst().slotMachineInfo.isEnd = isEnd;
                GameProData.Inst().slotMachineInfo.isSlot = isSlot;
                GameProData.Inst().slotMachineInfo.slot_id = slot_id;
                GameProData.Inst().slotMachineInfo.diamond = diamond;
                GameProData.Inst().slotMachineInfo.slottype = slottype;
                GameProData.Inst().slotMachineInfo.param = param;
                GameProData.Inst().slotMachineInfo.cdtime = cdtime;
                GameProData.Inst().slotMachineInfo.desc_1 = desc_1;
                GameProData.Inst().slotMachineInfo.desc_2 = desc_2;
                // Stamped in UTC at parse time alongside cdtime.
                GameProData.Inst().slotMachineInfo.saveTime = DateTime.UtcNow;
            }
            UnityEngine.Debug.Log(string.Format("============================ {0} - {1} - {2} - {3} - {4}", slot_id, isEnd, param, cdtime, desc_2));

            MsgSender.Instance.AddMsg(this);
        }
    }
}
