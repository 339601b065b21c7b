/*
 * Forwards each conversion between primitive values and byte arrays straight to
 * System.BitConverter, adding no state or checks. Results therefore use the machine's native byte
 * order, which is little-endian on most hardware. The GetBytes overloads return arrays sized to
 * their type, and the To* methods read that many bytes back starting at startIndex.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace CS.Net
{
	/// <summary>
	/// This changed Class.
	/// </summary>	
	public class BitConverter
	{
		/// <summary>
		/// The constructor holds no state, because every conversion member is static.
		/// </summary>
		public BitConverter ()
        {
        }

		public static byte[] GetBytes (int value)
		{
			return System.BitConverter.GetBytes(value);
		}

		public static byte[] GetBytes (uint value)
		{
			return System.BitConverter.GetBytes(value);
		}

		public static byte[] GetBytes (short value)
		{
			return System.BitConverter.GetBytes(value);
		}

		public static byte[] GetBytes (ushort value)
		{
			return System.BitConverter.GetBytes(value);
		}

		public static byte[] GetBytes (long value)
		{
			return System.BitConverter.GetBytes(value);
		}

		public static byte[] GetBytes (ulong value)
		{
			return System.BitConverter.GetBytes(value);
		}

		public static byte[] GetBytes (float value)
		{
			return System.BitConverter.GetBytes(value);
		}

		public static byte[] GetBytes (double value)
		{
			return System.BitConverter.GetBytes(value);
		}

		/// <summary>
		/// A bool becomes a one-byte array holding 1 for true and 0 for false.
		/// </summary>
		public static byte[] GetBytes (bool value)
		{
			return System.BitConverter.GetBytes(value);
		}

		/// <summary>
		/// Reads two bytes at startIndex; System.BitConverter throws if value is null or fewer than
		/// two bytes remain, e.g. a 3-byte array with startIndex 2.
		/// </summary>
		public static short ToInt16 (byte[] value, int startIndex)
		{
			return System.BitConverter.ToInt16(value, startIndex);
		}

		public static ushort ToUInt16 (byte[] value, int startIndex)
		{
			return System.BitConverter.ToUInt16(value, startIndex);
		}

		public static int ToInt32 (byte[] value, int startIndex)
		{
			return System.BitConverter.ToInt32(value, startIndex);
		}

		public static uint ToUInt32 (byte[] value, int startIndex)
		{
			return System.BitConverter.ToUInt32(value, startIndex);
		}

		public static long ToInt64 (byte[] value, int startIndex)
		{
			return System.BitConverter.ToInt64(value, startIndex);
		}

		public static ulong ToUInt64 (byte[] value, int startIndex)
		{
			return System.BitConverter.ToUInt64(value, startIndex);
		}

		public static float ToSingle (byte[] value, int startIndex)
		{
			return System.BitConverter.ToSingle(value, startIndex);
		}

		public static double ToDouble (byte[] value, int startIndex)
		{
			return System.BitConverter.ToDouble(value, startIndex);
		}
	}
}
