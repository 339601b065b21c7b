/*
 * Builds and parses binary messages in one fixed array of header_length + max_body_length bytes.
 * Writers append values in BitConverter's platform byte order after a 2-byte length slot at offset
 * 0, and advance _bodyLength; BeginWrite puts a 16-bit message id at offset 2 and counts it as
 * body. EncodeHeader then stores the total length in the slot. Readers use a separate cursor,
 * _readLength, checked by CanRead; a read that does not fit returns a default value and leaves the
 * cursor where it was. Reading starts either from BeginRead, with an array taken from a NetPacket,
 * or from DecodeHeader on the current array, which reads the length and id and places the cursor
 * at 4. A write that would exceed max_body_length is skipped without notice.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace CS.Net
{
public class NetBitStream
{
    /// <summary>
    /// Also the offset where BeginWrite places the message id.
    /// </summary>
    public const int header_length = 2;  //包头 包长2字节
    
    //解密串长度
    public const int FIRST_READ_LEN = 4;
    /// <summary>
    /// 40960 bytes, the limit on _bodyLength for writes and on _readLength + count for reads.
    /// </summary>
    public const int max_body_length = 1024 * 40;
    //各种类型数据长度
    public const int BYTE_LEN = 1;
    public const int BOOL_LEN = 1;
    public const int INT32_LEN = 4;
    public const int SHORT16_LEN = 2;
    public const int FLOAT_LEN = 4;
    public const int DOUBLE_LEN = 8;
    public const int LONG_LEN = 8;

    /// <summary>
    /// Filled only by DecodeHeader, from bytes 2 and 3.
    /// </summary>
    public ushort _header;
    /// <summary>
    /// A new instance allocates 40962 bytes; BeginRead and the BYTES setter replace the array
    /// without resetting either cursor.
    /// </summary>
    private byte[] _bytes;

    /// <summary>
    /// Bytes written after the length slot, including the 2-byte id from BeginWrite.
    /// </summary>
    private int _bodyLength;
    /// <summary>
    /// Absolute array index of the next byte to read.
    /// </summary>
    private int _readLength;

    public NetBitStream()
    {
        _bodyLength = 0;
        _bytes = new byte[header_length + max_body_length];
    }
    public byte[] BYTES
    {
        get
        {
            return _bytes;
        }
        set
        {
            _bytes = value;
        }
    }
    public int BodyLength
    {
        get
        {
            return _bodyLength;
        }
    }
    public int Length
    {
        get
        {
            // Example: BeginWrite followed by WriteInt gives a body of 6, so Length is 8.
            return header_length + _bodyLength;
        }
    }
    public void TOID(out ushort msgid)
    {
        // Reads bytes 0 and 1, the same place BeginRead(NetPacket, out ushort) takes the id from.
        msgid = BitConverter.ToUInt16(_bytes, 0);
    }
    public bool CopyBytes(byte[] bs)
    {
        // Arrays longer than the buffer are rejected and nothing is copied; _readLength is left
        // unchanged either way.
        if (bs.Length > _bytes.Length){
            return false;
        }
        bs.CopyTo(_bytes, 0);

        // This reads the 2-byte length prefix, like DecodeHeader.
        _bodyLength = BitConverter.ToUInt16(_bytes, header_length - 2);
        return true;
    }

    public void BeginWrite(int vHeader)
    {
        _bodyLength = 0;
        if (_bodyLength + header_length > max_body_length){//body length寫入錯誤
            return;
        }
        // The id is cut to 16 bits, e.g. 70000 becomes 70000 - 65536 = 4464.
        byte[] lenbytes = BitConverter.GetBytes((ushort)vHeader);
        lenbytes.CopyTo(_bytes, header_length);
        // After this the body is 2 and the next value lands at offset 4.
        _bodyLength += header_length;
    }

    //写入byte
    public void WriteByte(byte bt)
    {
        // Each writer checks only the bytes it is about to add, then writes at header_length +
        // _bodyLength.
        if (_bodyLength + BYTE_LEN > max_body_length){
            return;
        }
        _bytes[header_length + _bodyLength] = bt;
        _bodyLength += BYTE_LEN;
    }
    
    public void WriteSByte(sbyte bt)
    {
        if (_bodyLength + BYTE_LEN > max_body_length){
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes((short)bt);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += BYTE_LEN;
    }

    //写入bool
    public void WriteBool(bool flag)
    {
        if (_bodyLength + BOOL_LEN > max_body_length){
            return;
        }
        byte bt;
        if (flag){
            // The flag is stored as the ASCII digit '1' or '0', and ReadBool treats only 49 as
            // true.
            bt = 49; //1
        }else{
            bt = 48;  //0 
        }
        _bytes[header_length + _bodyLength] = bt;
        _bodyLength += BOOL_LEN;
    }

    //写入int32
    public void WriteInt(int number)
    {
        if (_bodyLength + INT32_LEN > max_body_length){
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes(number);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += INT32_LEN;
    }
    public void WriteUInt(uint number)
    {
        if (_bodyLength + INT32_LEN > max_body_length){
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes(number);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += INT32_LEN;
    }

    /// <summary>
    /// 写入int16
    /// </summary>
    public void WriteShort(short number)
    {
        if (_bodyLength + SHORT16_LEN > max_body_length){
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes(number);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += SHORT16_LEN;
    }

    /// <summary>
    /// 写入int16
    /// </summary>
    public void WriteUShort(ushort number)
    {
        if (_bodyLength + SHORT16_LEN > max_body_length){
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes(number);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += SHORT16_LEN;
    }

    public void WriteFloat(float number)
    {
        if (_bodyLength + FLOAT_LEN > max_body_length){
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes(number);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += FLOAT_LEN;
    }

    //写入double
    public void WriteDouble(double number)
    {
        if (_bodyLength + DOUBLE_LEN > max_body_length){
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes(number);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += DOUBLE_LEN;
    }

    //写入long
    public void WriteLong(long number)
    {
        if (_bodyLength + LONG_LEN > max_body_length)
        {
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes(number);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += LONG_LEN;
    }

    public void WriteULong(ulong number)
    {
        if (_bodyLength + LONG_LEN > max_body_length)
        {
            return;
        }
        byte[] lenbytes = BitConverter.GetBytes(number);
        lenbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += LONG_LEN;
    }

    /// <summary>
    /// 写入str
    /// 前2 byte 写入长度
    /// </summary>
    public void WriteString(string str)
    {
        // The UTF-8 byte count is cut to 16 bits before use. Example: "abc" writes the prefix 3
        // followed by 3 bytes, so the body grows by 5.
        ushort len = (ushort)Encoding.UTF8.GetByteCount(str);
        if (_bodyLength + len> max_body_length){
            return;
        }

        // The prefix is written first, so the string bytes start at the advanced _bodyLength.
        WriteUShort(len);

        byte[] strbytes = Encoding.UTF8.GetBytes(str);
        strbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += len;
    }

    /// <summary>
    /// 写入固定長度的字符串
    /// 如果捨去部位部分寫入0
    /// </summary>
    public void WriteFixLengthString(string str, int vLen)
    {
        int len = vLen;
        if (_bodyLength + len > max_body_length)
        {
            return;
        }

        // The field is always vLen bytes: shorter text is zero-padded and longer text is cut at
        // vLen bytes, which can split a multi-byte UTF-8 character. Example: "abcd" with vLen 6
        // gives 61 62 63 64 00 00.
        byte[] temp= new byte[vLen];

        byte[] strbytes = Encoding.UTF8.GetBytes(str);
        Array.Copy(strbytes, temp, Math.Min(strbytes.Length, vLen));

        temp.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += len;
    }

    /// <summary>
    /// 不記錄長度的字符串
    /// </summary>
    public void WriteCharArray(string str)
    {
        // No length is written, so the reader must know the byte count, as ReadCharArray and
        // ReadFixLengthString require.
        ushort len = (ushort)Encoding.UTF8.GetByteCount(str);
        if (_bodyLength + len > max_body_length){
            return;
        }

        byte[] strbytes = Encoding.UTF8.GetBytes(str);
        strbytes.CopyTo(_bytes, header_length + _bodyLength);
        _bodyLength += len;
    }


    public void BeginRead(NetPacket package, out ushort msgid)
    {
        BYTES = package.GetOneComm();
        _bodyLength = 0;
        // The packet's array has no length prefix: the id is read from bytes 0 and 1, and the body
        // follows at offset 2.
        _readLength = 0;
        msgid = ReadUShort();
    }

    public void BeginRead(NetPacket package)
    {
        BYTES = package.GetOneComm();
        // The cursor skips the first two bytes without returning them.
        _readLength = header_length;
    }

    private bool CanRead(int count)
    {
        // Example: with _readLength 40958, a 4-byte read fails because 40962 exceeds
        // max_body_length, even though the array holds 40962 bytes.
        return count >= 0 && _bytes != null
            && _readLength + count <= max_body_length
            && _readLength + count <= _bytes.Length;
    }

    //讀取byte
    public byte ReadByte()
    {
        byte bt = 0;
        if (!CanRead(BYTE_LEN))
        {
            return bt;
        }
        bt = _bytes[_readLength];
        _readLength += BYTE_LEN;
        return bt;
    }

    public string ReadIpAddress()
    {
        string result = string.Empty;
        if (!CanRead(4))
        {
            return result;
        }
        
        // Each of the four bytes is printed in decimal in array order, separated by dots.
        for (int i = 0; i < 4; i++)
        {
            if (i != 3){
                result += _bytes[_readLength].ToString() + ".";
            }else{
                result += _bytes[_readLength].ToString();
            }
            _readLength += 1;

        }

        return result;
    }

    //讀取sbyte
    public sbyte ReadSByte()
    {
        sbyte bt = 0;
        if (!CanRead(BYTE_LEN)){
            return bt;
        }
        byte b = _bytes[_readLength];
        // The cast reinterprets the bits, so 255 reads as -1.
        bt = (sbyte)b;
        _readLength += BYTE_LEN;
        return bt;
    }
    //讀取bool
    public bool ReadBool()
    {
        bool result = false;
        if (!CanRead(BOOL_LEN))
        {
            return result;
        }
        byte ret = _bytes[_readLength];
        // Any byte other than 49, including 1, reads as false.
        if (ret == 49){ //1
            result = true;
        }else{
            result = false;
        }
        _readLength += BOOL_LEN;
        return result;
    }
    //读取int32
    public int ReadInt()
    {
        int result = 0;
        if (!CanRead(INT32_LEN))
        {
            return result;
        }
        result = BitConverter.ToInt32(_bytes, _readLength);
        _readLength += INT32_LEN;

        return result;
    }
    public uint ReadUInt()
    {
        uint result = 0;
        if (!CanRead(INT32_LEN)) {
            return result;
        }
        result = BitConverter.ToUInt32(_bytes, _readLength);
        _readLength += INT32_LEN;

        return result;
    }

    //讀取int16 short;
    public short ReadShort()
    {
        short result = 0;
        if (!CanRead(SHORT16_LEN))
        {
            return result;
        }
        result = BitConverter.ToInt16(_bytes, _readLength);
        _readLength += SHORT16_LEN;

        return result;
    }

    //讀取int16, ushort
    public ushort ReadUShort()
    {
        ushort result = 0;
        if (!CanRead(SHORT16_LEN))
        {
            return result;
        }
        result = BitConverter.ToUInt16(_bytes, _readLength);
        _readLength += SHORT16_LEN;

        return result;
    }

    public float ReadFloat()
    {
        float result = 0f;
        if (!CanRead(4))
        {
            return result;
        }

        result = BitConverter.ToSingle(_bytes, _readLength);
        _readLength += 4;

        return result;
    }

    //讀取double
    public double ReadDouble()
    {
        double result = 0.0;
        if (!CanRead(DOUBLE_LEN))
        {
            return result;
        }

        result = BitConverter.ToDouble(_bytes, _readLength);
        _readLength += DOUBLE_LEN;

        return result;
    }

    //讀取long
    public long ReadLong()
    {
        long result = 0;
        if (!CanRead(LONG_LEN))
        {
            return result;
        }

        result = BitConverter.ToInt64(_bytes, _readLength);
        _readLength += LONG_LEN;

        return result;
    }

    public ulong ReadULong()
    {
        ulong result = 0;
        if (!CanRead(LONG_LEN))
        {
            return result;
        }

        result = BitConverter.ToUInt64(_bytes, _readLength);
        _readLength += LONG_LEN;

        return result;
    }

    //讀取string
    public string ReadString()
    {
        string result = string.Empty;
        ushort strlen;
        // The prefix is consumed first; if the text does not fit, the result is empty but the
        // cursor has already moved past the 2 prefix bytes.
        strlen = ReadUShort();
        if (!CanRead(strlen))
        {
            return string.Empty;
        }

        result = Encoding.UTF8.GetString(_bytes, _readLength, strlen);
        _readLength += strlen;

        return result;
    }

    /// <summary>
    /// 讀取string
    /// </summary>
    public string ReadFixLengthString(ushort vLen)
    {
        string result = string.Empty;
        ushort strlen = vLen;
        // A length longer than the remaining readable bytes gives an empty string and leaves the
        // cursor unchanged.
        if (!CanRead(strlen))
        {
            return string.Empty;
        }

        result = Encoding.UTF8.GetString(_bytes, _readLength, strlen);
        _readLength += strlen ;

        return result;
    }

    /// <summary>
    /// 讀取多位英語字符段文本
    /// </summary>
    public void ReadCharArray(out string str, int len)
    {
        str = string.Empty;
        // A negative len also fails here and returns an empty string.
        if (!CanRead(len))
        {
            return;
        }

        str = Encoding.UTF8.GetString(_bytes, _readLength, len);
        _readLength += len;
    }

    //结尾 做包头 长度
    public void EncodeHeader()
    {
        // Must run after the last write. Example: a body of 6 stores 8 in bytes 0 and 1.
        int len = _bodyLength + header_length;
        byte[] lenbytes = BitConverter.GetBytes((ushort)len);
        lenbytes.CopyTo(_bytes, header_length - 2);
    }
    //解析包头部分
    public void DecodeHeader()
    {
        test();
        // The prefix is taken as is, so _bodyLength receives the total that EncodeHeader wrote
        // (body plus 2).
        _bodyLength = BitConverter.ToUInt16(_bytes, header_length - 2);
        _header = BitConverter.ToUInt16(_bytes, header_length);
        // The cursor skips the 2 length bytes and the 2 id bytes.
        _readLength = FIRST_READ_LEN;
    }

    void test()
    {
    }
}
}
