/*
 * Reads one reply into the local player. The first int, a user ID, is read into a local only so
 * that the next int lands in the local player's ISopenShare.
 */
using UnityEngine;
using CS.Net;

namespace CS.Net.Reveive
{
    class NetReceiveIsOpenShare
    {

        private NetPacket pack;

        public NetReceiveIsOpenShare(NetPacket pack)
        {
            this.pack = pack;
            NetBitStream bs = new NetBitStream();
            bs.BeginRead(pack);
            int userID = bs.ReadInt();
            GameProData.Inst().player.me.ISopenShare = bs.ReadInt();
        }
    }
}
