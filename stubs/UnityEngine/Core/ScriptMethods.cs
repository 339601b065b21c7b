// Stand-in for the Unity engine: finds and calls script messages (Awake, Update, SendMessage targets ...) by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal sealed class ScriptCallbacks
	{
		public MethodInfo Awake, Start, Update, LateUpdate, FixedUpdate, OnEnable, OnDisable, OnDestroy, OnLevelWasLoaded, OnApplicationQuit;
	}

	internal static class ScriptMethods
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, ScriptCallbacks> s_Callbacks = new Dictionary<Type, ScriptCallbacks>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		public static ScriptCallbacks Get(Type type)
		{
			ScriptCallbacks cb;
			if (!s_Callbacks.TryGetValue(type, out cb))
			{
				cb = new ScriptCallbacks();
				cb.Awake = Find(type, "Awake", 0, true);
				cb.Start = Find(type, "Start", 0, true);
				cb.Update = Find(type, "Update", 0, true);
				cb.LateUpdate = Find(type, "LateUpdate", 0, true);
				cb.FixedUpdate = Find(type, "FixedUpdate", 0, true);
				cb.OnEnable = Find(type, "OnEnable", 0, true);
				cb.OnDisable = Find(type, "OnDisable", 0, true);
				cb.OnDestroy = Find(type, "OnDestroy", 0, true);
				cb.OnLevelWasLoaded = Find(type, "OnLevelWasLoaded", 1, true);
				cb.OnApplicationQuit = Find(type, "OnApplicationQuit", 0, true);
				s_Callbacks[type] = cb;
			}
			return cb;
		}

		public static MethodInfo Find(Type type, string name, int argCount)
		{
			return Find(type, name, argCount, false);
		}

		static MethodInfo Find(Type type, string name, int argCount, bool exact)
		{
			string key = type.AssemblyQualifiedName + "|" + name + "|" + argCount + "|" + exact;
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found))
				return found;
			MethodInfo fallback = null;
			for (Type t = type; t != null && t != typeof(object) && found == null; t = t.BaseType)
			{
				if (t.Assembly == typeof(ScriptMethods).Assembly && t != type)
					break;
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					int n = m.GetParameters().Length;
					if (n == argCount)
					{
						found = m;
						break;
					}
					if (!exact && fallback == null && n <= 1)
						fallback = m;
				}
			}
			if (found == null)
				found = fallback;
			s_Methods[key] = found;
			return found;
		}

		public static object Invoke(object target, MethodInfo m, object value)
		{
			if (m == null)
				return null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					object v = value;
					if (v == null && ps[0].ParameterType.IsValueType)
						v = Activator.CreateInstance(ps[0].ParameterType);
					args = new object[] { v };
				}
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// Calls a script method; a method that returns IEnumerator runs as a coroutine, as Unity does.
		public static void Call(MonoBehaviour target, MethodInfo m, object value)
		{
			object result = Invoke(target, m, value);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && m.ReturnType == typeof(IEnumerator))
				EngineHost.StartCoroutine(target, routine, m.Name);
		}

		public static Type FindType(string name)
		{
			Type found;
			if (s_Types.TryGetValue(name, out found) && found != null)
				return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t != null && (t.FullName == name || t.Name == name))
					{
						found = t;
						if (t.FullName == name)
							break;
					}
				}
				if (found != null && found.FullName == name)
					break;
			}
			s_Types[name] = found;
			return found;
		}
	}
}
