// Stand-in for the Unity engine: Application (paths under EngineHost.DataPath, the project's StreamingAssets, platform,
// levels, log callbacks).
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static LogCallback s_LogCallback;
		static string s_LoadedLevelName = "";
		static int s_LoadedLevel;

		public static void RegisterLogCallback(LogCallback handler)
		{
			s_LogCallback = handler;
		}

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback cb = s_LogCallback;
			if (cb != null)
				cb(condition, stackTrace, type);
		}

		static string Folder(string name)
		{
			string path = Path.Combine(EngineHost.DataPath, name);
			Directory.CreateDirectory(path);
			return path;
		}

		public static string dataPath
		{
			get { return Folder("Data"); }
		}

		public static string persistentDataPath
		{
			get { return Folder("Persistent"); }
		}

		public static string temporaryCachePath
		{
			get { return Folder("Cache"); }
		}

		// The project's StreamingAssets folder, beside the Resources folder that Resources.Load reads (the bundles the
		// app ships); where there is none, a folder under EngineHost.DataPath.
		public static string streamingAssetsPath
		{
			get
			{
				string root = Resources.RootPath;
				string shipped = root == null ? null : Path.Combine(Path.GetDirectoryName(root), "StreamingAssets");
				return shipped != null && Directory.Exists(shipped) ? shipped : Folder("StreamingAssets");
			}
		}

		/// <summary>
		/// Settable and Android by default here; Unity's Application.platform is read-only and
		/// reports the real platform.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		/// <summary>
		/// Settable here; in Unity it is read-only.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static int targetFrameRate { get; set; } = -1;

		public static bool runInBackground { get; set; }

		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

		public static bool isPlaying
		{
			// Always true here; in Unity it is false in the Editor outside Play mode.
			get { return true; }
		}

		public static bool isLoadingLevel
		{
			get { return EngineHost.IsLoadingLevel; }
		}

		public static string loadedLevelName
		{
			get { return s_LoadedLevelName; }
		}

		public static int loadedLevel
		{
			get { return s_LoadedLevel; }
		}

		// set by the start, read back by tests
		public static bool HasQuit { get; private set; }

		public static string LastOpenedURL { get; private set; }

		static int IndexOf(string name)
		{
			return EngineHost.LevelNames.IndexOf(name);
		}

		static string NameOf(int index)
		{
			return index >= 0 && index < EngineHost.LevelNames.Count ? EngineHost.LevelNames[index] : index.ToString();
		}

		// A level the build does not list (EngineHost.LevelNames) is not loaded: an error, as in Unity.
		public static void LoadLevel(string name)
		{
			LoadLevelAsync(name);
		}

		public static void LoadLevel(int index)
		{
			LoadLevelAsync(index);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			int index = IndexOf(levelName);
			if (index < 0)
			{
				Debug.LogError("Level '" + levelName + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			return EngineHost.RequestLoadLevel(levelName, index);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			if (index < 0 || index >= EngineHost.LevelNames.Count)
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			return EngineHost.RequestLoadLevel(NameOf(index), index);
		}

		internal static void SetLoadedLevel(string name, int index)
		{
			s_LoadedLevelName = name;
			s_LoadedLevel = index;
		}

		// Sends OnApplicationQuit and stops the frames (EngineHost.RunFrames/RunUntil return).
		public static void Quit()
		{
			if (HasQuit)
				return;
			HasQuit = true;
			EngineHost.Quit();
		}

		public static void CaptureScreenshot(string filename)
		{
		}

		public static void OpenURL(string url)
		{
			// Only recorded and logged here; Unity opens the URL with the system's handler.
			LastOpenedURL = url;
			Debug.Log("OpenURL: " + url);
		}

		internal static void ResetState()
		{
			s_LogCallback = null;
			s_LoadedLevelName = "";
			s_LoadedLevel = 0;
			HasQuit = false;
			LastOpenedURL = null;
		}
	}
}
