/*
 * Decodes a VR activation reply by reading the message id and then building a MsgPlayerActiveVR,
 * which reads two integers, keeps the second as result and queues itself with MsgSender.
 */
using UnityEngine;

namespace CS.Net.Reveive
{
    class NetReceivePlayerActiveVR
    {
        private NetPacket pack;

        public NetReceivePlayerActiveVR(NetPacket pack)
        {
            this.pack = pack;
            NetBitStream bs = new NetBitStream();
            bs.BeginRead(pack);
            ushort msgid = 0;
            bs.TOID(out msgid);
            MsgPlayerActiveVR msgRecv = new MsgPlayerActiveVR(bs, msgid);
        }
    }
      class MsgPlayerActiveVR : MsgBase
    {
        public int result;

        public MsgPlayerActiveVR(NetBitStream bs, ushort msgid) : base(msgid)
        {
            // The first integer is read only to move past it, so that result comes from the
            // second.
            int keys = bs.ReadInt();
            result = bs.ReadInt();
            MsgSender.Instance.AddMsg(this);
        }
    }    
}
