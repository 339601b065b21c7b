// Stand-in for the game's server list service: the verify JSON's "address" offers two servers (both the local login
// server) and, as "last", the server that the uid last joined, which addUserLastLogin.php notes. The last server of
// each uid is kept in LastLoginFile ("uid<TAB>server id" a line), so that the next start offers it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Servers
{
	public sealed partial class HttpServer
	{
		static readonly string[] ServerNames = { "Local 1", "Local 2" };

		// Where the last servers are kept; with none, they are kept while the stand-in runs.
		public string LastLoginFile;

		readonly Dictionary<string, int> m_LastLogin = new Dictionary<string, int>();

		string AddressJson(string uid)
		{
			string[] remotes = new string[ServerNames.Length];
			for (int i = 0; i < remotes.Length; i++)
				remotes[i] = RemoteJson(i + 1);
			string address = "{\"server\":[{\"region\":\"Local\",\"serlist\":[" + string.Join(",", remotes) + "]}]";
			int last = LastLogin(uid);
			if (last > 0)
				address += ",\"last\":" + RemoteJson(last);
			return address + "}";
		}

		string RemoteJson(int id)
		{
			return string.Format(
				"{{\"id\":{0},\"name\":\"{1}\",\"region\":\"Local\",\"url\":\"{2}\",\"port\":{3},\"image\":\"\",\"state\":1,\"tips\":\"\",\"priority\":{0}}}",
				id, ServerNames[id - 1], LoginHost, LoginPort);
		}

		// The body is the joined server as the client sends it (AppRemote.Remote.ToJson): its uid and server id.
		[Route("/addUserLastLogin.php")]
		string NoteLastLogin(string body)
		{
			Match uid = Regex.Match(body, "\"uid\"\\s*:\\s*\"([^\"]*)\"");
			Match id = Regex.Match(body, "\"id\"\\s*:\\s*(\\d+)");
			int server;
			if (!uid.Success || !id.Success || !int.TryParse(id.Groups[1].Value, out server) || server < 1 || server > ServerNames.Length)
				return "{\"result\":1}";
			lock (m_LastLogin)
			{
				ReadLastLogins();
				m_LastLogin[uid.Groups[1].Value] = server;
				if (LastLoginFile != null)
				{
					List<string> lines = new List<string>();
					foreach (KeyValuePair<string, int> pair in m_LastLogin)
						lines.Add(pair.Key + "\t" + pair.Value);
					File.WriteAllLines(LastLoginFile, lines.ToArray());
				}
			}
			return "{\"result\":0}";
		}

		int LastLogin(string uid)
		{
			int server;
			lock (m_LastLogin)
			{
				ReadLastLogins();
				return uid != null && m_LastLogin.TryGetValue(uid, out server) ? server : 0;
			}
		}

		void ReadLastLogins()
		{
			if (LastLoginFile == null || !File.Exists(LastLoginFile))
				return;
			foreach (string line in File.ReadAllLines(LastLoginFile))
			{
				string[] parts = line.Split('\t');
				int server;
				if (parts.Length == 2 && int.TryParse(parts[1], out server))
					m_LastLogin[parts[0]] = server;
			}
		}

		static string QueryValue(string target, string key)
		{
			int q = target.IndexOf('?');
			if (q < 0)
				return null;
			foreach (string pair in target.Substring(q + 1).Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0 && pair.Substring(0, eq) == key)
					return Uri.UnescapeDataString(pair.Substring(eq + 1));
			}
			return null;
		}
	}
}
