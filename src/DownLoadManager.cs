/*
 * Runs one HTTP download to a local folder by starting a thread that creates an HttpHelper and
 * starts its asynchronous download. Progress and completion come back through onReceive and the
 * constructor's callback, which HttpHelper fires from its own I/O callbacks, so they may not run
 * on Unity's main thread.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Debug = UnityEngine.Debug;
/// <summary>
/// 下载管理
/// </summary>
public class DownloadManager 
{
    Thread thread;
    HttpHelper httpHelp;
    EventDelegate.Callback _callback;
    public Callback onReceive;
    string _localURL;
    string _httpURL;
    public int totalContent
    {
        get { return (int)httpHelp.TotalLength; }
    }
    public int receiveContent
    {
        get { return (int)httpHelp.ReadLength; }
    }

    //客户端排队下载ID
    private static int count = 0;
    //等待下载队列
    private Queue<Download> willDownLoadList = new Queue<Download>();
    /// <summary>
    /// The thread starts at once, so httpHelp is null until that thread has run ThreadCallback.
    /// </summary>
    public DownloadManager(string httpURL,string localURL, EventDelegate.Callback callback)
    {
        _callback = callback;
        thread = new Thread(ThreadCallback);
        UnityEngine.Debug.Log("DownloadManager :" +localURL);
        _localURL = localURL;
        _httpURL = httpURL;
        thread.Start();
    }


    /// <summary>
    /// Runs on the worker thread; AsyDownLoad blocks it while it fetches the content length, and
    /// then returns after starting the asynchronous request.
    /// </summary>
    void ThreadCallback()
    {
        httpHelp = new HttpHelper(_localURL);
        httpHelp.onReceive = OnReceive;
        httpHelp.AsyDownLoad(_httpURL, DownloadCallback);
    }

    void OnReceive()
    {
        if (onReceive != null)
        {
            onReceive();
        }
    }

    void DownloadCallback()
    {
        if (_callback != null)
        {
            _callback();
        }
    }

    ~DownloadManager()
    {
        if (thread != null)
        {
            thread.Abort();
        }
    }


    /// <summary>
    /// The callbacks are cleared first, so no progress or completion notice is sent after the
    /// abort.
    /// </summary>
    public void Abort()
    {
        _callback = null;
        onReceive = null;
        if (httpHelp != null)
        {
            httpHelp.Abort();
        }
        if (thread != null)
        {
            thread.Abort();
        }
    }

    public long GetProgress()
    {
        if (httpHelp != null)
        {
            return httpHelp.ReadLength;
        }
        return 0;
    }

    /// <summary>
    /// Before the helper exists this returns 1 while GetProgress returns 0, so progress divided by
    /// size gives 0 instead of a division by zero. totalContent and receiveContent read httpHelp
    /// with no such check.
    /// </summary>
    public long GetSize()
    {
        if (httpHelp != null)
        {
            return httpHelp.TotalLength;
        }
        return 1;
    }
}

public  class Download 
{
    string resName;
}
