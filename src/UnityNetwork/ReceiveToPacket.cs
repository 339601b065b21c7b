/*
 * Reassembles a byte stream into packets and hands each one to NetReceiveOperation. Each packet
 * starts with a 2-byte little-endian size that counts those two bytes, and the rest of the packet
 * is its body. Received data is appended to leftData at leftLength, complete packets are consumed
 * from the front, and leftMove shifts the unread tail to the start for the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CS.Net;


using UnityNetwork;
using UnityEngine;
using System.Net.Sockets;

namespace UnityNetwork
{
    /// <summary>
    /// 以包为单位返回数据的工具
    /// </summary>
    class ReceiveToPacket
    {
        const int MAX_PACKET_SIZE = 1024 * 10;
        /// <summary>
        /// Sized for one largest packet plus one receive buffer, so an unfinished packet and a new
        /// read fit together.
        /// </summary>
        byte[] leftData = new byte[MAX_PACKET_SIZE + StateObject.BufferSize];
        int leftLength = 0;
        NetworkManager _netMgr;
        ServerType _serverType;
        public NetReceiveOperation operation;

        public ReceiveToPacket(NetworkManager netMgr,ServerType serverType)
        {
            _serverType = serverType;
            operation = new NetReceiveOperation(serverType);
            _netMgr = netMgr;
            leftLength = 0;
        }

        public void AddReceiveData(byte[] data, int length)
        {
            // data.CopyTo copies all of data, so the whole array must fit in leftData from
            // leftLength onward; length gives how many of those bytes count.
            data.CopyTo(leftData, leftLength);
            leftLength += length;

            int byteLength = leftLength;

            using (Stream stream = new MemoryStream(leftData))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // BinaryReader reads the size little-endian from the start of the buffer.
                    int packSize = reader.ReadUInt16();
                    // Example: with 10 bytes buffered and a first size of 6, a 4-byte body is
                    // pushed and leftLength becomes 4; if the next size read is 8, the loop stops
                    // and leftMove(6) moves the last 4 bytes to the front.
                    while (packSize <= leftLength)
                    {
                        //2字节长度
                        int dataLength = packSize - 2;

                        byte[] packetData = reader.ReadBytes(dataLength);

                        PushPacket(packetData);

                        leftLength -= packSize;

                        // When the data ends exactly at a packet boundary, no further size is
                        // read, and the loop ends because leftLength is then 0.
                        if (reader.BaseStream.Position != byteLength)
                        {
                            packSize = reader.ReadUInt16();
                        }
                    }
                }
            }
            leftMove(byteLength - leftLength);
        }

        /// <summary>
        /// operation is public and can be set to null, so it is recreated with the stored server
        /// type when needed.
        /// </summary>
        private void   PushPacket(byte[] data)
        {
            NetPacket packet = new NetPacket(data);
            if (operation == null)
                operation = new NetReceiveOperation(_serverType);
            operation.Operation(packet);
        }

        /// <summary>
        /// Shifts every byte from position length onward left by length, which removes the consumed
        /// packets from the front.
        /// </summary>
        private void leftMove(int length)
        {
            if (length <= 0)
                return;
            for (int i = length; i < leftData.Length - 1; ++i)
            {
                leftData[i - length] = leftData[i];
            }
        }
    }
}
