// Stand-in for the game's update server, its language part: the language package a switch of language downloads,
// .../Android/resource/package/<language>/<id><version>languagepackage.zip, zipped from the texts the project ships
// for that language (Resources/<language>/*.txt, unpacked by the game beside its bundles).
using System;
using System.IO;
using System.IO.Compression;

namespace Servers
{
	public sealed partial class HttpServer
	{
		byte[] LanguagePackage(string method, string target)
		{
			string[] asked = target.Split('?')[0].Split('/');
			int n = asked.Length;
			if (method != "GET" || n < 3 || asked[n - 3] != "package" || !asked[n - 1].EndsWith("languagepackage.zip", StringComparison.Ordinal))
				return null;
			foreach (string dir in Directory.GetDirectories(UnityEngine.Resources.RootPath))
			{
				if (!Path.GetFileName(dir).Equals(asked[n - 2], StringComparison.OrdinalIgnoreCase))
					continue;
				MemoryStream zip = new MemoryStream();
				using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
				{
					foreach (string file in Directory.GetFiles(dir, "*.txt"))
					{
						using (Stream entry = archive.CreateEntry(Path.GetFileName(file)).Open())
						{
							byte[] text = File.ReadAllBytes(file);
							entry.Write(text, 0, text.Length);
						}
					}
				}
				Say(method + " " + target + " -> the texts of " + Path.GetFileName(dir) + " (" + zip.Length + " bytes)");
				return zip.ToArray();
			}
			return null;
		}
	}
}
