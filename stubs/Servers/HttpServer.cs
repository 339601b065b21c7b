// Stand-in for the game's HTTP servers: the notice text (title|body|json), the verify/update JSON with the server
// list (HttpServer.ServerList.cs) and the bundles to update, the bundle files (HttpServer.Bundles.cs) and the
// pay-detail check (nothing paid). Plain HTTP/1.1 on 127.0.0.1, one request per connection. Other answers live in
// files of their own (HttpServer.<Part>.cs, a partial class): a method marked [Route(pathEnd)], string M(string body),
// answers the requests whose path ends so.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
	/// <summary>
	/// Listens on a loopback port the system picks, which Port reads after Start, and serves each
	/// accepted connection on a background thread. The head is read up to the blank line and the
	/// body up to Content-Length or until the stream ends. The bundle, language and picture
	/// handlers are then tried in turn before Answer's text answers, and a path none of them
	/// matches gives 404 with an empty body. Dispose sets m_Stopped before stopping the listener,
	/// so the accept loop ends and failing requests are no longer logged.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RouteAttribute : Attribute
	{
		public RouteAttribute(string pathEnd)
		{
			PathEnd = pathEnd;
		}

		public string PathEnd { get; private set; }
	}

	public sealed partial class HttpServer : IDisposable
	{
		readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
		volatile bool m_Stopped;

		public Action<string> Log;

		// The login server the server list points at, and the client version the verify JSON reports.
		public string LoginHost = "127.0.0.1";
		public int LoginPort;
		public int Version;
		public string Notice = "Notice|The local test server is open.|{\"ncopen\":\"1\"}";

		public int Port
		{
			get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
		}

		// host:port, as the client puts it after "http://".
		public string Address
		{
			get { return "127.0.0.1:" + Port; }
		}

		public void Start()
		{
			m_Listener.Start();
			Thread t = new Thread(AcceptLoop);
			t.IsBackground = true;
			t.Name = "HttpServer";
			t.Start();
		}

		void AcceptLoop()
		{
			while (!m_Stopped)
			{
				TcpClient client;
				try
				{
					client = m_Listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				Thread t = new Thread(() => Serve(client));
				t.IsBackground = true;
				t.Start();
			}
		}

		void Serve(TcpClient client)
		{
			try
			{
				using (client)
				{
					NetworkStream stream = client.GetStream();
					string head = ReadHead(stream);
					if (head == null)
						return;
					string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
					string[] request = lines[0].Split(' ');
					string method = request[0];
					string target = request.Length > 1 ? request[1] : "/";
					int length = 0;
					foreach (string line in lines)
					{
						int colon = line.IndexOf(':');
						if (colon > 0 && line.Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
							int.TryParse(line.Substring(colon + 1).Trim(), out length);
					}
					byte[] body = new byte[length];
					int read = 0;
					while (read < length)
					{
						int n = stream.Read(body, read, length - read);
						if (n <= 0)
							break;
						read += n;
					}
					int status = 200;
					byte[] content = Bundle(method, target) ?? LanguagePackage(method, target) ?? EventPicture(method, target);
					string type = content != null ? "application/octet-stream" : "text/plain; charset=utf-8";
					if (content == null)
						content = Encoding.UTF8.GetBytes(Answer(method, target, Encoding.UTF8.GetString(body, 0, read), out status));
					string reply = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {3}\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n",
						status, status == 200 ? "OK" : "Not Found", content.Length, type);
					byte[] h = Encoding.ASCII.GetBytes(reply);
					stream.Write(h, 0, h.Length);
					stream.Write(content, 0, content.Length);
					stream.Flush();
				}
			}
			catch (Exception e)
			{
				if (!m_Stopped)
					Say("request failed: " + e.Message);
			}
		}

		static string ReadHead(NetworkStream stream)
		{
			List<byte> head = new List<byte>();
			while (true)
			{
				int b = stream.ReadByte();
				if (b < 0)
					return null;
				head.Add((byte)b);
				int n = head.Count;
				if (n >= 4 && head[n - 4] == '\r' && head[n - 3] == '\n' && head[n - 2] == '\r' && head[n - 1] == '\n')
					return Encoding.ASCII.GetString(head.ToArray(), 0, n - 4);
			}
		}

		string Answer(string method, string target, string body, out int status)
		{
			string path = target;
			int q = path.IndexOf('?');
			if (q >= 0)
				path = path.Substring(0, q);
			status = 200;
			if (path.EndsWith("/notice.txt", StringComparison.Ordinal))
			{
				Say(method + " " + target + " -> notice");
				return Notice;
			}
			if (path.EndsWith("/getClientAccess.php", StringComparison.Ordinal))
			{
				Say(method + " " + target + " -> verify JSON, the servers at " + LoginHost + ":" + LoginPort);
				return VerifyJson(target);
			}
			if (path.EndsWith("/getPayDetailByUid.php", StringComparison.Ordinal))
			{
				Say(method + " " + target + " -> nothing paid");
				return "{\"result\":0,\"double\":[],\"data\":[]}";
			}
			foreach (System.Reflection.MethodInfo m in GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			{
				RouteAttribute route = (RouteAttribute)Attribute.GetCustomAttribute(m, typeof(RouteAttribute));
				if (route != null && path.EndsWith(route.PathEnd, StringComparison.Ordinal))
				{
					string answer = (string)m.Invoke(this, new object[] { body });
					Say(method + " " + target + " -> " + answer);
					return answer;
				}
			}
			Say(method + " " + target + " -> 404");
			status = 404;
			return string.Empty;
		}

		string VerifyJson(string target)
		{
			return string.Format(
				"{{\"version\":\"{0}\",\"minversion\":\"{0}\",\"url\":\"http://{1}\",\"resource\":[{3}],\"address\":{2}}}",
				Version, Address, AddressJson(QueryValue(target, "uid")), ResourceList());
		}

		void Say(string line)
		{
			Action<string> log = Log;
			if (log != null)
				log("[HttpServer] " + line);
		}

		public void Dispose()
		{
			m_Stopped = true;
			m_Listener.Stop();
		}
	}
}
