// Stand-in for the Unity engine: Instantiate's deep copy of a tree of GameObjects and their components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
	// Copies the objects, the Transforms and every component with the fields Unity serializes (FieldsOf). Fields that
	// hold an object of the copied tree point at its copy; other Unity objects (assets, scene objects outside the tree)
	// are shared. Arrays, List<T> and [Serializable] classes are copied by value. The copy's other fields (private
	// ones, delegates, dictionaries, non-serializable classes) keep the value it was constructed with.
	internal static class Cloner
	{
		const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		/// <summary>
		/// Nested serializable values stop being copied or given defaults at this depth; Unity's
		/// serializer stops at a depth of 10.
		/// </summary>
		const int MaxDepth = 8;
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		public static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null) || original.m_Destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (ReferenceEquals(go, null) && !ReferenceEquals(comp, null))
				go = comp.m_GameObject;
			if (ReferenceEquals(go, null))
			{
				Object copy = original.CloneShallow();
				copy.name = original.name + "(Clone)";
				ScriptableObject so = copy as ScriptableObject;
				if (!ReferenceEquals(so, null))
					EngineHost.s_ScriptableObjects.Add(so);
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			bool wasBuilding = EngineHost.s_Building;
			GameObject root;
			EngineHost.s_Building = true;
			try
			{
				root = CopyTree(go, map, pairs);
			}
			finally
			{
				EngineHost.s_Building = wasBuilding;
			}
			foreach (KeyValuePair<Component, Component> p in pairs)
				CopyFields(p.Key, p.Value, map);
			root.name = go.name + "(Clone)";
			Transform rt = root.m_Transform;
			if (!ReferenceEquals(parent, null) && !parent.m_Destroyed)
			{
				rt.m_Parent = parent;
				parent.m_Children.Add(rt);
			}
			if (placed)
			{
				rt.position = position;
				rt.rotation = rotation;
			}
			if (!wasBuilding)
				EngineHost.Enter(root);
			return ReferenceEquals(comp, null) ? root : (Object)map[comp];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			dst.m_Transform.localPosition = src.m_Transform.localPosition;
			dst.m_Transform.localRotation = src.m_Transform.localRotation;
			dst.m_Transform.localScale = src.m_Transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component copy;
				try
				{
					copy = (Component)Activator.CreateInstance(c.GetType(), true);
				}
				catch (Exception)
				{
					copy = (Component)FormatterServices.GetUninitializedObject(c.GetType());
				}
				copy.m_GameObject = dst;
				Behaviour b = c as Behaviour;
				if (!ReferenceEquals(b, null))
					((Behaviour)copy).m_Enabled = b.m_Enabled;
				dst.m_Components.Add(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.m_Transform.m_Children)
			{
				if (child.m_Destroyed)
					continue;
				GameObject cc = CopyTree(child.m_GameObject, map, pairs);
				cc.m_Transform.m_Parent = dst.m_Transform;
				dst.m_Transform.m_Children.Add(cc.m_Transform);
			}
			return dst;
		}

		// The fields that Unity serializes: public or [SerializeField], not [NonSerialized], static, readonly or const,
		// of a type it serializes; the engine's own classes keep all their state.
		internal static FieldInfo[] FieldsOf(Type type)
		{
			FieldInfo[] fields;
			lock (s_Fields)
			{
				if (s_Fields.TryGetValue(type, out fields))
					return fields;
			}
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform))
					break;
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(FieldFlags))
				{
					if (f.IsInitOnly || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					if (engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && IsSerializable(f.FieldType, true)))
						list.Add(f);
				}
			}
			fields = list.ToArray();
			lock (s_Fields)
				s_Fields[type] = fields;
			return fields;
		}

		static bool IsSerializable(Type type, bool collection)
		{
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
				return true;
			if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract || type.IsPointer)
				return false;
			if (type.IsArray)
				return collection && type.GetArrayRank() == 1 && IsSerializable(type.GetElementType(), false);
			if (type.IsGenericType)
				return collection && type.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(type.GetGenericArguments()[0], false);
			return type.Assembly == typeof(Object).Assembly || (type.IsSerializable && !IsSystemType(type));
		}

		// Unity's defaults for what it serializes: an array or List<T> is empty, a serializable class holds an instance.
		internal static void FillDefaults(object obj, int depth)
		{
			if (depth >= MaxDepth)
				return;
			foreach (FieldInfo f in FieldsOf(obj.GetType()))
			{
				Type type = f.FieldType;
				if (f.DeclaringType.Assembly == typeof(Object).Assembly || type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || f.GetValue(obj) != null)
					continue;
				if (type.IsArray)
					f.SetValue(obj, Array.CreateInstance(type.GetElementType(), 0));
				else if (type.IsGenericType || type.Assembly != typeof(Object).Assembly)
				{
					object value = Create(type);
					f.SetValue(obj, value);
					if (!type.IsGenericType)
						FillDefaults(value, depth + 1);
				}
			}
		}

		static object Create(Type type)
		{
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (Exception)
			{
				return FormatterServices.GetUninitializedObject(type);
			}
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in FieldsOf(src.GetType()))
			{
				object value = f.GetValue(src);
				bool ok;
				object copy = CopyValue(value, f.FieldType, map, 0, out ok);
				if (ok)
					f.SetValue(dst, copy);
			}
			FillDefaults(dst, 0);
		}

		// Returns the value to store in the copy; ok is false where the copy keeps its own initial value.
		static object CopyValue(object value, Type declared, Dictionary<object, object> map, int depth, out bool ok)
		{
			ok = true;
			if (value == null)
				return null;
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || value is decimal)
				return value;
			Object uo = value as Object;
			if (!ReferenceEquals(uo, null))
			{
				object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : value;
			}
			if (value is Delegate || depth >= MaxDepth)
			{
				ok = false;
				return null;
			}
			if (type.IsValueType)
			{
				if (type.Assembly == typeof(Object).Assembly || !type.IsSerializable)
					return value;
				object boxed = Activator.CreateInstance(type);
				CopyFieldsOf(value, boxed, map, depth + 1);
				return boxed;
			}
			Array array = value as Array;
			if (array != null)
			{
				if (array.Rank != 1)
					return array.Clone();
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					bool eok;
					object e = CopyValue(array.GetValue(i), type.GetElementType(), map, depth + 1, out eok);
					if (eok)
						copy.SetValue(e, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)value;
				IList copy = (IList)Activator.CreateInstance(type);
				Type et = type.GetGenericArguments()[0];
				foreach (object item in list)
				{
					bool eok;
					object e = CopyValue(item, et, map, depth + 1, out eok);
					copy.Add(eok ? e : null);
				}
				return copy;
			}
			if (type.IsSerializable && !type.IsGenericType && !IsSystemType(type))
			{
				object copy = Create(type);
				CopyFieldsOf(value, copy, map, depth + 1);
				return copy;
			}
			ok = false;
			return null;
		}

		static bool IsSystemType(Type type)
		{
			string ns = type.Namespace ?? "";
			return ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal);
		}

		static void CopyFieldsOf(object src, object dst, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in FieldsOf(src.GetType()))
			{
				bool ok;
				object v = CopyValue(f.GetValue(src), f.FieldType, map, depth, out ok);
				if (ok)
					f.SetValue(dst, v);
			}
		}

		sealed class ReferenceComparer : IEqualityComparer<object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();

			public new bool Equals(object x, object y)
			{
				return ReferenceEquals(x, y);
			}

			public int GetHashCode(object obj)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
			}
		}
	}
}
