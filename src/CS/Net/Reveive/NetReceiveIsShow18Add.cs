/*
 * Reads past a leading user ID, then stores the following int in the local player's IsShow18_add.
 * Moving that ID read would shift the stored value.
 */
using UnityEngine;

using CS.Net;

namespace CS.Net.Reveive
{
    class NetReceiveIsShow18Add
    {
        private NetPacket pack;

        public NetReceiveIsShow18Add(NetPacket pack)
        {
            this.pack = pack;
            NetBitStream bs = new NetBitStream();
            bs.BeginRead(pack);
            int userID = bs.ReadInt();
            
            GameProData.Inst().player.me.IsShow18_add = bs.ReadInt();
      
        }



    }
}
