// Stand-in for the Unity engine: WWW and WWWForm (file:// and http to this machine, fetched at once).
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		readonly string m_Url;
		byte[] m_Bytes;
		string m_Error;

		public WWW(string url)
		{
			m_Url = url;
			// The whole download happens here, before the constructor returns, unlike Unity's WWW,
			// which downloads in the background.
			Fetch();
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			// The version argument is ignored and nothing is cached, unlike Unity.
			return new WWW(url);
		}

		void Fetch()
		{
			try
			{
				string url = m_Url ?? "";
				if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
				{
					string path = url.Substring(5);
					while (path.StartsWith("//", StringComparison.Ordinal))
						path = path.Substring(1);
					if (path.Length > 2 && path[0] == '/' && path[2] == ':')
						path = path.Substring(1);
					m_Bytes = File.ReadAllBytes(Uri.UnescapeDataString(path));
				}
				else if (url.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
				{
					Uri uri = new Uri(url);
					// Only loopback hosts are fetched; any other host fails with this error,
					// whereas Unity would go out to the network.
					if (!uri.IsLoopback)
					{
						m_Error = "Cannot resolve destination host";
						return;
					}
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
					request.Timeout = 10000;
					request.Proxy = null;
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
					using (Stream s = response.GetResponseStream())
					using (MemoryStream ms = new MemoryStream())
					{
						s.CopyTo(ms);
						m_Bytes = ms.ToArray();
					}
				}
				else
					m_Bytes = File.ReadAllBytes(url);
			}
			catch (WebException e)
			{
				HttpWebResponse r = e.Response as HttpWebResponse;
				m_Error = r != null ? (int)r.StatusCode + " " + r.StatusDescription : e.Message;
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
		}

		public string url
		{
			get { return m_Url; }
		}

		public bool isDone
		{
			get { return true; }
		}

		public float progress
		{
			get { return 1f; }
		}

		public string error
		{
			get { return m_Error; }
		}

		public byte[] bytes
		{
			get { return m_Bytes ?? new byte[0]; }
		}

		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		// a blank placeholder: images are not decoded here
		public Texture2D texture
		{
			get { return new Texture2D(2, 2); }
		}

		public AssetBundle assetBundle
		{
			get { return m_Error == null ? AssetBundle.FromBytes(m_Url, bytes) : null; }
		}

		public void Dispose()
		{
		}
	}

	public sealed class WWWForm
	{
	}
}
