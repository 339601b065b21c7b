// Stand-in for the Unity engine: builds views (prefabs) from the plain XML files in Resources/.
//
// Format of Resources/<path>.prefab (Resources.Load("<path>") returns the root as a template: not in the scene,
// no Awake/Start until Instantiate copies it):
//
//   <GameObject name="Window" active="true" tag="Untagged" layer="5"
//               position="0,0,0" rotation="0,0,0" scale="1,1,1">     (all attributes optional; local values;
//                                                                   rotation is Euler angles in degrees)
//     <Component type="UILabel" enabled="true">                       (type: class name or full name, any loaded
//                                                                   assembly; a component that the class's
//                                                                   RequireComponent already added is reused)
//       <Field name="text">hi</Field>                                 (a field or a settable property)
//       <Field name="target" ref="Child/Path"/>                       (a GameObject, Transform or component (of the
//                                                                   field's type) in this prefab; the path is
//                                                                   relative to the root, "." is the root itself)
//       <Field name="font" asset="Fonts/Main"/>                       (Resources.Load(path, field type))
//       <Field name="items"><Item>a</Item><Item ref="B"/></Field>     (arrays and List<T>, one Item each)
//       <Field name="slide"><Field name="page" ref="P"/></Field>        (the fields of a serializable class member)
//       <Field name="onClick"><Item><Field name="mTarget" ref="."/></Item></Field>  (arrays and List<T> of classes: each Item's fields)
//     </Component>
//     <GameObject name="Child"> ... </GameObject>
//     <Prefab path="Hud/Other" name="Child2" active="false"/>          (an instance of another prefab as a child: a
//                                                                   copy of its tree, its references resolved within
//                                                                   it; path as Resources.Load takes it; name and
//                                                                   active optional)
//   </GameObject>
//
// Values: strings as written; numbers and bools in invariant culture; enums by member name ("A, B" for flags);
// Vector2/3/4 "x,y[,z[,w]]"; Quaternion "x,y,z" (Euler) or "x,y,z,w"; Color "r,g,b[,a]" (0..1); Color32 "r,g,b[,a]"
// (0..255); Rect "x,y,width,height"; LayerMask its bits as a number (257: layers 0 and 8).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace UnityEngine
{
	internal static class PrefabLoader
	{
		const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		sealed class PendingRef
		{
			public object Target;
			public MemberInfo Member;
			public XmlElement Element;
		}

		public static GameObject Load(string file, string name)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlElement rootElement = doc.DocumentElement;
			if (rootElement == null || rootElement.Name != "GameObject")
			{
				Debug.LogError("Prefab " + file + ": the root element must be <GameObject>");
				return null;
			}
			bool wasBuilding = EngineHost.s_Building;
			EngineHost.s_Building = true;
			try
			{
				List<PendingRef> refs = new List<PendingRef>();
				GameObject root = Build(rootElement, null, refs, file);
				if (!rootElement.HasAttribute("name"))
					root.name = name;
				foreach (PendingRef r in refs)
					SetMember(r.Target, r.Member, ReadValue(r.Element, MemberType(r.Member), root, file), file);
				return root;
			}
			finally
			{
				EngineHost.s_Building = wasBuilding;
			}
		}

		static GameObject Build(XmlElement e, Transform parent, List<PendingRef> refs, string file)
		{
			GameObject go = new GameObject(e.GetAttribute("name"));
			Transform t = go.transform;
			if (!ReferenceEquals(parent, null))
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			if (e.HasAttribute("active"))
				go.m_ActiveSelf = bool.Parse(e.GetAttribute("active"));
			if (e.HasAttribute("tag"))
				go.tag = e.GetAttribute("tag");
			if (e.HasAttribute("layer"))
				go.layer = int.Parse(e.GetAttribute("layer"), CultureInfo.InvariantCulture);
			if (e.HasAttribute("position"))
				t.localPosition = (Vector3)Parse(e.GetAttribute("position"), typeof(Vector3));
			if (e.HasAttribute("rotation"))
				t.localRotation = (Quaternion)Parse(e.GetAttribute("rotation"), typeof(Quaternion));
			if (e.HasAttribute("scale"))
				t.localScale = (Vector3)Parse(e.GetAttribute("scale"), typeof(Vector3));
			HashSet<Component> configured = new HashSet<Component>();
			foreach (XmlNode node in e.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child == null)
					continue;
				if (child.Name == "GameObject")
					Build(child, t, refs, file);
				else if (child.Name == "Prefab")
					Nest(child, t, file);
				else if (child.Name == "Component")
					AddComponent(go, child, configured, refs, file);
			}
			return go;
		}

		static void Nest(XmlElement e, Transform parent, string file)
		{
			string path = e.GetAttribute("path").Replace('\\', '/').Trim('/');
			string nested = Path.Combine(Resources.RootPath, path.Replace('/', Path.DirectorySeparatorChar)) + ".prefab";
			if (!File.Exists(nested))
			{
				Debug.LogWarning("Prefab " + file + ": no prefab at '" + path + "'");
				return;
			}
			GameObject go = Load(nested, Path.GetFileName(path));
			if (go == null)
				return;
			if (e.HasAttribute("name"))
				go.name = e.GetAttribute("name");
			if (e.HasAttribute("active"))
				go.m_ActiveSelf = bool.Parse(e.GetAttribute("active"));
			go.transform.m_Parent = parent;
			parent.m_Children.Add(go.transform);
		}

		static void AddComponent(GameObject go, XmlElement e, HashSet<Component> configured, List<PendingRef> refs, string file)
		{
			string typeName = e.GetAttribute("type");
			Type type = ScriptMethods.FindType(typeName) ?? ScriptMethods.FindType("UnityEngine." + typeName);
			if (type == null || !typeof(Component).IsAssignableFrom(type))
			{
				Debug.LogWarning("Prefab " + file + ": unknown component type '" + typeName + "' on " + go.name);
				return;
			}
			Component c = null;
			foreach (Component existing in go.m_Components)
			{
				if (existing.GetType() == type && !configured.Contains(existing))
				{
					c = existing;
					break;
				}
			}
			if (c == null)
				c = go.AddComponent(type);
			configured.Add(c);
			if (e.HasAttribute("enabled"))
			{
				Behaviour b = c as Behaviour;
				if (!ReferenceEquals(b, null))
					b.m_Enabled = bool.Parse(e.GetAttribute("enabled"));
			}
			SetFields(c, type, e, refs, file);
		}

		static void SetFields(object target, Type type, XmlElement e, List<PendingRef> refs, string file)
		{
			foreach (XmlNode node in e.ChildNodes)
			{
				XmlElement f = node as XmlElement;
				if (f == null || f.Name != "Field")
					continue;
				string memberName = f.GetAttribute("name");
				MemberInfo m = FindMember(type, memberName);
				if (m == null)
				{
					Debug.LogWarning("Prefab " + file + ": " + type.Name + " has no field '" + memberName + "'");
					continue;
				}
				if (f["Field"] != null && !MemberType(m).IsValueType)
				{
					object inner = m is FieldInfo ? ((FieldInfo)m).GetValue(target) : ((PropertyInfo)m).GetValue(target, null);
					if (inner == null)
					{
						inner = Activator.CreateInstance(MemberType(m), true);
						SetMember(target, m, inner, file);
					}
					SetFields(inner, inner.GetType(), f, refs, file);
					continue;
				}
				Type mt = MemberType(m);
				if ((mt.IsArray || (mt.IsGenericType && mt.GetGenericTypeDefinition() == typeof(List<>))) && f["Item"] != null && f["Item"]["Field"] != null)
				{
					Type et = mt.IsArray ? mt.GetElementType() : mt.GetGenericArguments()[0];
					IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
					foreach (XmlNode n in f.ChildNodes)
					{
						XmlElement item = n as XmlElement;
						if (item == null || item.Name != "Item")
							continue;
						object o = Activator.CreateInstance(et, true);
						SetFields(o, et, item, refs, file);
						list.Add(o);
					}
					if (mt.IsArray)
					{
						Array a = Array.CreateInstance(et, list.Count);
						list.CopyTo(a, 0);
						SetMember(target, m, a, file);
					}
					else
						SetMember(target, m, list, file);
					continue;
				}
				PendingRef r = new PendingRef();
				r.Target = target;
				r.Member = m;
				r.Element = f;
				if (HasRefs(f))
					refs.Add(r);
				else
					SetMember(target, m, ReadValue(f, MemberType(m), null, file), file);
			}
		}

		static bool HasRefs(XmlElement e)
		{
			if (e.HasAttribute("ref") || e.SelectSingleNode(".//*[@ref]") != null)
				return true;
			foreach (XmlNode node in e.ChildNodes)
			{
				XmlElement item = node as XmlElement;
				if (item != null && item.HasAttribute("ref"))
					return true;
			}
			return false;
		}

		static MemberInfo FindMember(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, MemberFlags | BindingFlags.DeclaredOnly);
				if (f != null)
					return f;
				PropertyInfo p = t.GetProperty(name, MemberFlags | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
					return p;
			}
			return null;
		}

		static Type MemberType(MemberInfo m)
		{
			FieldInfo f = m as FieldInfo;
			return f != null ? f.FieldType : ((PropertyInfo)m).PropertyType;
		}

		static void SetMember(object target, MemberInfo m, object value, string file)
		{
			try
			{
				FieldInfo f = m as FieldInfo;
				if (f != null)
					f.SetValue(target, value);
				else
					((PropertyInfo)m).SetValue(target, value, null);
			}
			catch (Exception ex)
			{
				Debug.LogWarning("Prefab " + file + ": cannot set " + m.Name + ": " + (ex.InnerException ?? ex).Message);
			}
		}

		static object ReadValue(XmlElement e, Type type, GameObject root, string file)
		{
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				List<object> items = new List<object>();
				foreach (XmlNode node in e.ChildNodes)
				{
					XmlElement item = node as XmlElement;
					if (item != null && item.Name == "Item")
						items.Add(ReadValue(item, et, root, file));
				}
				if (type.IsArray)
				{
					Array a = Array.CreateInstance(et, items.Count);
					for (int i = 0; i < items.Count; i++)
						a.SetValue(items[i], i);
					return a;
				}
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object o in items)
					list.Add(o);
				return list;
			}
			if (e.HasAttribute("ref"))
				return Resolve(root, e.GetAttribute("ref"), type, file);
			if (e["Field"] != null && !type.IsValueType)
			{
				object inner = Activator.CreateInstance(type, true);
				foreach (XmlNode node in e.ChildNodes)
				{
					XmlElement f = node as XmlElement;
					MemberInfo m = f == null || f.Name != "Field" ? null : FindMember(type, f.GetAttribute("name"));
					if (m != null)
						SetMember(inner, m, ReadValue(f, MemberType(m), root, file), file);
				}
				return inner;
			}
			if (e.HasAttribute("asset"))
				return Resources.Load(e.GetAttribute("asset"), type);
			return Parse(e.InnerText, type);
		}

		static object Resolve(GameObject root, string path, Type type, string file)
		{
			Transform t = path == "." || path == "" ? root.transform : root.transform.Find(path);
			if (t == null)
			{
				Debug.LogWarning("Prefab " + file + ": no object at '" + path + "'");
				return null;
			}
			if (type.IsAssignableFrom(typeof(GameObject)))
				return t.gameObject;
			return t.gameObject.GetComponent(type);
		}

		static float ParseFloat(string s)
		{
			return float.Parse(s.Trim(), CultureInfo.InvariantCulture);
		}

		internal static object Parse(string text, Type type)
		{
			if (type == typeof(string) || type == typeof(object))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text.Trim(), true);
			if (type == typeof(LayerMask))
				return (LayerMask)int.Parse(text.Trim(), CultureInfo.InvariantCulture);
			string[] p = text.Split(',');
			if (type == typeof(Vector2))
				return new Vector2(ParseFloat(p[0]), ParseFloat(p[1]));
			if (type == typeof(Vector3))
				return new Vector3(ParseFloat(p[0]), ParseFloat(p[1]), p.Length > 2 ? ParseFloat(p[2]) : 0f);
			if (type == typeof(Vector4))
				return new Vector4(ParseFloat(p[0]), ParseFloat(p[1]), p.Length > 2 ? ParseFloat(p[2]) : 0f, p.Length > 3 ? ParseFloat(p[3]) : 0f);
			if (type == typeof(Quaternion))
				return p.Length >= 4 ? new Quaternion(ParseFloat(p[0]), ParseFloat(p[1]), ParseFloat(p[2]), ParseFloat(p[3])) : Quaternion.Euler(ParseFloat(p[0]), ParseFloat(p[1]), ParseFloat(p[2]));
			if (type == typeof(Color))
				return new Color(ParseFloat(p[0]), ParseFloat(p[1]), ParseFloat(p[2]), p.Length > 3 ? ParseFloat(p[3]) : 1f);
			if (type == typeof(Color32))
				return new Color32(byte.Parse(p[0].Trim()), byte.Parse(p[1].Trim()), byte.Parse(p[2].Trim()), p.Length > 3 ? byte.Parse(p[3].Trim()) : (byte)255);
			if (type == typeof(Rect))
				return new Rect(ParseFloat(p[0]), ParseFloat(p[1]), ParseFloat(p[2]), ParseFloat(p[3]));
			Type nullable = Nullable.GetUnderlyingType(type);
			if (nullable != null)
				return text.Trim().Length == 0 ? null : Parse(text, nullable);
			return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
		}
	}
}
