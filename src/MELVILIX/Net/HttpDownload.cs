// Downloads one URL to a file on a background thread, with per-read progress and completion callbacks.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

namespace MELVILIX.Net
{
    /// <summary>
    /// Begin fetches url, calls onReceive after each read with that read's count and buffer, writes the whole
    /// answer to path, then calls onTotal with it and onComplete. On failure nothing is called back
    /// (the caller's own timer decides). Callbacks run on the download's thread.
    /// </summary>
    public class HttpDownload
    {
        public const int TIMEOUT = 15000;
        private const int BUFFER_SIZE = 8192;

        private Callback _onComplete;
        private OnReceive _onReceive;
        private HttpComplectedCallback _onTotal;
        private Encoding _encoding;
        private HttpWebRequest _request;
        private bool _closed;

        /// <summary>
        /// encoding, when given, marks the file as text: it is written in that encoding.
        /// </summary>
        public HttpDownload(Callback onComplete, OnReceive onReceive, HttpComplectedCallback onTotal, Encoding encoding)
        {
            _onComplete = onComplete;
            _onReceive = onReceive;
            _onTotal = onTotal;
            _encoding = encoding;
        }

        public void Begin(string url, string path)
        {
            Thread thread = new Thread(() => Run(url, path));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Close()
        {
            _closed = true;
            HttpWebRequest request = _request;
            if (request != null)
            {
                request.Abort();
            }
        }

        private void Run(string url, string path)
        {
            byte[] data;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Proxy = null;
                request.Timeout = TIMEOUT;
                request.ReadWriteTimeout = TIMEOUT;
                _request = request;
                if (_closed)
                {
                    return;
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream s = response.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] buffer = new byte[BUFFER_SIZE];
                    int read;
                    while ((read = s.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (_closed)
                        {
                            return;
                        }
                        ms.Write(buffer, 0, read);
                        if (_onReceive != null)
                        {
                            _onReceive(read, ref buffer);
                        }
                    }
                    data = ms.ToArray();
                }

                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (_encoding != null)
                {
                    File.WriteAllText(path, _encoding.GetString(data), _encoding);
                }
                else
                {
                    File.WriteAllBytes(path, data);
                }
            }
            catch (Exception e)
            {
                Debug.Log("[HttpDownload] " + url + " : " + e.Message);
                return;
            }
            if (_closed)
            {
                return;
            }
            try
            {
                if (_onTotal != null)
                {
                    _onTotal(data);
                }
                if (_onComplete != null)
                {
                    _onComplete();
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
