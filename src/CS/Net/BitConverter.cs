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
		/// Static-only wrapper; each GetBytes passes straight to System.BitConverter, so byte order
		/// follows the machine.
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
	}
}
