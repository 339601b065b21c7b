/*
 * Routes an incoming packet to a per-command receive class by its command id, constructing that
 * class with the packet.
 */
using UnityEngine;

namespace CS.Net.Reveive
{
    public class TcpReceiveMulit
    {
        public TcpReceiveMulit()
        {

        }

        public void Option(NetPacket pack, ushort uid, int length)
        {
            // Only the three listed command ids are handled; any other uid falls through the
            // switch and the packet is left untouched.
            switch (uid)
            {
                case (ushort)ServerCommand.NET_MSG_GATE_TO_UTL_LGS_CHECK_ACCOUNT_RET:
                    new NetReceiveLoginServer(pack);
                    break;
                case (ushort)ServerCommand.NET_MSG_GATE_TO_CLIENT_GET_COUNTRY_LIST_RET:
                    new NetReceiveGetCountry(pack);
                    break;
                case (ushort)ServerCommand.NET_MSG_GATE_TO_CLIENT_GET_RANDOM_NAME_RET:
                    new NetReceiveGetRandomPlayerName(pack);
                    break;
            }
        }
    }
}
