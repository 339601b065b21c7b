// Stand-in for the Unity engine: Screen, SystemInfo and Handheld (a fixed phone-like device).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Width, height and dpi are settable here, though read-only in Unity.
	/// </summary>
	public sealed class Screen
	{
		public static int width { get; set; } = 1280;

		public static int height { get; set; } = 720;

		public static float dpi { get; set; } = 320f;

		public static bool lockCursor { get; set; }

		public static bool showCursor { get; set; } = true;
	}

	/// <summary>
	/// Fixed values, unlike Unity's real device.
	/// </summary>
	public sealed class SystemInfo
	{
		public static int systemMemorySize
		{
			get { return 4096; }
		}

		public static int graphicsMemorySize
		{
			get { return 1024; }
		}

		public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef0123456789abcdef";

		public static int graphicsPixelFillrate
		{
			get { return -1; }
		}

		public static string graphicsDeviceName
		{
			get { return "Null Device"; }
		}

		public static string graphicsDeviceVendor
		{
			get { return "None"; }
		}

		public static string graphicsDeviceVersion
		{
			get { return "NULL 1.0"; }
		}

		public static int graphicsDeviceID
		{
			get { return 0; }
		}

		public static int graphicsShaderLevel
		{
			get { return 30; }
		}

		public static int processorCount
		{
			get { return Environment.ProcessorCount; }
		}

		public static string operatingSystem
		{
			get { return "Android OS 6.0 / API-23"; }
		}
	}

	public sealed class Handheld
	{
		/// <summary>
		/// Plays nothing and returns true.
		/// </summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			return true;
		}
	}
}
