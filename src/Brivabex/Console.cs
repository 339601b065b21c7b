/*
 * Keeps a text log file under Application.persistentDataPath and can post the buffered log lines
 * to a web endpoint. Setting isOpen to true creates one shared Console, names its file after the
 * current date and time, calls Start and hooks Unity's log callback so exception entries go into
 * the in-memory log list; setting it to false runs Close. Running is a loop that, every two
 * seconds, drains that list into the file under a lock on the list, so adding and draining never
 * overlap. The writer is opened lazily and closed again after enough lines, so the file is written
 * out between batches.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using MELVILIX.Net;
using System;
using System.Collections.Generic;

namespace Brivabex
{
    public class Console
    {
        const int MAX_LINE = 5000;
        /// <summary>
        /// Lines written since the writer was last closed; Running closes the file once this passes
        /// 10 and starts again from zero.
        /// </summary>
        int COUNT = 0;

        private System.Threading.Thread _thread;
        private System.IO.StreamWriter _writer;

        /// <summary>
        /// True while _writer holds an open file; WriterOpen checks it so a later batch reuses the
        /// open writer instead of reopening the file.
        /// </summary>
        private bool _iswriting;

        /// <summary>
        /// Pending lines not yet written; Running and SendToLogWebServer lock on this list before
        /// reading it.
        /// </summary>
        private List<string> log = new List<string>();
        private static String path;

        private static bool _open;

        private static Console _console;

        public static bool isOpen
        {
            get
            {
                return _open;
            }
            set
            {
                _open = value;
                if (_open)
                {
                    if (_console == null)
                    {
                        // The time text has '/' and ':' replaced with '-' so it can be part of a
                        // file name, then every '/' in the whole path becomes the platform
                        // separator.
                        path = string.Format("{0}/{1}log.txt", Application.persistentDataPath, DateTime.Now.ToString().Replace('/', '-').Replace(':', '-')).Replace('/', Path.DirectorySeparatorChar);
                        string logFilePath = Path.GetDirectoryName(path);
                        if (!Directory.Exists(logFilePath))
                            Directory.CreateDirectory(logFilePath);
                        _console = new Console();
                        _console.Start();
                        Application.RegisterLogCallback(_console.RegisterLogCallback);
                    }
                }
                else
                {
                    Close();
                }
            }
        }
       

        /// <summary>
        /// Unity passes every log entry here; only exceptions are kept, as the message and stack
        /// trace joined by ' &gt;&gt; '.
        /// </summary>
        void RegisterLogCallback(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception)
                Log(string.Format("{0} >> {1}", condition, stackTrace));
        }

        public static void Close()
        {
            if (_console != null)
            {
                // Unhooks the callback first so no exception is appended while the writer is being
                // shut down.
                Application.RegisterLogCallback(null);
                if (_console._writer != null)
                {
                    _console._thread.Abort();
                }
                if (_console._writer != null)
                {
                    _console._writer.Close();
                }
            }
        }

        public static void Log(object content)
        {
        }

        public static void ToWebLogServer()
        {
        }

        private static void SendToLogWebServer()
        {
            try
            {
                // Waits 200 ms before collecting, then copies the whole log under its lock; when
                // the list is empty the 'log' entry is an empty string.
                System.Threading.Thread.Sleep(200);
                string url = "http://logs.example/device/addDeviceLog.php?test=sample";
                Hashtable dic = new Hashtable();
                dic.Add("uid", PhonePlatformEvent.serveruid);
                System.Text.StringBuilder builer = new System.Text.StringBuilder();
                if (_console.log.Count > 0)
                {
                    lock (_console.log)
                    {
                        int index = 0;
                        builer.Append("===========================================================");
                        builer.Append("\n >> uid");
                        builer.Append(PhonePlatformEvent.serveruid);
                        // The player id line is added only when the game data already holds a
                        // local player.
                        if (GameProData.Inst().player != null && GameProData.Inst().player.me != null)
                        {                            
                            builer.Append("\n >> playerid:");
                            builer.Append(GameProData.Inst().player.me.playerID);
                            builer.Append('\n');
                        }
                        while (_console.log.Count > index)
                        {
                            builer.Append('\t');
                            builer.Append(_console.log[index]);
                            builer.Append('\n');
                            index++;
                        }
                    }
                }
                dic.Add("log", builer.ToString());
                // The JSON escapes for newline and tab are turned back into real newline and tab
                // characters, and the same text is logged and then sent.
                Debug.Log(dic.toJson().Replace("\\n", "\n").Replace("\\t", "\t"));

                new HttpRequest(url).BeginCreateRequest(dic.toJson().Replace("\\n", "\n").Replace("\\t", "\t"), false, false);

            }
            catch (Exception ex)
            {
                // Any failure is logged and not rethrown, so the caller keeps running.
                Debug.LogException(ex);
            }
        }

        public void Start()
        {
        }
        /// <summary>
        ///  数据输出线程
        /// </summary>
        private void Running()
        {
            // Ends when isOpen turns false or after the first exception.
            while (isOpen)
            {
                try
                {
                    lock (log)
                    {
                        if (log.Count > 0)
                        {
                            // WriterOpen does nothing while the writer is still open, so only the
                            // first batch after a close creates or reopens the file.
                            WriterOpen();
                            int index = 0;
                            for (; log.Count > index; index++)
                            {
                                _writer.WriteLine(log[index]);
                            }
                            log.Clear();
                            // Example: batches of 4, 4 and 4 lines take COUNT to 4, 8 and 12; at
                            // 12 the writer is closed, which writes the file out, and COUNT
                            // restarts at 0.
                            COUNT += index;
                            if (COUNT > 10)
                            {
                                COUNT = 0;
                                WriteClose();
                            }
                        }
                    }
                    // The lock is released before the two second pause, so the list can be added
                    // to in the meantime.
                    System.Threading.Thread.Sleep(1000 * 2);
                }
                catch (System.Exception e)
                {
					Debug.LogError(e.ToString());
                    // Closes the file so the lines written so far are kept before the loop ends.
                    WriteClose();
                    break;
                }
            }
			Debug.LogError("[>>Console >> Thread Close]");
        }

        private void WriterOpen()
        {

            try
            {
                if (!_iswriting)
                {
                    _iswriting = true;
                    // An existing file is appended to rather than overwritten.
                    if (!File.Exists(path))
                    {
                        _writer = File.CreateText(path);
                    }
                    else
                    {
                        _writer = File.AppendText(path);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Clearing the flag lets the next batch try to open the file again.
                _iswriting = false;
				Debug.LogError (e.ToString());
            }
        }

        public byte[] ReaderLog()
        {
            // Reads the whole file at the static path chosen when the console was opened.
            return File.ReadAllBytes(path);
        }

        private void WriteClose()
        {
            // Only closes a writer that WriterOpen opened; resetting the flag makes the next
            // WriterOpen reopen the file in append mode.
            if (_iswriting && _writer != null)
            {
                _writer.Close();
                _iswriting = false;
            }
        }     
    }
}
