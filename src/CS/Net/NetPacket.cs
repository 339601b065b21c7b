/*
 * Builds and parses length-prefixed binary packets held in a CSStream. Each packet starts with a
 * 2-byte total length that counts the header itself, then a 2-byte identifier, then fields in
 * BitConverter's platform byte order. Writing goes BeginWrite, the Write calls in the order the
 * receiver reads them, then EndWrite, which fills in the length collected in bodylength. Reading
 * goes isIntact to check that a full packet is buffered, BeginRead, ReadIdentifier and the field
 * reads, each bounds-checked by CheckRead, then EndRead to drop the packet from the front of the
 * stream. Vectors and quaternions travel either as raw floats or as ints scaled by 10000.
 */
using System;
using System.Text;
using UnityEngine;

namespace CS.Net
{
    public class NetPacket
    {

        /// <summary>
        /// Byte widths passed to CheckRead and added to position by the Read methods; ReadFloat and
        /// ReadDouble use sizeof instead.
        /// </summary>
        public class DataType
        {
            public const int INT = 4;
            public const int UINT = 4;
            public const int SHORT = 2;
            public const int USHORT = 2;
            public const int LONG = 8;
            public const int ULONG = 8;
            public const int DOUBLE = 16;
            public const int BOOL = 1;
        }

        #region 属性
        /// <summary>
        /// Fixed-point scale for the int-based vector methods: 1.23456 is sent as (int)12345.6 =
        /// 12345 and read back as 1.2345, so four decimals survive and the rest is cut toward zero.
        /// Components beyond about ±214748 no longer fit in an int once scaled.
        /// </summary>
        public const int FLOAT_TO_INT = 10000;
        public const float INT_TO_FLOAT = 0.0001f;
        //包头长度
        const int HEAD_LENGTH = 2;
        //协议头长堵
        const int CONTENT_LENGTH = 2;
        //浮点数转换精度
        const int FLOAT_ACCURACY = 1000;
        //bufer
        CSStream stream;
        //包体长度
        protected int bodylength;
        //读结构长度
        ushort readLength;
        //偏移
        int position = 0;
        //发送的数据
        public byte[] buffer
        {
            // Null until Init, BeginWrite or BeginRead has given the packet a stream.
            get
            {
                if (stream != null)
                {
                    return stream.GetBuffer();
                }
                return null;
            }
        }
        /// <summary>
        /// 数据流
        /// </summary>
        public CSStream Stream
        {
            get
            {
                return stream;
            }
        }
        /// <summary>
        /// 包体长度，以字节为单位
        /// </summary>
        public int BodyLength
        {
            get
            {
                return bodylength;
            }
        }
        /// <summary>
        /// 是否已开始初始化或读取buffer
        /// </summary>
        public bool isInit
        {
            get
            {
                // Becomes true after Init, BeginWrite or BeginRead; nothing here sets stream back
                // to null.
                return stream != null;
            }
        }
        #endregion

        #region 公共函数
        public NetPacket()
        {
        }
        /// <summary>
        /// 读取buffer流
        /// </summary>
        /// <param name="stream"></param>
        public void Init(CSStream stream)
        {
            // Only attaches the stream; position and readLength keep their old values, so reading
            // still goes through BeginRead.
            this.stream = stream;
        }
        /// <summary>
        /// 获得数据流的某条协议
        /// </summary>
        /// <returns>The identifier.</returns>
        public ushort GetIdentifier()
        {
            // Reads the identifier at offset HEAD_LENGTH of the packet at the front of the stream
            // without moving position.
            return BitConverter.ToUInt16(stream.AllBuffer, HEAD_LENGTH);
        }
        /// <summary>
        /// 获得协议长度
        /// </summary>
        /// <returns></returns>
        public ushort GetLength()
        {
            // Total packet length, header included, taken from the first two bytes.
            return BitConverter.ToUInt16(stream.AllBuffer, 0);
        }
        /// <summary>
        /// 获得消息流的某一条协议，去除包头长度
        /// </summary>
        /// <returns>The comm.</returns>
        public byte[] GetOneComm()
        {
            // Example: a header of 12 with 12 or more bytes buffered returns the 10 bytes from
            // offset 2, which are the identifier and the body; a header below 2 or a stream
            // shorter than the header throws.
            ushort len = BitConverter.ToUInt16(stream.AllBuffer, 0);
            if (len < HEAD_LENGTH || stream.Length < len)
            {
                throw new ArgumentOutOfRangeException("len");
            }
            //包头长度+协议长度
            //长度为总包长度，因此不需要额外加上 HEAD_LENGTH
            return stream.Read(HEAD_LENGTH, len-HEAD_LENGTH);
        }
        #endregion

