// One HTTP request (GET, or POST of a text body) on a background thread, its answer handed to onReadDataComplected.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

namespace MELVILIX.Net
{
    /// <summary>
    /// The answer's bytes are passed to onReadDataComplected on the request's thread when it
    /// completes, or null if it fails.
    /// </summary>
    public class HttpRequest
    {
        public const int TIMEOUT = 15000;

        public HttpComplectedCallback onReadDataComplected;

        private string _url;
        private HttpWebRequest _request;
        private bool _closed;

        public HttpRequest(string url)
        {
            _url = url;
        }

        /// <summary>
        /// data null sends a GET, otherwise data is POSTed as UTF-8. post asks for a POST without a
        /// body as well. encrypt sends the body as Crypt.DESEncrypt gives it.
        /// </summary>
        public void BeginCreateRequest(string data, bool post, bool encrypt)
        {
            if (encrypt && data != null)
            {
                data = Crypt.DESEncrypt(data);
            }
            Thread thread = new Thread(() => Run(data, post));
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

        private void Run(string data, bool post)
        {
            byte[] result = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
                request.Proxy = null;
                request.Timeout = TIMEOUT;
                request.ReadWriteTimeout = TIMEOUT;
                _request = request;
                if (_closed)
                {
                    return;
                }
                if (data != null || post)
                {
                    byte[] body = Encoding.UTF8.GetBytes(data ?? string.Empty);
                    request.Method = "POST";
                    request.ContentType = "application/json; charset=utf-8";
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream())
                    {
                        s.Write(body, 0, body.Length);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream s = response.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    result = ms.ToArray();
                }
            }
            catch (Exception e)
            {
                Debug.Log("[HttpRequest] " + _url + " : " + e.Message);
                result = null;
            }
            if (_closed || onReadDataComplected == null)
            {
                return;
            }
            try
            {
                onReadDataComplected(result);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
