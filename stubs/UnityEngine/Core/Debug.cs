// Stand-in for the Unity engine: Debug (log to the console and to Application's log callbacks).
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public sealed class Debug
	{
		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			string prefix = type == LogType.Log ? "" : type.ToString() + ": ";
			Console.WriteLine(type == LogType.Exception ? prefix + text + "\n" + stackTrace : prefix + text);
			Application.RaiseLog(text, stackTrace ?? "", type);
		}

		static string Trace()
		{
			return new StackTrace(2, false).ToString();
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message, null);
		}

		/// <summary>
		/// The context is ignored; Unity uses it only to link the console entry to that object.
		/// </summary>
		public static void Log(object message, Object context)
		{
			Write(LogType.Log, message, null);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message, null);
		}

		public static void LogWarning(object message, Object context)
		{
			Write(LogType.Warning, message, null);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message, Trace());
		}

		public static void LogError(object message, Object context)
		{
			Write(LogType.Error, message, Trace());
		}

		public static void LogException(Exception exception)
		{
			if (exception == null)
				return;
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
		}

		public static void LogException(Exception exception, Object context)
		{
			LogException(exception);
		}

		/// <summary>
		/// Draws nothing, unlike Unity's Scene view lines.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
		{
		}
	}
}
