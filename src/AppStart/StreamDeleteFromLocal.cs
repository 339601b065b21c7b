/*
 * Clears downloaded asset bundles when the build's resource version is newer than the saved one,
 * then reports completion through the callback given to Init. The saved record key is removed and
 * the new version stored first. The top-level files of every AssetType directory are then deleted
 * on a worker thread. When no deletion is needed, onFinish runs at once on the calling thread;
 * otherwise it runs on the worker thread.
 */
using System;
using System.IO;

using AssetLoader;
using UnityEngine;
using System.Threading;

namespace AppStart
{
    public class StreamDeleteFromLocal
    {
        private Callback onFinish;
        private bool _isFinish;

        private Thread _thread;
        public StreamDeleteFromLocal() { }

        private string KEY_LOCAL { get { return "record"; } }
        private string KEY_VERSION { get { return "VERSION{0}"; } }

        public void Init(Callback onFinish)
        {
            this.onFinish = onFinish;
        }
        public void Clear()
        {
            // Aborts only a thread that was started and has not reached OnFinish.
            if (!_isFinish && _thread != null)
                _thread.Abort();
        }
        //删除
        public void DeleteLocalStreamingAsset()
        {
            if (IsNeedCopyFromStreamingAsset())
            {
                PlayerPrefs.DeleteKey(KEY_LOCAL);
                // The version is stored before deletion starts, so a later call finds no work even
                // if the thread is aborted.
                GTool.SetPlayerPrefs(KEY_VERSION, VersionParameter.versionRes);

                _thread = new Thread(DeleteFiles);
                _thread.Start();
            }
            else
            {
                OnFinish();
            }
        }
        private void DeleteFiles()
        {
            string[] typeList = Enum.GetNames(typeof(AssetType));
            for (int i = 0, count = typeList.Length; i < count; ++i)
            {
                string path = AssetBundleLoaderUnit.GetAssetPathDir(typeList[i]);
                path = path.Replace('/', Path.DirectorySeparatorChar);
                if (Directory.Exists(path))
                {
                    // Directory.GetFiles is not recursive, so subdirectories and their files are
                    // kept.
                    string[] fs = Directory.GetFiles(path);
                    for (int j = 0, jCount = fs.Length; j < jCount; ++j)
                    {
                        if (File.Exists(fs[j])) { File.Delete(fs[j]); }
                    }
                }
            }

            // Called on the worker thread, so the callback must not assume it runs on the caller's
            // thread.
            OnFinish();
        }

        private bool IsNeedCopyFromStreamingAsset()
        {
            if (VersionParameter.versionRes > PlayerPrefs.GetInt(KEY_VERSION, -1))
                return true;
            return false;
        }

        private void OnFinish()
        {
            Debug.Log("StreamDeleteFromLocal OnFinish >>>>>>>>>>>>>>>>>>>>>>>>");
            _isFinish = true;
            if (onFinish != null) onFinish();
        }
    }
}
