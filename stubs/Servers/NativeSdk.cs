// Stand-in for the native (Java) side of the platform SDK: init succeeds, sign-in answers as the uid it signs in
// (TestAccount.SignedIn), a share (PlatformShare) and a rating (PlatFormRate, the app store's prompt) are taken with no
// answer (the game has no receiver for either), a payment is refused, the device keeps the flag the game sets
// (setDeviceId, in a file under the data folder, so across starts; unset: 0) and getDeviceId answers it, the string
// pass-through calls (PlatFormGet*) return their argument; everything else does nothing. Its answers reach the named
// GameObject by SendMessage on a later frame, as UnitySendMessage does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Servers
{
	public sealed class NativeSdk
	{
		static readonly Queue<string[]> s_Messages = new Queue<string[]>();
		static NativeSdkPump s_Pump;

		// Set only by a test's own call: payments are then made, and the product id paid for handed to it; unset, every
		// payment is refused.
		public static Action<int> Pays;

		// The GameObject that holds the game's SDK receiver (PhonePlatform).
		public string Receiver = "PhonePlatform";
		public Action<string> Log;

		public void Install()
		{
			AndroidJavaObject.JavaSide = OnCall;
		}

		public static void Uninstall()
		{
			AndroidJavaObject.JavaSide = null;
			lock (s_Messages)
				s_Messages.Clear();
		}

		object OnCall(string className, string method, object[] args)
		{
			switch (method)
			{
				case "PlatformInit":
					Post("PlatformSDKInitCallback", "1");
					return null;
				case "PlatformLogin":
					Post("PlatformLoginSuccessCallback", string.Format("{{\"uid\":\"{0}\",\"channelid\":\"{1}\",\"token\":\"{2}\",\"gameid\":\"{3}\"}}",
						TestAccount.SignedIn, TestAccount.Channel, TestAccount.Token, TestAccount.GameId));
					return null;
				case "PlatformShare":
					if (Log != null)
						Log("[NativeSdk] shared " + Convert.ToString(args[0]).Replace("\\", "/"));
					return null;
				case "PlatFormRate":
					if (Log != null)
						Log("[NativeSdk] rating asked for");
					return null;
				case "PlatformExitGame":
					Post("PlatformExitGameCallback", "");
					return null;
				case "PlatformPay":
					if (Pays != null)
					{
						Pays(int.Parse(Regex.Match(Convert.ToString(args[0]), "\"productId\":\"(\\d+)\"").Groups[1].Value));
						Post("PlatformPayCallback", "{\"result\":\"1\",\"value\":\"paid\"}");
						return null;
					}
					Post("PlatformPayCallback", "{\"result\":\"0\",\"value\":\"refused\"}");
					return null;
				case "getDeviceId":
					Post("PlatformGetDeviceIdCallBack", File.Exists(DeviceFlagPath) ? File.ReadAllText(DeviceFlagPath) : "0");
					return null;
				case "setDeviceId":
					Directory.CreateDirectory(EngineHost.DataPath);
					File.WriteAllText(DeviceFlagPath, Convert.ToString(args[0]));
					Post("PlatformSetDeviceIdCallBack", Convert.ToString(args[0]));
					return null;
			}
			if (method.StartsWith("PlatFormGet", StringComparison.Ordinal) && args != null && args.Length == 1 && args[0] is string)
				return args[0];
			return null;
		}

		static string DeviceFlagPath
		{
			get { return Path.Combine(EngineHost.DataPath, "NativeSdkDeviceFlag.txt"); }
		}

		void Post(string method, string value)
		{
			if (Log != null)
				Log("[NativeSdk] " + Receiver + "." + method + "(" + value + ")");
			lock (s_Messages)
				s_Messages.Enqueue(new[] { Receiver, method, value });
			if (s_Pump == null)
			{
				GameObject go = new GameObject("__NativeSdk");
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_Pump = go.AddComponent<NativeSdkPump>();
			}
		}

		internal static void Deliver()
		{
			while (true)
			{
				string[] m;
				lock (s_Messages)
				{
					if (s_Messages.Count == 0)
						return;
					m = s_Messages.Dequeue();
				}
				GameObject target = GameObject.Find(m[0]);
				if (target == null)
					Debug.LogError("NativeSdk: no GameObject " + m[0] + " for " + m[1]);
				else
					target.SendMessage(m[1], m[2]);
			}
		}
	}

	// Hands the SDK's answers to the scene once a frame.
	public sealed class NativeSdkPump : MonoBehaviour
	{
		void Update()
		{
			NativeSdk.Deliver();
		}
	}
}
