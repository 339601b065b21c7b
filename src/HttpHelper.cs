/*
 * Downloads one URL to a file in a local folder using HttpWebRequest with asynchronous reads.
 * AsyDownLoad works out the file name, reads the content length and starts the request.
 * ResponseCallback opens the file and starts the first read, and ReadDataCallback writes each
 * chunk, starts the next read, and on a zero-length read closes everything and invokes the
 * completion callback. ReadDataCallback and Abort share one lock and the aborted flag.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;

/// <summary>
/// 辅助类
/// </summary>
public class HttpHelper
{
    private int guid;
    public HttpHelper(string path)
    {
        this.path = path;
    }

    /// <summary>
    /// 下载文件
    /// </summary>
    public void AsyDownLoad(string url, EventDelegate.Callback callback)
    {
        try
        {

            guid = UUID.RandomID();
            // Clears the flag from any earlier abort so that reads can run again on this helper.
            aborted = false;
            GC.Collect();
            UnityEngine.Debug.Log("~~~~~Start AsyDownLoad~~~~~"+url);
            _callback = callback;
            // Keeps the text from the last '/' onward, leading slash included.
            assetName = url.Substring(url.LastIndexOf('/'));
            var isIos = assetName.Substring(1, 5);
            int num = 0;
            // If the five characters after the slash parse as an int, the first 12 characters are
            // dropped, for example "/12345678901file.bundle" becomes "file.bundle"; otherwise only
            // the slash is dropped.
            if (int.TryParse(isIos, out num))
            {
                assetName = assetName.Substring(12);
            }
            else
            {
                assetName = assetName.Substring(1);
            }
            req = WebRequest.Create(url) as HttpWebRequest;
            req.KeepAlive = false;
            req.Proxy = null;
            // GetResponse blocks until a response arrives, and ContentLength is -1 when the server
            // sends no length.
            TotalLength = req.GetResponse().ContentLength;
            // A second, asynchronous request fetches the body and continues in ResponseCallback.
            req.BeginGetResponse(ResponseCallback, req);
        }
        catch (Exception ex)
        {
            throw new WebException("[AsyDownLoad] " + ex);
        }
    }


    /// <summary>
    /// Takes the same lock as ReadDataCallback, so the file is not closed while a chunk is being
    /// written. Setting the aborted flag makes the next chunk stop the read loop.
    /// </summary>
    public void Abort()
    {
        lock (locked)
        {
            aborted = true;
            _callback = null;
            onReceive = null;
            // The field rs is set only in ReadDataCallback, so an abort before the first chunk
            // arrives aborts the request but closes no file.
            if (rs != null)
            {
                rs.fs.Close();
                rs.WebResponse.Close();
            }
            if (req != null)
            {
                req.Abort();
            }
        }
    }

    /// <summary>
    /// A non-OK status closes the response and returns without calling _callback, so the caller
    /// gets no completion notice.
    /// </summary>
    private void ResponseCallback(IAsyncResult ar)
    {
        try
        {
            req = ar.AsyncState as HttpWebRequest;
            if (req == null)
            {
                return;
            }
            response = req.EndGetResponse(ar) as HttpWebResponse;
            if (response.StatusCode != HttpStatusCode.OK)
            {
                response.GetResponseStream().Close();
                response.Close();
                return;
            }


            string p = path.Replace('/', Path.DirectorySeparatorChar);
            if (!Directory.Exists(p))
                Directory.CreateDirectory(p);

            // The file is created or truncated at path plus the file name; path needs its own
            // trailing separator, because the two strings are joined with no separator added.
            WebReqState rs = new WebReqState(path + assetName);
            rs.WebResponse = response;
            Stream ReadStream = response.GetResponseStream();
            rs.OrginalStream = ReadStream;
            // This first read starts the chain of reads; each ReadDataCallback starts the next one
            // until a read returns 0 bytes.
            IAsyncResult iResult = ReadStream.BeginRead(rs.Buffer, 0, WebReqState.BufferSize, ReadDataCallback, rs);
        }
        catch (Exception ex)
        {
            throw new WebException("[ResponseCallback] " + ex);
        }
    }

    private void ReadDataCallback(IAsyncResult ar)
    {
        lock (locked)
        {
            try
            {
                // Stores the state in the field so that Abort can close the file and response.
                rs = ar.AsyncState as WebReqState;
                // Abort sets the aborted flag, which ends the read loop here.
                if (aborted)
                {
                    return;
                }
                // onReceive fires for every read, including the final read of 0 bytes.
                int count = rs.OrginalStream.EndRead(ar);
                ReadLength += count;
                if (onReceive != null) onReceive();
                

                if (count > 0)
                {
                    //写数据
                    rs.fs.Write(rs.Buffer, 0, count);
                    rs.fs.Flush();
                    rs.OrginalStream.BeginRead(rs.Buffer, 0, WebReqState.BufferSize, ReadDataCallback, rs);
                }
                else
                {
                    rs.fs.Close();
                    rs.OrginalStream.Close();
                    rs.WebResponse.Close();

                    // ReadLength is reset before the callback, so a poller may see 0 once the
                    // download is complete.
                    ReadLength = 0;
                    if (_callback != null) _callback();

                }
             }
            catch (Exception ex)
            {
                // On any failure the file and response are closed and the error is logged, and the
                // completion callback is not called.
                if (rs != null)
                {
                    rs.fs.Close();
                    rs.WebResponse.Close();
                }
                UnityEngine.Debug.LogError("[ReadDataCallback] " + ex);
            }
        }
    }
    public long TotalLength;  //需要下载的文件总长度

    public long ReadLength;  //已下载的长度
    private object locked = new object();
    private bool aborted;

    HttpWebRequest req;
    HttpWebResponse response;
    private WebReqState rs;
    private string path;
    private string assetName;
    EventDelegate.Callback _callback;
    public EventDelegate.Callback onReceive;
    public class WebReqState
    {
        public const int BufferSize = 1024;//每次读取1K的字节数

        public byte[] Buffer;
        public Stream OrginalStream;
        public HttpWebResponse WebResponse;
        public FileStream fs;
        public bool Connected = true;
        public WebReqState(string path)
        {
            // The buffer holds 10240 bytes, but each read asks for at most BufferSize bytes.
            Buffer = new byte[10240];
            path = path.Replace('/', Path.DirectorySeparatorChar);
            fs = new FileStream(path, FileMode.Create);
        }
    }
}
