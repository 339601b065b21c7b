using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MELVILIX.Net;
using Xunit;

namespace Tests.Net
{
    public class HttpTests : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string baseUrl;
        string postedBody;
        string postedMethod;

        public HttpTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                string answer;
                if (ctx.Request.Url.AbsolutePath == "/notice.txt")
                    answer = "title|body|{\"ncopen\":\"1\"}";
                else
                {
                    postedMethod = ctx.Request.HttpMethod;
                    using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        postedBody = r.ReadToEnd();
                    answer = "{\"result\":0}";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }

        [Fact]
        public void HttpRequestGetsTheBody()
        {
            byte[] got = null;
            var done = new ManualResetEvent(false);
            var http = new HttpRequest(baseUrl + "notice.txt");
            http.onReadDataComplected = data => { got = data; done.Set(); };
            http.BeginCreateRequest(null, false, false);
            Assert.True(done.WaitOne(10000));
            Assert.Equal("title|body|{\"ncopen\":\"1\"}", Encoding.UTF8.GetString(got));
        }

        [Fact]
        public void HttpRequestPostsItsJsonBody()
        {
            byte[] got = null;
            var done = new ManualResetEvent(false);
            var http = new HttpRequest(baseUrl + "cmbox/plugin/addUserLastLogin.php");
            http.onReadDataComplected = data => { got = data; done.Set(); };
            http.BeginCreateRequest("{\"uid\":\"1_1_7\"}", false, false);
            Assert.True(done.WaitOne(10000));
            Assert.Equal("POST", postedMethod);
            Assert.Equal("{\"uid\":\"1_1_7\"}", postedBody);
            Assert.Equal("{\"result\":0}", Encoding.UTF8.GetString(got));
        }

        [Fact]
        public void HttpRequestToAnotherHostCallsBackWithNull()
        {
            bool called = false;
            byte[] got = new byte[1];
            var done = new ManualResetEvent(false);
            var http = new HttpRequest("http://gm.server.example/notice.txt");
            http.onReadDataComplected = data => { called = true; got = data; done.Set(); };
            http.BeginCreateRequest(null, false, false);
            Assert.True(done.WaitOne(10000));
            Assert.True(called);
            Assert.Null(got);
        }

        [Fact]
        public void HttpDownloadWritesTheFileAndCallsBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "httpdl-" + Guid.NewGuid().ToString("N"));
            string path = Path.Combine(dir, "Update11001.txt");
            byte[] total = null;
            int received = 0;
            var done = new ManualResetEvent(false);
            var down = new HttpDownload(() => done.Set(), (int read, ref byte[] data) => received += read,
                data => total = data, new UTF8Encoding(false));
            down.Begin(baseUrl + "notice.txt", path);
            try
            {
                Assert.True(done.WaitOne(10000));
                Assert.Equal("title|body|{\"ncopen\":\"1\"}", Encoding.UTF8.GetString(total));
                Assert.Equal(total.Length, received);
                Assert.Equal(total, File.ReadAllBytes(path));
            }
            finally
            {
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }
    }
}
