// Stand-in for the game's update server, its bundle part: the resources that the verify JSON lists and the bundle
// files. The install's record, StreamingAssets/Android/dump.log ({"<id>":"id;version;size;name"}, the form of the
// game's PlayerPrefs "record"), names the bundles the app ships; the update lists each of them one version newer and
// serves it from StreamingAssets at the path ResDownLoad asks: <url>/Android/resource/<type>/<id><version><name>.ab.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Servers
{
	public sealed partial class HttpServer
	{
		// The folder the bundles are served from; by default the engine's Application.streamingAssetsPath.
		public string StreamingAssets;

		string Platform
		{
			get { return Path.Combine(StreamingAssets ?? UnityEngine.Application.streamingAssetsPath, "Android"); }
		}

		// "id;version;name" of each bundle the app ships, one version newer than its record.
		List<string[]> Updates()
		{
			List<string[]> list = new List<string[]>();
			string dump = Path.Combine(Platform, "dump.log");
			if (!File.Exists(dump))
				return list;
			foreach (Match m in Regex.Matches(File.ReadAllText(dump), "\"(\\d+);(\\d+);\\d+;([^\";]+)\""))
				list.Add(new[] { m.Groups[1].Value, (int.Parse(m.Groups[2].Value) + 1).ToString(), m.Groups[3].Value });
			return list;
		}

		string ResourceList()
		{
			List<string> items = new List<string>();
			foreach (string[] v in Updates())
				items.Add("\"" + string.Join(";", v) + "\"");
			return string.Join(",", items.ToArray());
		}

		// The file of a listed bundle asked as .../Android/resource/<type>/<id><version><name>.ab: the bundle <name>.ab
		// in a <type> folder under StreamingAssets/Android (the language's own folder included); null when the path
		// asks for none.
		byte[] Bundle(string method, string target)
		{
			string path = target.Split('?')[0];
			int at = path.IndexOf("/Android/resource/", StringComparison.Ordinal);
			if (method != "GET" || at < 0)
				return null;
			string[] asked = path.Substring(at + "/Android/resource/".Length).Split('/');
			if (asked.Length != 2)
				return null;
			foreach (string[] v in Updates())
			{
				if (v[0] + v[1] + v[2] + ".ab" != asked[1])
					continue;
				string[] files = Directory.GetFiles(Platform, v[2] + ".ab", SearchOption.AllDirectories);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					if (Path.GetFileName(Path.GetDirectoryName(file)) == asked[0])
					{
						byte[] bytes = File.ReadAllBytes(file);
						Say(method + " " + target + " -> " + file.Substring(Platform.Length + 1) + " (" + bytes.Length + " bytes)");
						return bytes;
					}
				}
			}
			return null;
		}
	}
}
