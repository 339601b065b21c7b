// Replaces NGUI: EventDelegate, a callback kept in the lists of buttons, toggles, sliders, popup lists and tweens, with
// the arguments its view gives.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	// An argument of the method: the object itself, or its field or property of that name.
	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;
	Callback mCachedCallback;

	public bool oneShot = false;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		mCachedCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public MonoBehaviour target { get { return mTarget; } }

	public string methodName { get { return mMethodName; } }

	public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

	public bool Execute()
	{
		if (mCachedCallback != null)
		{
			mCachedCallback();
			return true;
		}
		if (mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			MethodInfo mi = null;
			int count = mParameters != null ? mParameters.Length : 0;
			for (Type t = mTarget.GetType(); t != null && mi == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == mMethodName && m.GetParameters().Length == count)
						mi = m;
				}
			}
			if (mi == null) return false;
			object[] args = new object[count];
			for (int i = 0; i < count; i++)
				args[i] = ParameterValue(mParameters[i], mi.GetParameters()[i].ParameterType);
			mi.Invoke(mTarget, args);
			return true;
		}
		return false;
	}

	static object ParameterValue(Parameter p, Type type)
	{
		object value = p.obj;
		if (value != null && !string.IsNullOrEmpty(p.field))
		{
			FieldInfo f = value.GetType().GetField(p.field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			value = f != null ? f.GetValue(value) : value.GetType().GetProperty(p.field).GetValue(value, null);
		}
		if (value is GameObject && typeof(Component).IsAssignableFrom(type))
			return ((GameObject)value).GetComponent(type);
		if (value is Component && type == typeof(GameObject))
			return ((Component)value).gameObject;
		return value;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback)
		{
			Callback cb = (Callback)obj;
			return mCachedCallback != null && mCachedCallback.Equals(cb);
		}
		EventDelegate del = obj as EventDelegate;
		if (del == null) return false;
		if (ReferenceEquals(del, this)) return true;
		if (mCachedCallback != null) return mCachedCallback.Equals(del.mCachedCallback);
		return del.mCachedCallback == null && ReferenceEquals(mTarget, del.mTarget) && mMethodName == del.mMethodName;
	}

	public override int GetHashCode()
	{
		return mCachedCallback != null ? mCachedCallback.GetHashCode() : (mMethodName ?? "").GetHashCode();
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null)
			{
				++i;
				continue;
			}
			// An exception thrown by a delegate leaves this loop and skips the rest of the list
			// here, whereas NGUI catches it, logs it and goes on with the next delegate.
			del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del.oneShot)
			{
				list.RemoveAt(i);
				continue;
			}
			++i;
		}
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(callback)) return d;
		}
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		Add(list, ev, ev.oneShot);
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(ev)) return;
		}
		EventDelegate copy = ev.mCachedCallback != null ? new EventDelegate(ev.mCachedCallback) : new EventDelegate(ev.mTarget, ev.mMethodName);
		copy.mParameters = ev.mParameters;
		copy.oneShot = oneShot;
		list.Add(copy);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(callback))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(ev))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}
