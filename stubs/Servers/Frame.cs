// Stand-in for the game's own TCP servers: one frame of their wire format, [u16 totalLen][u16 msgId][body],
// little-endian; strings are a u16 UTF-8 byte length and the bytes, fixed strings n zero-padded bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Servers
{
	public sealed class FrameWriter
	{
		readonly ushort m_Id;
		readonly MemoryStream m_Body = new MemoryStream();

		public FrameWriter(ushort id)
		{
			m_Id = id;
		}

		public FrameWriter Int(int value)
		{
			return Bytes(BitConverter.GetBytes(value));
		}

		public FrameWriter UInt(uint value)
		{
			return Bytes(BitConverter.GetBytes(value));
		}

		public FrameWriter UShort(ushort value)
		{
			return Bytes(BitConverter.GetBytes(value));
		}

		public FrameWriter Short(short value)
		{
			return Bytes(BitConverter.GetBytes(value));
		}

		public FrameWriter Long(long value)
		{
			return Bytes(BitConverter.GetBytes(value));
		}

		public FrameWriter Float(float value)
		{
			return Bytes(BitConverter.GetBytes(value));
		}

		public FrameWriter Double(double value)
		{
			return Bytes(BitConverter.GetBytes(value));
		}

		public FrameWriter Byte(byte value)
		{
			return Bytes(new[] { value });
		}

		// A bool as the client writes it: the ASCII digit '1' or '0'.
		public FrameWriter Bool(bool value)
		{
			return Byte(value ? (byte)49 : (byte)48);
		}

		public FrameWriter String(string value)
		{
			byte[] b = Encoding.UTF8.GetBytes(value);
			UShort((ushort)b.Length);
			return Bytes(b);
		}

		public FrameWriter FixString(string value, int length)
		{
			byte[] b = new byte[length];
			byte[] s = Encoding.UTF8.GetBytes(value);
			Array.Copy(s, b, Math.Min(s.Length, length));
			return Bytes(b);
		}

		FrameWriter Bytes(byte[] b)
		{
			m_Body.Write(b, 0, b.Length);
			return this;
		}

		public byte[] ToArray()
		{
			byte[] body = m_Body.ToArray();
			byte[] frame = new byte[4 + body.Length];
			BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 0);
			BitConverter.GetBytes(m_Id).CopyTo(frame, 2);
			body.CopyTo(frame, 4);
			return frame;
		}
	}

	public sealed class FrameReader
	{
		readonly byte[] m_Body;
		int m_Pos;

		public FrameReader(ushort id, byte[] body)
		{
			Id = id;
			m_Body = body;
		}

		public ushort Id { get; private set; }

		public int Int()
		{
			if (m_Pos + 4 > m_Body.Length)
				return 0;
			int v = BitConverter.ToInt32(m_Body, m_Pos);
			m_Pos += 4;
			return v;
		}

		public uint UInt()
		{
			return (uint)Int();
		}

		public short Short()
		{
			byte[] b = Take(2);
			return b == null ? (short)0 : BitConverter.ToInt16(b, 0);
		}

		public long Long()
		{
			byte[] b = Take(8);
			return b == null ? 0 : BitConverter.ToInt64(b, 0);
		}

		public float Float()
		{
			byte[] b = Take(4);
			return b == null ? 0 : BitConverter.ToSingle(b, 0);
		}

		public byte Byte()
		{
			byte[] b = Take(1);
			return b == null ? (byte)0 : b[0];
		}

		public bool Bool()
		{
			return Byte() == 49;
		}

		public string FixString(int length)
		{
			byte[] b = Take(length);
			return b == null ? string.Empty : Encoding.UTF8.GetString(b).TrimEnd('\0');
		}

		byte[] Take(int n)
		{
			if (m_Pos + n > m_Body.Length)
				return null;
			byte[] b = new byte[n];
			Array.Copy(m_Body, m_Pos, b, 0, n);
			m_Pos += n;
			return b;
		}

		public string String()
		{
			if (m_Pos + 2 > m_Body.Length)
				return string.Empty;
			int len = BitConverter.ToUInt16(m_Body, m_Pos);
			m_Pos += 2;
			len = Math.Min(len, m_Body.Length - m_Pos);
			string s = Encoding.UTF8.GetString(m_Body, m_Pos, len);
			m_Pos += len;
			return s;
		}

		// Splits whole frames off the front of the buffer; a partial frame stays for the next read.
		public static List<FrameReader> Split(List<byte> buffer)
		{
			List<FrameReader> frames = new List<FrameReader>();
			while (buffer.Count >= 4)
			{
				int len = buffer[0] | (buffer[1] << 8);
				if (len < 4)
				{
					buffer.Clear();
					break;
				}
				if (buffer.Count < len)
					break;
				ushort id = (ushort)(buffer[2] | (buffer[3] << 8));
				byte[] body = buffer.GetRange(4, len - 4).ToArray();
				buffer.RemoveRange(0, len);
				frames.Add(new FrameReader(id, body));
			}
			return frames;
		}
	}
}