        #region 写数据
        /// <summary>
        /// 开始写数据，申请标志匹配
        /// </summary>
        /// <param name="identifier"></param>
        public void BeginWrite(ushort identifier)
        {
            // Every BeginWrite starts a new stream and restarts bodylength, so one instance can
            // build several packets in turn.
            stream = CSStream.New();
            // The 2 identifier bytes go at offset HEAD_LENGTH, leaving bytes 0-1 for the length
            // EndWrite writes.
            byte[] data = BitConverter.GetBytes(identifier);
            // bodylength counts the whole packet, header included, so it starts at 4 for the
            // length and identifier slots.
            bodylength = HEAD_LENGTH;
            bodylength += CONTENT_LENGTH;
            stream.Write(data, HEAD_LENGTH, 0, data.Length);
        }


        /// <summary>
        /// 倒带
        /// </summary>
        public void EndWrite()
        {
            // Call after the last Write, since it records bodylength as it stands. Example:
            // BeginWrite(7), Write(int) and Write("ab") give 4 + 4 + 2 + 2 = 12. The cast keeps
            // only the low 16 bits, so a packet has to stay under 65536 bytes.
            byte[] data = BitConverter.GetBytes((ushort)bodylength);
            stream.Write(data, 0, 0, data.Length);
        }


