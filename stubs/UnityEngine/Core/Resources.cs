// Stand-in for the Unity engine: Resources, reading what ships in the project's Resources/ folder (see PrefabLoader).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static string s_RootPath;
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		static readonly string[] TextExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".htm", ".html", ".yaml" };

		// The folder Resources.Load reads; by default the `Resources` folder beside Game.csproj, found by walking up
		// from the application's base folder.
		public static string RootPath
		{
			get
			{
				if (s_RootPath == null)
				{
					for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
					{
						if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && File.Exists(Path.Combine(d.FullName, "Game.csproj")))
						{
							s_RootPath = Path.Combine(d.FullName, "Resources");
							break;
						}
					}
				}
				return s_RootPath;
			}
			set
			{
				s_RootPath = value;
				ClearCache();
			}
		}

		internal static void ClearCache()
		{
			s_Cache.Clear();
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null)
				return null;
			string root = RootPath;
			if (root == null)
				return null;
			path = path.Replace('\\', '/').Trim().TrimStart('/');
			return LoadFile(Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar)), systemTypeInstance ?? typeof(Object));
		}

		static Object LoadFile(string basePath, Type type)
		{
			string name = Path.GetFileName(basePath);
			bool wantsAny = type == typeof(Object);
			if (wantsAny || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				string prefab = basePath + ".prefab";
				if (File.Exists(prefab))
				{
					GameObject go = (GameObject)Cached(prefab, delegate { return PrefabLoader.Load(prefab, name); });
					if (go == null || wantsAny || type == typeof(GameObject))
						return go;
					return go.GetComponent(type);
				}
				if (!wantsAny)
					return null;
			}
			if (wantsAny || type == typeof(TextAsset))
			{
				foreach (string ext in TextExtensions)
				{
					string file = basePath + ext;
					if (File.Exists(file))
						return Cached(file, delegate { return new TextAsset(name, File.ReadAllBytes(file)); });
				}
				if (!wantsAny)
					return null;
			}
			string dir = Path.GetDirectoryName(basePath);
			if (!Directory.Exists(dir))
				return null;
			foreach (string file in Directory.GetFiles(dir, name + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) != name)
					continue;
				Type artType = wantsAny ? ArtTypeOf(Path.GetExtension(file)) : type;
				if (artType == null || !typeof(Object).IsAssignableFrom(artType) || artType.IsAbstract)
					continue;
				return Cached(basePath + "|" + artType.FullName, delegate { return Placeholder(artType, name); });
			}
			return null;
		}

		static Object Cached(string key, Func<Object> load)
		{
			Object o;
			if (!s_Cache.TryGetValue(key, out o) || o == null)
			{
				o = load();
				s_Cache[key] = o;
			}
			return o;
		}

		static Type ArtTypeOf(string extension)
		{
			string name;
			switch (extension.ToLowerInvariant())
			{
				case ".png":
				case ".jpg":
				case ".jpeg":
				case ".tga":
				case ".psd":
					name = "UnityEngine.Texture2D";
					break;
				case ".ogg":
				case ".wav":
				case ".mp3":
					name = "UnityEngine.AudioClip";
					break;
				case ".mat":
					name = "UnityEngine.Material";
					break;
				case ".shader":
					name = "UnityEngine.Shader";
					break;
				case ".ttf":
				case ".fontsettings":
					name = "UnityEngine.Font";
					break;
				case ".anim":
					name = "UnityEngine.AnimationClip";
					break;
				case ".controller":
					name = "UnityEngine.RuntimeAnimatorController";
					break;
				default:
					return null;
			}
			return typeof(Object).Assembly.GetType(name);
		}

		// A blank stand-in for art that ships only as a placeholder file.
		internal static Object Placeholder(Type type, string name)
		{
			Object o;
			try
			{
				o = (Object)Activator.CreateInstance(type, true);
			}
			catch (Exception)
			{
				o = (Object)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
			}
			o.name = name;
			return o;
		}

		public static Object[] LoadAll(string path)
		{
			return LoadAll(path, typeof(Object));
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all = LoadAll(path, typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
				result[i] = (T)all[i];
			return result;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			string root = RootPath;
			if (root == null || path == null)
				return list.ToArray();
			path = path.Replace('\\', '/').Trim().Trim('/');
			string dir = Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar));
			Type type = systemTypeInstance ?? typeof(Object);
			if (!Directory.Exists(dir))
			{
				Object one = Load(path, type);
				if (one != null)
					list.Add(one);
				return list.ToArray();
			}
			HashSet<string> seen = new HashSet<string>();
			List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
			files.Sort(StringComparer.Ordinal);
			foreach (string file in files)
			{
				string basePath = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
				if (!seen.Add(basePath))
					continue;
				Object o = LoadFile(basePath, type);
				if (o != null && type.IsInstanceOfType(o))
					list.Add(o);
			}
			return list.ToArray();
		}

		public static ResourceRequest LoadAsync(string path)
		{
			return LoadAsync(path, typeof(Object));
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			return LoadAsync(path, typeof(T));
		}

		public static ResourceRequest LoadAsync(string path, Type type)
		{
			// Loads synchronously and returns a request that is already complete, unlike Unity,
			// which loads in the background and finishes the request on a later frame.
			ResourceRequest r = new ResourceRequest(Load(path, type));
			r.Complete();
			return r;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Unloads nothing and returns an operation that is already done, unlike Unity, which
			// frees assets that are no longer referenced.
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			return op;
		}

		/// <summary>
		/// The empty body leaves the asset and its cache entry in place, unlike Unity, which
		/// unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload)
		{
		}
	}

	public sealed class ResourceRequest : AsyncOperation
	{
		readonly Object m_Asset;

		internal ResourceRequest(Object asset)
		{
			m_Asset = asset;
		}

		public Object asset
		{
			get { return m_Asset; }
		}
	}
}
