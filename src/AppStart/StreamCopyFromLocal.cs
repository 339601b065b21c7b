/*
 * Copies the asset bundles shipped in StreamingAssets into persistent storage when the build's
 * resource version is newer than the saved one. On a device that has never confirmed, a size
 * prompt must be accepted first. The copy reads the bundled dump log and then the resource list
 * from Resources, and copies each bundle one after another while updating the progress bar. At the
 * end it stores the version and the dump text and calls onFinish once.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using AssetLoader;
using UnityEngine;

namespace AppStart
{
    public class StreamCopyFromLocal
    {
        private MonoBehaviour _mono;
        // 总资源条数
        private int _allResCount = 0;
        // 已经复制的资源条数
        private int _resDone = 0;
        private string _strSARecord;

        public Callback onFinish;

        public StreamCopyFromLocal() { }

        private string KEY_LOCAL { get { return "record"; } }
        /// <summary>
        /// The literal text "VERSION{0}" is used as the PlayerPrefs key in
        /// IsNeedCopyFromStreamingAsset.
        /// </summary>
        private string KEY_VERSION { get { return "VERSION{0}"; } }

        //拷贝
        public void CopyFromStreamingAssetHandle(MonoBehaviour mono, Callback onFinish)
        {
            this.onFinish = onFinish;
            _mono = mono;
            //是否需要从 StreamingAsset 目录中拷贝文件 
            if (IsNeedCopyFromStreamingAsset())
            {
                // "IsFirestOpen" is only set when the prompt is confirmed, so the prompt keeps
                // appearing until the user accepts it.
                if (!PlayerPrefs.HasKey("IsFirestOpen"))
                {
                    AppStartManager.Inst.bg.waiting.SetActive(false);
                    AppStartManager.Inst.tip.tips.ShowIsFirestOpen(@"187MB",OnTipClick);
                    AppStartManager.Inst.tip.tips.error = null;
                }
                else
                    RunParseStep();
            }
            else
            {
                if (onFinish != null) onFinish();
            }
        }
        public void Clear()
        { }

        private IEnumerator StartCopy()
        {
            // Waits for the dump log first, so _strSARecord is filled before the copy can end and
            // save it.
            yield return _mono.StartCoroutine(CoLoadDumpLog());
            Debug.LogError(_strSARecord);
            //获得Package中的Enum名称 
            ResourceXToData resourcesXMLData = new ResourceXToData();
            resourcesXMLData.LoadAndGetXml(Resources.Load("data/resources").ToString());
            //最大进度条
            _resDone = 0;
            // If the list is empty, no copy step runs, so OnCopyEnd and onFinish are never
            // reached.
            _allResCount = resourcesXMLData.lst.Count;
            //StreamingAsset 目录开始拷贝文件
            _mono.StartCoroutine(CoStartLoadStreamingAssets(resourcesXMLData));
        }
        private bool IsNeedCopyFromStreamingAsset()
        {
            Debug.Log(VersionParameter.versionRes + " ; " + PlayerPrefs.GetInt(KEY_VERSION, -1));
            // A missing key reads as -1, so any resource version of 0 or more triggers a copy on a
            // fresh install.
            if (VersionParameter.versionRes > PlayerPrefs.GetInt(KEY_VERSION, -1))
                return true;
            return false;
        }

        private IEnumerator CoStartLoadStreamingAssets(ResourceXToData resourcesXMLData)
        {
            // Each copy coroutine is awaited, so files are copied strictly one at a time.
            foreach (resource resItem in resourcesXMLData.lst.Values)
            {
                //url
                string sourcePath = AssetBundleLoaderUnit.GetStreamingAssetsPath(resItem.name, (AssetType)resItem.type, "ab");
                //path
                string targetPath = AssetBundleLoaderUnit.GetPersistentAssetPath(resItem.name, (AssetType)resItem.type, "ab");
                yield return _mono.StartCoroutine(CoLoadAndCopyStreamingAssets(sourcePath, targetPath));
            }
        }

        private IEnumerator CoLoadAndCopyStreamingAssets(string sourcePath, string targetPath)
        {
            WWW wwwLoader = new WWW(sourcePath);
            yield return wwwLoader;
            bool success = true;
            // A failed load is logged and not written, but it still counts toward progress and
            // completion.
            if (!string.IsNullOrEmpty(wwwLoader.error))
            {
                Debug.LogError(wwwLoader.error);
                success = false;
            }

            //写数据
            if (success)
            {
                System.IO.File.WriteAllBytes(targetPath, wwwLoader.bytes);
                wwwLoader.Dispose();
            }

            _resDone++;
            LoadingManager.Value = _resDone * 1.0f / _allResCount;

            // Both counts are shown divided by 10 and rounded with Convert.ToInt32. For example,
            // 25 of 200 gives 2.5, which rounds to even, so the label shows ( 2/20 ).
            int param1 = System.Convert.ToInt32(_resDone * 0.1f);
            int param2 = System.Convert.ToInt32(_allResCount * 0.1f);

            AppStart.AppStartManager.Inst.SetProgressbar(LoadingManager.Value, " ( " + param1 + "/" + param2 + " ) ");

            if (_resDone >= _allResCount)
            {
                OnCopyEnd();
            }
        }

        private void OnCopyEnd()
        {
            Debug.Log("OnCopyEnd -> ");
            GTool.SetPlayerPrefs(KEY_VERSION, VersionParameter.versionRes);
            // "record" is the same key KEY_LOCAL returns.
            PlayerPrefs.SetString("record", _strSARecord);
            if (onFinish != null) onFinish();
            // Clearing the callback makes sure it fires only once per run.
            onFinish = null;
        }

        private IEnumerator CoLoadDumpLog()
        {
            string dumpPath = Application.streamingAssetsPath + "/" + PathTool.Platform + "dump.log";
            // Adds a file URL scheme only when the path has none; paths that already contain "://"
            // are used as given.
            WWW loadUpdateTxt = new WWW(dumpPath.Contains("://") ? dumpPath : "file:///" + dumpPath);
            yield return loadUpdateTxt;
            _strSARecord = loadUpdateTxt.text;
        }

        // 点击弹出提示框确定按钮
        protected void OnTipClick()
        {
            RunParseStep();
            AppStart.AppStartManager.Inst.bg.waiting.SetActive(true);
            // The flag is written only after the copy has been started from the confirmation.
            PlayerPrefs.SetInt("IsFirestOpen", 1);
        }

        protected void RunParseStep()
        {
            Debug.Log("CopyFromStreamingAssetHandle -> ");
            _mono.StartCoroutine(StartCopy());
        }
    }
}
