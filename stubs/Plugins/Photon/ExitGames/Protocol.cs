// Replaces Photon PUN: ExitGames.Client.Photon.Protocol, the big-endian encoding of short, int and float values.
using System;

namespace ExitGames.Client.Photon
{
	public class Protocol
	{
		public static void Serialize(short value, byte[] target, ref int targetOffset)
		{
			target[targetOffset++] = (byte)(value >> 8);
			target[targetOffset++] = (byte)value;
		}

		public static void Serialize(int value, byte[] target, ref int targetOffset)
		{
			target[targetOffset++] = (byte)(value >> 24);
			target[targetOffset++] = (byte)(value >> 16);
			target[targetOffset++] = (byte)(value >> 8);
			target[targetOffset++] = (byte)value;
		}

		public static void Serialize(float value, byte[] target, ref int targetOffset)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			if (BitConverter.IsLittleEndian)
			{
				Array.Reverse(bytes);
			}
			Buffer.BlockCopy(bytes, 0, target, targetOffset, 4);
			targetOffset += 4;
		}

		public static void Deserialize(out short value, byte[] source, ref int offset)
		{
			value = (short)((source[offset] << 8) | source[offset + 1]);
			offset += 2;
		}

		public static void Deserialize(out int value, byte[] source, ref int offset)
		{
			value = (source[offset] << 24) | (source[offset + 1] << 16) | (source[offset + 2] << 8) | source[offset + 3];
			offset += 4;
		}

		public static void Deserialize(out float value, byte[] source, ref int offset)
		{
			byte[] bytes = new byte[4];
			Buffer.BlockCopy(source, offset, bytes, 0, 4);
			if (BitConverter.IsLittleEndian)
			{
				Array.Reverse(bytes);
			}
			value = BitConverter.ToSingle(bytes, 0);
			offset += 4;
		}
	}
}
