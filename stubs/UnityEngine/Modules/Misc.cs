// Stand-in for the Unity engine: Ping, the Android Java bridge and small enums. There is no network and no Java VM
// here: a ping ends at once with no time (-1); Java calls go to JavaSide where one is set, else do nothing and return
// the default.
using System;

namespace UnityEngine
{
	public enum FullScreenMovieControlMode
	{
		Full = 0,
		Minimal = 1,
		CancelOnInput = 2,
		Hidden = 3
	}

	public sealed class Ping
	{
		public Ping(string address)
		{
			ip = address;
		}

		public string ip { get; private set; }
		public bool isDone { get { return true; } }
		public int time { get { return -1; } }

		public void DestroyPing() { }
	}

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			ClassName = className;
		}

		internal string ClassName { get; private set; }

		// The Java side, where a stand-in plays it: gets (class, method, args) of each call and returns its answer.
		public static Func<string, string, object[], object> JavaSide;

		static ReturnType Ask<ReturnType>(string className, string methodName, object[] args)
		{
			Func<string, string, object[], object> side = JavaSide;
			object answer = side == null ? null : side(className, methodName, args);
			return answer is ReturnType ? (ReturnType)answer : default(ReturnType);
		}

		public void Call(string methodName, params object[] args) { Ask<object>(ClassName, methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Ask<ReturnType>(ClassName, methodName, args); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Ask<ReturnType>(ClassName, methodName, args); }
		public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			// A static Java object (e.g. UnityPlayer.currentActivity) is there, as in the player.
			if (typeof(FieldType) == typeof(AndroidJavaObject))
				return (FieldType)(object)new AndroidJavaObject(ClassName + "." + fieldName);
			return default(FieldType);
		}
		public void SetStatic<FieldType>(string fieldName, FieldType val) { }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(className)
		{
		}
	}
}
