// Stand-in for the Unity engine: WWW and WWWForm (file:// and http to this machine, fetched at once).
using System;
using System.Collections.Generic;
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

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			Fetch(postData, headers);
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
		{
			return new WWW(url);
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s ?? "");
		}

		public static string UnEscapeURL(string s)
		{
			return Uri.UnescapeDataString(s ?? "");
		}

		void Fetch(byte[] postData, Dictionary<string, string> headers)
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
					if (!uri.IsLoopback)
					{
						m_Error = "Cannot resolve destination host";
						return;
					}
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
					request.Timeout = 10000;
					request.Proxy = null;
					if (headers != null)
					{
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
								request.ContentType = h.Value;
							else
								request.Headers[h.Key] = h.Value;
						}
					}
					if (postData != null)
					{
						request.Method = "POST";
						if (request.ContentType == null)
							request.ContentType = "application/x-www-form-urlencoded";
						request.ContentLength = postData.Length;
						using (Stream s = request.GetRequestStream())
							s.Write(postData, 0, postData.Length);
					}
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
		readonly StringBuilder m_Data = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (m_Data.Length > 0)
				m_Data.Append('&');
			m_Data.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(m_Data.ToString()); }
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}
	}
}
