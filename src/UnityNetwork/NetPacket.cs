// UnityNetwork's received packet, a CS.Net.NetPacket with the connection event text and socket.
using System.Net.Sockets;
using CS.Net;

namespace UnityNetwork
{
    /// <summary>
    /// One frame, [ushort length][ushort id][body], kept in _bytes and read as CS.Net.NetPacket
    /// reads it, so NetBitStream.BeginRead works on it too.
    /// </summary>
    public class NetPacket : CS.Net.NetPacket
    {
        const int HEAD_LENGTH = 2;
        const int ID_LENGTH = 2;

        public byte[] _bytes = new byte[CS.Net.NetBitStream.header_length + CS.Net.NetBitStream.max_body_length];
        public string _error;
        public Socket _peer;

        public NetPacket()
        {
        }

        /// <summary>
        /// data is the id and body of one frame, its length prefix taken off (ReceiveToPacket).
        /// </summary>
        public NetPacket(byte[] data)
        {
            data.CopyTo(_bytes, HEAD_LENGTH);
            System.BitConverter.GetBytes((ushort)(data.Length + HEAD_LENGTH)).CopyTo(_bytes, 0);
            Frame();
        }

        /// <summary>
        /// Sets the id; a packet without a body (the connection events) becomes a frame of the id alone.
        /// </summary>
        public void SetIDOnly(ushort msgid)
        {
            System.BitConverter.GetBytes(msgid).CopyTo(_bytes, HEAD_LENGTH);
            if (System.BitConverter.ToUInt16(_bytes, 0) < HEAD_LENGTH + ID_LENGTH)
            {
                System.BitConverter.GetBytes((ushort)(HEAD_LENGTH + ID_LENGTH)).CopyTo(_bytes, 0);
            }
            Frame();
        }

        private void Frame()
        {
            int len = System.BitConverter.ToUInt16(_bytes, 0);
            CSStream stream = new CSStream(len);
            stream.Write(_bytes, 0, 0, len);
            Init(stream);
        }
    }
}
