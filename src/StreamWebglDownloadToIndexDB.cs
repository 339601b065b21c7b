/*
 * Downloads each resource named in the update table into its persistent asset path, one WWW
 * request after another, skipping files that already exist. The base URL comes from the table's
 * "url" or, when that is empty, from the Webgl folder under StreamingAssets. WWWDownloadBegan is
 * the driver: each finished download calls it again, and it advances index until the list is used
 * up and onFinish runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using MELVILIX.Net;
using AssetLoader;

public class StreamWebglDownloadToIndexDB
{
    private bool _isFinish;
    private MonoBehaviour _mono;
    private Hashtable _update;

    private string url;
    private string path;
    private Callback _onFinish;

    private List<AppStart.Version.Version> items = new List<AppStart.Version.Version>();
    private int index;

    public StreamWebglDownloadToIndexDB()
    { }
    public void Began(Hashtable update, Callback onFinish)
    {
        _mono = __MonoEvent.Inst;
        _update = update;
        // An empty "url" switches to the local StreamingAssets Webgl folder as the source.
        if (string.IsNullOrEmpty(_update["url"].ToString()))
        {
            url = string.Format("{0}/{1}", Application.streamingAssetsPath, "Webgl");
            url = url.Replace('/', Path.DirectorySeparatorChar);
        }
        else
        {
            url = _update["url"].ToString();
        }
        path = Application.persistentDataPath;
        _onFinish = onFinish;
        if (_update.ContainsKey("resource"))
        {
            ArrayList list = _update["resource"] as ArrayList;
            int count = list.Count;
            items = new List<AppStart.Version.Version>();
            for (int i = 0; i < count; ++i) items.Add(new AppStart.Version.Version(list[i].ToString()));
        }
        WWWDownloadBegan();
    }
    private void WWWDownloadBegan()
    {
        // With no items, onFinish runs immediately and the progress bar is never touched, which
        // avoids dividing by zero.
        if (items.Count > 0 && index < items.Count)
        {
            AppStart.Version.Version item = items[index];
            string path = AssetItem.GetPersistentAssetPath(item.name, item.type);
            // The index advances before the download, so the progress bar counts started items.
            // The third of four items shows 0.75.
            ++index;
            // Existing files are skipped by calling back in directly, so runs of present files
            // chain on the same call stack.
            if (!File.Exists(path))
                _mono.StartCoroutine(WWWDownload(item, WWWDownloadBegan));
            else
                WWWDownloadBegan();
        }
        else
        {
            OnFinish();
        }
        // This runs after every step, including after onFinish, so the final refresh shows 1.
        if (items.Count > 0) { ProgressRefresh(); }
    }
    private IEnumerator WWWDownload(AppStart.Version.Version item, Callback onFinish)
    {
        string dir = AssetItem.GetAssetPathDir(item.type);
        string http = string.Format("{0}/{1}/{2}.ab", url, item.type.ToString().ToLower(), item.name);
        WWW www = new WWW(http);
        yield return www;
        string file = string.Format("{0}/{1}.ab", dir, item.name);
        // Download errors and rejected paths are only logged, and the chain still moves to the
        // next item.
        if (string.IsNullOrEmpty(www.error))
        {
            if (IsInsideDir(file, dir))
                File.WriteAllBytes(file, www.bytes);
            else
                Debug.Log("[ WWWDownload Invalid Path ]" + item + " - " + file);
        }
        else
            Debug.Log("[ WWWDownload Error ]" + item + " - " + www.error);
        www.Dispose();
        // Always called after a download, success or not, so the sequence never stalls on a failed
        // item.
        if (onFinish != null) { onFinish(); }

    }

    public void OnFinish()
    {
        if (_onFinish != null) { _onFinish(); }
    }

    private static bool IsInsideDir(string path, string dir)
    {
        string full = Path.GetFullPath(path);
        // The separator is appended to the root so a sibling folder that shares its prefix is not
        // accepted.
        string root = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    protected void ProgressRefresh()
    {
        AppStart.AppStartManager.Inst.SetProgressbar((index * 1f) / items.Count, string.Empty);
    }
}
