/*
 * Reads two integers from a packet, the enable value first and then the active value, and stores
 * each as a VR flag on the local player; only values above zero mean true, so 1 gives true while 0
 * or -1 give false.
 */
namespace CS.Net.Reveive
{
    class NetReceiveIsPlayerActiveVR
    {
        private NetPacket pack;

        public NetReceiveIsPlayerActiveVR(NetPacket pack)
        {
            this.pack = pack;
            NetBitStream bs = new NetBitStream();
            bs.BeginRead(pack);

            int enableVR = bs.ReadInt();
            int actvieVR = bs.ReadInt();

            GameProData.Inst().player.me.enableVR = enableVR <= 0 ? false : true;
            GameProData.Inst().player.me.activeVR = actvieVR <= 0 ? false : true;
        }
    }
}
