/*
 * Adapts TcpReceive's receive handling to a UDP socket: Init hooks the socket's callbacks and each
 * override defers to the base implementation.
 */
namespace CS.Net.Reveive
{
    public class UDPReceive : TcpReceive
    {
        public UDPReceive()
        {

        }

        public override void Init(CSSocket s)
        {
            // The socket passed in must be a UDPProtocol; the as cast yields null otherwise and
            // the next assignment would throw.
            UDPProtocol socekt = s as UDPProtocol;
            socekt.onReceiveFinish = OnReceiveSocketFinish;
            socekt.onDisconnect = OnDisconnectCallback;
        }

        public override void OnDisconnectCallback(CSSocket socekt)
        {
            base.OnDisconnectCallback(socekt);
        }

        public override void Heart(CSSocket socket)
        {
            base.Heart(socket);
        }

        public override void HeartReceive()
        {
            base.HeartReceive();
        }

        public override void OnReceiveSocketFinish(CSStream stream)
        {
            base.OnReceiveSocketFinish(stream);
        }
    }
}
