/*
 * Runs the resource update as a small state machine pumped by Update. Cleanup starts at
 * DeleteStart, which deletes local streamed assets, then copies from StreamingAssets, then runs
 * the update download, which sets AppState.UpdataFinish when done. A reconnect update skips
 * straight to the download. Update takes _lock before acting, so each state's work starts once;
 * only OpenStateLock, called as a step finishes, sets the next state and releases the lock. Init
 * creates one folder per AssetType name under the platform folder in persistent data.
 */
using System;
using UnityEngine;
using System.IO;
using AppStart;

namespace AppStart
{
    public class AppResource
    {
        public enum ResState
        {
            None,
            WEBGLStart,
            CopyStart,
            CopyFinish,
            DeleteStart,
            DeleteFinish,
            UpdateStart,
            UpdateFinish
        }

        public const string VERSION = "VERSION{0}";
        public const string KEY_LOCAL = "record";

        private ResState _state = ResState.None;
        private bool _lock = false;

        private MonoBehaviour _mono;
        private StreamCopyFromLocal _copy;
        private StreamDeleteFromLocal _delete;
        private ResDownLoad _download;
        private DownloadManager _downloadMgr;
        private StreamWebglDownloadToIndexDB _indexdb;
        public string ip;
        public int port;


        public AppResource()
        {
        }

        public void Init(MonoBehaviour mono)
        {
            _mono = mono;
            //CreateAssociationFolder 取在安装位置的文件不支持ios
            string filepath = string.Format("{0}/{1}", Application.persistentDataPath, PathTool.Platform);
            // Each AssetType name is lower-cased, and slashes become the platform separator before
            // the folder is checked.
            string[] dir = Enum.GetNames(typeof(AssetType));
            for (int i = 0; i < dir.Length; i++)
            {
                string path = string.Format("{0}/{1}", filepath, dir[i].ToLower());
                path = path.Replace('/', Path.DirectorySeparatorChar);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
        }

        public void Clear()
        {
            if (_download != null)
            {
                _download.Clear();
            }
            if (_delete != null)
            {
                _delete.Clear();
            }
            if (_copy != null)
            {
                _copy.Clear();
            }
        }
        public void Update()
        {
            // The downloader is ticked every frame, even while the lock holds.
            if (_download != null)
            {
                _download.Update();
            }
            if (_lock)
            {
                return;
            }

            _lock = true;
            // States without a case do nothing, yet the lock is still taken, so Update stays idle
            // until OpenStateLock runs again.
            switch (_state)
            {
                //程序没用到这个状态，只是做webgl资源拷贝方式的一个实验，webgl能拉库从当前路径世界到indexdb供移动端使用，现在没用到这个功能
                case ResState.WEBGLStart:
                    if (_indexdb == null)
                    {
                        _indexdb = new StreamWebglDownloadToIndexDB();
                    }
                    Debug.LogError("WEBGL_UPDATE_NOT_OPEN");
                    break;
                case ResState.CopyStart:
                    if (_copy == null)
                    {
                        _copy = new StreamCopyFromLocal();
                    }
                    // Copy and delete both report to CopyAndDeleteFinish, which reads _state to
                    // choose the next step.
                    _copy.CopyFromStreamingAssetHandle(_mono, CopyAndDeleteFinish);
                    break;
                case ResState.DeleteStart:
                    if (_delete == null)
                    {
                        _delete = new StreamDeleteFromLocal();
                    }
                    _delete.Init(CopyAndDeleteFinish);
                    _delete.DeleteLocalStreamingAsset();
                    break;
                case ResState.UpdateStart:
                    BeginUpdateDownload();
                    break;
            }

        }

        public void StartCleanupCacheAndUpdate()
        {
            Debug.Log("[Start Cleanup Cache And Update]");
            AppStartManager.Inst.state = AppState.UpdataRunning;
            _state = ResState.None;
            // The success argument is ignored: verification always moves on to the delete step.
            Res_Verify(true);
        }

        public void StartReconnectUpdate()
        {
            OpenStateLock(ResState.UpdateStart);
            AppStartManager.Inst.state = AppState.UpdataRunning;
        }

        private void Res_Verify(bool success)
        {
            OpenStateLock(ResState.DeleteStart);
        }

        /// <summary>
        /// Shared by the copy and delete steps: delete finishing starts the copy, and copy finishing starts the update download.
        /// </summary>
        private void CopyAndDeleteFinish()
        {
            OpenStateLock(_state == ResState.DeleteStart ? ResState.CopyStart : ResState.UpdateStart);
        }

        private void BeginUpdateDownload()
        {
            LanguageCache.I.LoadLanguageAssetsAtAppInitialization();
            Debug.Log("[UpdateDownloadRunning]");

            // The downloader is created once and reused, so a later update calls Begin on the same
            // instance.
            if (_download == null)
            {
                _download = new ResDownLoad();
                _download.onFinish = ResDownloadFinish;
            }
            _download.Begin(_mono);
        }

        private void ResDownloadFinish()
        {
            AppStartManager.Inst.state = AppState.UpdataFinish;
        }


        private void OpenStateLock(ResState state)
        {
            _state = state;
            _lock = false;
        }
    }
}
