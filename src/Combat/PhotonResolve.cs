/*
 * Converts ints, floats, shorts and Vector3 values to and from bytes with Photon's Protocol
 * serializer, reading either from raw arrays or from a CSStream at a position the caller holds.
 * The int, float and short Serialize overloads each write into a shared static buffer and return
 * that buffer, so the next call of the same size overwrites the result. Vector3 gets a fresh
 * 12-byte array, packed as x, y and z floats of four bytes each.
 */
using UnityEngine;
using System;
using ExitGames.Client.Photon;
using CS.Net;

namespace Combat
{
    public static class PhotonResolve
    {
        /// <summary>
        /// Used only as the lock object in the Vector3 readers.
        /// </summary>
        private static readonly byte[] memVector3 = new byte[12];//序列化Vector3
        private static readonly byte[] menInt = new byte[4];//序列化int
        private static readonly byte[] menshort = new byte[2];//序列化int16

        public static byte[] Serialize(int val)
        {
            // Returns the shared buffer itself, so copy or send it before the next int or float
            // Serialize call, which reuses the same four bytes.
            byte[] bts = menInt;
            int pos = 0;
            ExitGames.Client.Photon.Protocol.Serialize(val, bts, ref pos);
            return bts;
        }

        public static byte[] Serialize(float val)
        {
            // Shares menInt with the int overload, since both values take four bytes.
            byte[] bts = menInt;
            int pos = 0;
            ExitGames.Client.Photon.Protocol.Serialize(val, bts, ref pos);
            return bts;
        }

        public static byte[] Serialize(Int16 val)
        {
            byte[] bts = menshort;
            int pos = 0;
            ExitGames.Client.Photon.Protocol.Serialize(val, bts, ref pos);
            return bts;
        }

        public static byte[] Serialize(Vector3 vo)
        {
            int pos = 0;
            // A new array on each call, so the caller can keep the result.
            byte[] bts = new byte[12];
            ExitGames.Client.Photon.Protocol.Serialize(vo.x, bts, ref pos);
            ExitGames.Client.Photon.Protocol.Serialize(vo.y, bts, ref pos);
            ExitGames.Client.Photon.Protocol.Serialize(vo.z, bts, ref pos);
            return bts;
        }

        /// <summary>
        /// Reads 12 bytes from index 0; an array shorter than that makes Deserialize fail.
        /// </summary>
        public static Vector3 DeserializeVector3(byte[] bytes)
        {
            Vector3 target = new Vector3();
            lock (memVector3)
            {
                int offset = 0;
                ExitGames.Client.Photon.Protocol.Deserialize(out target.x, bytes, ref offset);
                ExitGames.Client.Photon.Protocol.Deserialize(out target.y, bytes, ref offset);
                ExitGames.Client.Photon.Protocol.Deserialize(out target.z, bytes, ref offset);
            }
            return target;
        }

        public static int DeserializeInt(CSStream inStream, ref int position)
        {
            int retVal = 0;
            // position advances by the bytes read, so consecutive calls read consecutive fields.
            ExitGames.Client.Photon.Protocol.Deserialize(out retVal, inStream.AllBuffer, ref position);
            return retVal;
        }

        public static float DeserializeFloat(CSStream inStream, ref int position)
        {
            float retVal = 0.0f;
            ExitGames.Client.Photon.Protocol.Deserialize(out retVal, inStream.AllBuffer, ref position);
            return retVal;
        }

        public static Vector3 DeserializeVector3(CSStream inStream, ref int position)
        {
            Vector3 target = new Vector3();
            lock (memVector3)
            {
                // Copies 12 bytes starting at position and decodes them from offset 0; adding
                // offset (12) afterwards leaves position on the next field.
                byte[] readBytes = inStream.Read(position, 12);
                int offset = 0;
                ExitGames.Client.Photon.Protocol.Deserialize(out target.x, readBytes, ref offset);
                ExitGames.Client.Photon.Protocol.Deserialize(out target.y, readBytes, ref offset);
                ExitGames.Client.Photon.Protocol.Deserialize(out target.z, readBytes, ref offset);

                position += offset;
            }
            return target;
        }
    }
}
