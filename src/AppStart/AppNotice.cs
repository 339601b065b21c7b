/*
 * Downloads a notice text over HTTP and keeps it in memory. Init stores the host, and StartLoad
 * builds the URL from VersionParameter.DownLoadcustomAnnounce and begins the request.
 * OnReceiveFinish decodes the bytes as UTF-8 and moves AppStartManager to NoticeDownloadFinish.
 * LoadNotice returns the text received so far, or an empty string before any arrives. Clear closes
 * an unfinished request and marks the notice finished, after which StartLoad does nothing.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using MELVILIX.Net;

namespace AppStart
{
    public class AppNotice
    {
        private StreamWriter _writer;
        private HttpRequest _http;
        private MonoBehaviour _mono;
        private string _url;
        private string _path;
        private bool _finish;

        private string content = string.Empty;

        public AppNotice()
        {
        }

        public void Init(MonoBehaviour mono)
        {
            _mono = mono;
            _path = string.Format("{0}/{1}notice.txt", Application.persistentDataPath, PathTool.Platform);
        }

        public void Clear()
        {
            if (!_finish)
            {
                _http.Close();

                if (_writer != null)
                {
                    _writer.Flush();
                    _writer.Close();
                }
            }
            _finish = true;
        }

        public void StartLoad()
        {
            if (_finish) return;

            _url = string.Format("{0}/5001/notice.txt", VersionParameter.DownLoadcustomAnnounce);
            _http = new HttpRequest(_url);
            _http.onReadDataComplected = OnReceiveFinish;
            _http.BeginCreateRequest(null, false, false);
        }

        public string LoadNotice()
        {
            return this.content;
        }
       
        protected void OnReceiveFinish(byte[] data)
        {
            // A null payload leaves both the content and the app state unchanged.
            if (data != null)
            {
                this.content = Encoding.UTF8.GetString(data);
                Debug.Log("OnReceiveFinish>>" + content);
                AppStartManager.Inst.state = AppState.NoticeDownloadFinish;
            }
        }
    }
}