        /// <summary>
        /// 写一个int
        /// </summary>
        /// <param name="data"></param>
        public void Write(int data)
        {
            // Each fixed-size Write appends the BitConverter bytes and adds their count to
            // bodylength; the two have to stay in step or EndWrite records a wrong length.
            byte[] buf = BitConverter.GetBytes(data);
            bodylength += buf.Length;
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// 写一个unsigned short
        /// </summary>
        /// <param name="data"></param>
        public void Write(ushort data)
        {
            byte[] buf = BitConverter.GetBytes(data);
            bodylength += buf.Length;
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// 写一个短整数
        /// </summary>
        /// <param name="data"></param>
        public void Write(short data)
        {
            byte[] buf = BitConverter.GetBytes(data);
            bodylength += buf.Length;
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// 写一个无符号整数
        /// </summary>
        /// <param name="data"></param>
        public void Write(uint data)
        {
            byte[] buf = BitConverter.GetBytes(data);
            bodylength += buf.Length;
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// 写一个长整数
        /// </summary>
        /// <param name="data"></param>
        public void Write(long data)
        {
            byte[] buf = BitConverter.GetBytes(data);
            bodylength += buf.Length;
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// 写一个浮点数
        /// </summary>
        /// <param name="data"></param>
        public void Write(float data)
        {
            byte[] buf = BitConverter.GetBytes(data);
            bodylength += buf.Length;
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// 写一个双精度浮点数
        /// </summary>
        /// <param name="data"></param>
        public void Write(double data)
        {
            byte[] buf = BitConverter.GetBytes(data);
            bodylength += buf.Length;
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// 写一个布尔值
        /// </summary>
        /// <param name="data"></param>
        public void Write(bool data)
        {
            byte[] buf = BitConverter.GetBytes(data);
            bodylength += buf.Length;
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// 写一个字符串
        /// </summary>
        /// <param name="data"></param>
        public void Write(string data)
        {
            // Layout is a ushort byte count followed by the UTF-8 bytes with no terminator, as
            // ReadString expects; the prefix holds only the low 16 bits of the count, so a string
            // has to stay within 65535 bytes.
            byte[] buf = Encoding.UTF8.GetBytes(data);

            // Write(ushort) already adds the 2 prefix bytes to bodylength, so only the text bytes
            // are added below.
            Write((ushort)buf.Length);

            stream.Write(buf, 0, buf.Length);

            bodylength += buf.Length;
        }

        /// <summary>
        /// 写一个字符串
        /// </summary>
        /// <param name="data"></param>
        public void WriteFixString(string data, int length)
        {
            // Always takes 2 + length bytes whatever the text: "hi" with length 8 writes prefix 8,
            // 'h', 'i' and six zero bytes. length counts UTF-8 bytes, and text longer than that
            // makes BlockCopy throw after the prefix is already written.
            Write((ushort)length);
            byte[] buffer = new byte[length];
            byte[] body = Encoding.UTF8.GetBytes(data);
            Buffer.BlockCopy(body, 0, buffer, 0, body.Length);
            stream.Write(buffer, 0, buffer.Length);
            bodylength += length;
        }
        /// <summary>
        /// 写一个二维向量
        /// </summary>
        /// <param name="data"></param>
        public void WriteVector2(Vector2 data)
        {
            // (int) truncates toward zero, so 0.00005 and -0.00005 both go out as 0; components go
            // x then y, the order ReadVector2 reads them.
            int value = (int)(data.x * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.y * FLOAT_TO_INT);
            Write(value);
        }
        /// <summary>
        /// 写一个三维向量
        /// </summary>
        /// <param name="data"></param>
        public void WriteVector3(Vector3 data)
        {
            int value = (int)(data.x * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.y * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.z * FLOAT_TO_INT);
            Write(value);
        }
        /// <summary>
        /// 写一个四元向量
        /// </summary>
        /// <param name="data"></param>
        public void WriteVector4(Vector4 data)
        {
            int value = (int)(data.x * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.y * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.z * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.w * FLOAT_TO_INT);
            Write(value);
        }
        /// <summary>
        /// 写一个四元数
        /// </summary>
        /// <param name="data"></param>
        public void WriteQuaternion(Quaternion data)
        {
            // Components are written x, y, z, w, the order ReadQuaternion reads them back.
            int value = (int)(data.x * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.y * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.z * FLOAT_TO_INT);
            Write(value);
            value = (int)(data.w * FLOAT_TO_INT);
            Write(value);
        }
        /// <summary>
        /// 写一个二维向量
        /// </summary>
        /// <param name="data"></param>
        public void WriteVector2Float(Vector2 data)
        {
            // Raw 4-byte floats with no scaling; these pair with ReadVector2Float, not
            // ReadVector2.
            float value = data.x;
            Write(value);
            value = data.y;
            Write(value);
        }
        /// <summary>
        /// 写一个三维向量
        /// </summary>
        /// <param name="data"></param>
        public void WriteVector3Float(Vector3 data)
        {
            float value = data.x;
            Write(value);
            value = data.y;
            Write(value);
            value = data.z;
            Write(value);
        }
        /// <summary>
        /// 写一个四元向量
        /// </summary>
        /// <param name="data"></param>
        public void WriteVector4Float(Vector4 data)
        {
            float value = data.x;
            Write(value);
            value = data.y;
            Write(value);
            value = data.z;
            Write(value);
            value = data.w;
            Write(value);
        }
        /// <summary>
        /// 写一个四元数
        /// </summary>
        /// <param name="data"></param>
        public void WriteQuaternionFloat(Quaternion data)
        {
            float value = data.x;
            Write(value);
            value = data.y;
            Write(value);
            value = data.z;
            Write(value);
            value = data.w;
            Write(value);
        }
        #endregion

        #region 读数据
        public bool isIntact
        {
            // Example: with 10 bytes buffered and a header of 12 this stays false until at least 2
            // more bytes arrive; a header value below 2 is rejected as well.
            get{
                // 判断包头长度
                if (stream.Length < HEAD_LENGTH)
                {
                    return false;
                }
                // 读包体长度
                ushort len = BitConverter.ToUInt16(stream.AllBuffer, 0);
                //包头长度+协议长度
                // 判断总包体长度
                if (len < HEAD_LENGTH || stream.Length < len)
                {
                    return false;
                }
                return true;
            }
        }

        #region 混乱数据处理

        /// <summary>
        /// 清除无效的数据
        /// </summary>
        /// <returns></returns>
        public bool ThrowErrorData()
        {
            // Scans all of AllBuffer for the first 0xFF byte and drops everything up to and
            // including it. If none is found, pos stays 0 and nothing is removed; the method
            // returns true either way.
            int len = stream.AllBuffer.Length;
            int pos = 0;
            for (int i = 0; i < len; i++)
            {
                if ((sbyte)stream.AllBuffer[i] == -1)
                {
                    pos = i + 1;
                    break;
                }
            }
            stream.Remove(0, pos);
            return true;
        }
        #endregion
        /// <summary>
        /// 开始读取某条协议
        /// </summary>
        public void BeginRead(CSStream stream)
        {

            // Position restarts at 0 and then skips the 2-byte length, so the first read returns
            // the identifier; readLength keeps the header value for CheckRead and EndRead.
            position = 0;
            this.stream = stream;
            readLength = BitConverter.ToUInt16(stream.AllBuffer, 0);
            position += HEAD_LENGTH;
        }
        /// <summary>
        /// 读取结束
        /// </summary>
        public void EndRead()
        {
            // Removes exactly the header length from the front even if not every field was read,
            // so the next packet starts at offset 0 for the next BeginRead.
            stream.Remove(0, readLength);
        }
        /// <summary>
        /// 检查当前协议内剩余长度
        /// </summary>
        /// <param name="size"></param>
        private void CheckRead(int size)
        {
            // A read fails if it would run past the current packet's header length, past the
            // buffered data or past the array itself. Example: readLength 12 with position 10
            // allows a 2-byte read, but an int throws.
            if (position < 0 || position + size > readLength || position + size > stream.Length || position + size > stream.AllBuffer.Length)
            {
                throw new ArgumentOutOfRangeException("size");
            }
        }
        /// <summary>
        /// 读一个协议标志
        /// </summary>
        /// <returns></returns>
        public ushort ReadIdentifier()
        {
            // Reads the 2 bytes after the length, so it comes first after BeginRead.
            return ReadUShort();
        }
        /// <summary>
        /// 读一个short
        /// </summary>
        /// <returns></returns>
        public short ReadShort()
        {
            CheckRead(DataType.SHORT);
            short ret = BitConverter.ToInt16(stream.AllBuffer, position);
            position += DataType.SHORT;
            return ret;
        }
        /// <summary>
        /// 读一个unsigned short
        /// </summary>
        /// <returns></returns>
        public ushort ReadUShort()
        {
            CheckRead(DataType.USHORT);
            ushort ret = BitConverter.ToUInt16(stream.AllBuffer, position);
            position += DataType.USHORT;
            return ret;
        }
        /// <summary>
        /// 读一个int
        /// </summary>
        /// <returns></returns>
        public int ReadInt()
        {
            CheckRead(DataType.INT);
            int ret = BitConverter.ToInt32(stream.AllBuffer, position);
            position += DataType.INT;
            return ret;
        }
        /// <summary>
        /// 读一个uint
        /// </summary>
        /// <returns></returns>
        public uint ReadUInt()
        {
            CheckRead(DataType.UINT);
            uint ret = BitConverter.ToUInt32(stream.AllBuffer, position);
            position += DataType.UINT;
            return ret;
        }
        /// <summary>
        /// 读一个long
        /// </summary>
        /// <returns></returns>
        public long ReadLong()
        {
            CheckRead(DataType.LONG);
            long ret = BitConverter.ToInt64(stream.AllBuffer, position);
            position += DataType.LONG;
            return ret;
        }
        /// <summary>
        /// 读一个ulong
        /// </summary>
        /// <returns></returns>
        public ulong ReadULong()
        {
            CheckRead(DataType.ULONG);
            ulong ret = BitConverter.ToUInt64(stream.AllBuffer, position);
            position += DataType.ULONG;
            return ret;
        }
        /// <summary>
        /// 读一个float
        /// </summary>
        /// <returns></returns>
        public float ReadFloat()
        {
            // Checks 4 bytes and then advances 4.
            CheckRead(sizeof(float));
            float ret = BitConverter.ToSingle(stream.AllBuffer, position);
            position += sizeof(float);
            return ret;
        }
        /// <summary>
        /// 读一个double
        /// </summary>
        /// <returns></returns>
        public double ReadDouble()
        {
            CheckRead(sizeof(double));
            double ret = BitConverter.ToDouble(stream.AllBuffer, position);
            position += sizeof(double);
            return ret;
        }
        /// <summary>
        /// 读一个字符串
        /// </summary>
        /// <returns></returns>
        public string ReadString()
        {
            // The ushort prefix is read first, then CheckRead covers the text bytes; a zero prefix
            // gives an empty string.
            ushort len = ReadUShort();
            CheckRead(len);
            string ret = Encoding.UTF8.GetString(stream.AllBuffer, position, len);
            position += len;
            return ret;
        }
        /// <summary>
        /// 读取Vector2坐标
        /// </summary>
        /// <returns></returns>
        public Vector2 ReadVector2()
        {
            Vector2 ret = new Vector2();
            // Reverses WriteVector2: a stored 12345 reads back as 1.2345.
            ret.x = ReadInt() * INT_TO_FLOAT;
            ret.y = ReadInt() * INT_TO_FLOAT;
            return ret;
        }
        /// <summary>
        /// 读取Vector3坐标
        /// </summary>
        /// <returns></returns>
        public Vector3 ReadVector3()
        {
            Vector3 ret = new Vector3();
            ret.x = ReadInt() * INT_TO_FLOAT;
            ret.y = ReadInt() * INT_TO_FLOAT;
            ret.z = ReadInt() * INT_TO_FLOAT;
            return ret;
        }
        /// <summary>
        /// 读取Vector4坐标
        /// </summary>
        /// <returns></returns>
        public Vector4 ReadVector4()
        {
            Vector4 ret = new Vector4();
            ret.x = ReadInt() * INT_TO_FLOAT;
            ret.y = ReadInt() * INT_TO_FLOAT;
            ret.z = ReadInt() * INT_TO_FLOAT;
            ret.w = ReadInt() * INT_TO_FLOAT;
            return ret;
        }

        /// <summary>
        /// 读取四元数
        /// </summary>
        /// <returns></returns>
        public Quaternion ReadQuaternion()
        {
            Quaternion ret = new Quaternion();
            ret.x = ReadInt() * INT_TO_FLOAT;
            ret.y = ReadInt() * INT_TO_FLOAT;
            ret.z = ReadInt() * INT_TO_FLOAT;
            ret.w = ReadInt() * INT_TO_FLOAT;
            return ret;
        }
        /// <summary>
        /// 读取Vector2坐标
        /// </summary>
        /// <returns></returns>
        public Vector2 ReadVector2Float()
        {
            Vector2 ret = new Vector2();
            // Reads raw floats, so it pairs with WriteVector2Float.
            ret.x = ReadFloat();
            ret.y = ReadFloat();
            return ret;
        }
        /// <summary>
        /// 读取Vector3坐标
        /// </summary>
        /// <returns></returns>
        public Vector3 ReadVector3Float()
        {
            Vector3 ret = new Vector3();
            ret.x = ReadFloat();
            ret.y = ReadFloat();
            ret.z = ReadFloat();
            return ret;
        }
        /// <summary>
        /// 读取Vector4坐标
        /// </summary>
        /// <returns></returns>
        public Vector4 ReadVector4Float()
        {
            Vector4 ret = new Vector4();
            ret.x = ReadFloat();
            ret.y = ReadFloat();
            ret.z = ReadFloat();
            ret.w = ReadFloat();
            return ret;
        }
        /// <summary>
        /// 读取四元数
        /// </summary>
        /// <returns></returns>
        public Quaternion ReadQuaternionFloat()
        {
            Quaternion ret = new Quaternion();
            ret.x = ReadFloat();
            ret.y = ReadFloat();
            ret.z = ReadFloat();
            ret.w = ReadFloat();
            return ret;
        }
        #endregion

        /// <summary>
        /// Clear this instance.
        /// </summary>
        public void Clear()
        {
            // Zeroes the array that buffer returns; bodylength, position and readLength keep their
            // values.
            if (buffer != null)
            {
                Array.Clear(buffer, 0, buffer.Length);
            }
        }
    }
}
