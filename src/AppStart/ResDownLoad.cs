/*
 * Runs the startup update as a small state machine. OpenStatemachine records a state and unlocks,
 * and the next Update call performs that state's action exactly once. The flow starts with Begin,
 * which downloads the update description; a successful download moves on to parsing it into a
 * download queue. Each queued resource is then fetched in turn, and the final state saves the
 * version dump and calls onFinish. A coroutine timer is restarted with every download step and,
 * after 15 seconds, reports failure with a retry prompt that restarts from the first state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Text;
using CSUI.Core;

namespace AppStart
{
    public class ResDownLoad
    {
        public enum State
        {
            Download_updateStart = 0,
            Download_updateSuccess = 1,
            Download_updateFaild = 2,
            Download_resStart,
            Download_finish
        }

        /// <summary>
        /// Starts locked, so Update does nothing until Begin or another OpenStatemachine call
        /// unlocks it.
        /// </summary>
        private bool _lock = true;
        private int _downCount;
        private State _state;
        private string _urlRes;
        private string _url;
        private string _path;
        private string _dir;
        private MELVILIX.Net.HttpDownload _down;
        private MonoBehaviour _mono;
        private Hashtable _dump;
        private AppStart.Version.Version _cur;
        private AppStart.Version.Version _pre;
        /// <summary>
        /// Starts as an empty JSON object. If no update text arrives, parsing finds no "url" and
        /// the download is treated as failed.
        /// </summary>
        private string content = "{}";

        public int count;
        public string ip;
        public int port;
        private Queue<AppStart.Version.Version> _downQ;
        public Callback onFinish;

        public ResDownLoad() { }

        /// <summary>
        /// Sets the state without clearing _lock, so Update acts on it only if the machine is
        /// already unlocked.
        /// </summary>
        public void Reset() { _state = State.Download_updateStart; }

        public void Update()
        {
            // Relocking before the switch runs each state's action only once, however many frames
            // pass before the next transition.
            if (_lock) return;
            _lock = true;
            switch (_state)
            {
                // 开始下载文件
                case State.Download_updateStart:
                    // StopAllCoroutines halts every coroutine on _mono, including the previous
                    // timeout, before a fresh timer starts.
                    _mono.StopAllCoroutines();
                    _mono.StartCoroutine(loop());

                    Debug.Log("< Download_updateStart >");
                    AppStart.AppStartManager.Inst.bg.waiting.SetActive(true);
                    // The text arrives through OnUpdateTextReceive into content, and completion
                    // moves the machine to Download_updateSuccess.
                    BeginDownload(UpdateDownLoadComplete, OnUpdateTextReceive, _url, _path, new UTF8Encoding(false));
                    break;
                // 更新文件下载成功
                case State.Download_updateSuccess:
                    // Stopping coroutines here cancels the timeout, so a completed update download
                    // is not later reported as failed.
                    _mono.StopAllCoroutines();

                    AppStart.AppStartManager.Inst.bg.waiting.SetActive(false);
                    UpdateDownLoadParse();

                    break;
                case State.Download_resStart:
                    _mono.StopAllCoroutines();
                    _mono.StartCoroutine(loop());
                    ResDownloadStart();
                    break;
                case State.Download_finish:
                    _mono.StopAllCoroutines();
                    OnFinish();
                    break;
            }
        }

        /// <summary>
        /// Leaves _state and _lock untouched, so a pending transition still runs on the next
        /// Update.
        /// </summary>
        public void Clear()
        {
            if (_mono != null)
            {
                _mono.StopAllCoroutines();
            }
            if (_down != null)
            {
                _down.Close();
            }
            if (_downQ != null)
            {
                _downQ.Clear();
            }

            _dump = null;
            _cur = null;
            _pre = null;
        }

        /// <summary>
        /// 当15秒未下载完成 跳出 任务失败
        /// </summary>
        /// <returns></returns>
        IEnumerator loop()
        {
            // After 5 seconds a waiting tip is shown, and after 10 more the step is declared
            // failed, unless a state change stops the coroutine first.
            yield return new WaitForSeconds(5);
            (_mono as AppStartManager).tip.tips.ShowPopinfo(LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_2));
            yield return new WaitForSeconds(10);
            AppStartManager.Inst.bg.waiting.SetActive(false);
            UpdateDownloadFailed();
        }
        /// <summary>
        /// The retry prompt's OK button calls OnTipClickOk, which restarts from
        /// Download_updateStart.
        /// </summary>
        private void UpdateDownloadFailed()
        {
            UnityEngine.Debug.Log("UpdateDownloadFailed");
            (_mono as AppStartManager).SetTipContent(LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_3), OnTipClickOk);
            if (_down != null) { _down.Close(); }
        }

        /// <summary>
        ///  开启新的任务
        /// </summary>
        /// <param name="mono"></param>
        public void Begin(MonoBehaviour mono)
        {
            // The update text is saved under the platform folder of persistent data, and the same
            // folder is the root that resources must stay inside.
            _mono = mono;
            _dir = string.Format("{0}/{1}", Application.persistentDataPath, PathTool.Platform);
            _path = string.Format("{0}Update{1}.txt", _dir, VersionParameter.updatetxt);
            _url = VersionParameter.downloadIP;
            Debug.Log("_url:" + _url);

            UnityEngine.Debug.Log(string.Format("_dir={0}\n_path={1}\n_url={2}", _dir, _path, _url));
            OpenStatemachine(State.Download_updateStart);
        }
        private void OnFinish()
        {
            _state = State.Download_finish;
            if (onFinish != null) { onFinish(); }
        }

        //-------- 逻辑 ----------

        private void UpdateDownLoadComplete()
        {
            OpenStatemachine(State.Download_updateSuccess);
        }
        private void OnTipClickOk()
        {
            OpenStatemachine(State.Download_updateStart);
        }

        private void UpdateDownLoadParse()
        {
            // Returns whatever OnUpdateTextReceive last stored, or "{}" when nothing was received.
            string txt = LoadUpdateTxt();
            if (_downQ != null)
            {
                _downQ.Clear();
            }
            if (!string.IsNullOrEmpty(txt))
            {
                Hashtable update = MiniJsonExtensions.hashtableFromJson(txt);

                // A usable update needs a non-null "url" and a "resource" list; anything else goes
                // to the failure prompt.
                if (update != null && update["url"] != null && update["resource"] is ArrayList)
                {
                    //更新校验
                    AppStart.AppStartManager.Inst.verify = update;
                    _urlRes = update["url"].ToString();
                    ArrayList res = (ArrayList)update["resource"];
                    List<AppStart.Version.Version> resource = new List<AppStart.Version.Version>();
                    for (int i = 0; i < res.Count; ++i) resource.Add(new AppStart.Version.Version(res[i].ToString()));
                    // NeedUpdate is given to CompareByVersion as its callback, and every version
                    // passed to it is appended to _downQ.
                    _dump = AppStart.Version.VersionCompare.CompareByVersion(resource, NeedUpdate);
                    if (_downQ == null) { _downQ = new Queue<AppStart.Version.Version>(); }
                    LanguageCache.I.DownloadLanguagePackage(_downQ);
                    // The total is read after both CompareByVersion and DownloadLanguagePackage
                    // have had the queue, so the progress bar's denominator is the full queue
                    // length.
                    _downCount = _downQ == null ? 0 : _downQ.Count;
                    count = 0;
                    OpenStatemachine(State.Download_resStart);
                }
                else
                {
                    Debug.LogError("[ Not Downloaded Update Verify !!!! ]");
                    UpdateDownloadFailed();
                }
            }
            else
            { UpdateDownloadFailed(); }

        }
        private void ResDownloadStart()
        {
            if (_downQ != null && _downQ.Count > 0)
            {
                if (_cur == null)
                {
                    // Skips queued versions already marked loaded; _cur stays null if the queue
                    // drains without finding one.
                    while (_downQ.Count > 0)
                    {
                        _cur = _downQ.Dequeue();
                        if (!_cur.loaded) break;
                        _cur = null;
                    }
                    // Progress uses the count before incrementing, so with 4 queued items the
                    // second download shows 0.25.
                    if (_cur != null)
                        AppStartManager.Inst.SetProgressbar((count * 1f) / _downCount, string.Format(LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_7), _cur.name));
                    count++;
                }
                if (_cur != null)
                {
                    string type = _cur.type.ToString().ToLower();
                    // The URL joins the resource root, platform, lower-case type folder and id,
                    // version and name, and the file is stored as "<type>/<name>.ab" under _dir.
                    string url = string.Format("{0}/{1}resource/{2}/{3}{4}{5}.ab", _urlRes, PathTool.Platform, type, _cur.id, _cur.version, _cur.name);
                    string path = string.Format("{0}{1}/{2}.ab", _dir, type, _cur.name);
                    // 语言包
                    if (_cur.type == AssetType.PACKAGE)
                    {
                        // Language packages are zips in a folder named after the current language,
                        // saved directly under _dir.
                        url = string.Format("{0}/{1}resource/{2}/{3}/{4}{5}{6}.zip",
                            _urlRes, PathTool.Platform, type, LanguageCache.SwitchLanguage.ToString().ToLower(), _cur.id, _cur.version, _cur.name);
                        path = string.Format("{0}{1}.zip", _dir, _cur.name);
                        Debug.Log("url:" + url + " ; path:" + path);
                    }
                    // A path that resolves outside _dir is skipped, and the machine moves on to
                    // the next queued item.
                    if (!IsInsideDir(path, _dir))
                    {
                        Debug.LogError("[ Invalid resource path ]" + path);
                        _cur = null;
                        OpenStatemachine(State.Download_resStart);
                        return;
                    }
                    BeginDownload(ResDownloadComplete, null, url, path);
                }
                else
                {
                    // The finish state runs on a later Update, so the dump is saved before
                    // onFinish fires.
                    OpenStatemachine(State.Download_finish);
                    AppStart.Version.VersionCompare.Save(_dump);
                }
            }
            else
            {
                OpenStatemachine(State.Download_finish);
                AppStart.Version.VersionCompare.Save(_dump);
            }
        }
        private void ResDownloadComplete()
        {
            _pre = _cur;
            // 修改下载部分
            if (_pre != null)
            {
                // Each completed file is recorded in the dump, so the saved dump reflects every
                // resource that finished.
                AppStart.Version.VersionCompare.ModifyDump(_dump, _pre);
            }

            _cur = null;

            OpenStatemachine(State.Download_resStart);
        }

        // -- Event
        private void NeedUpdate(AppStart.Version.Version v)
        {
            if (_downQ == null)
            {
                _downQ = new Queue<AppStart.Version.Version>();
            }
            // Creates the queue lazily, because the callback may fire before UpdateDownLoadParse
            // creates it.
            _downQ.Enqueue(v);
        }

        /* 不可重写方法 */
        protected string LoadUpdateTxt()
        {
            return content;
        }
        /// <summary>
        /// Only one HttpDownload exists at a time; starting a new one closes the previous one.
        /// </summary>
        protected void BeginDownload(Callback onComplete, MELVILIX.Net.HttpComplectedCallback onTatal, string url, string path, System.Text.Encoding encoding = null)
        {
            path = path.Replace('/', Path.DirectorySeparatorChar);

            if (_down != null)
                _down.Close();
            _down = new MELVILIX.Net.HttpDownload(onComplete, null, onTatal, encoding);
            _down.Begin(url, path);
        }
        //-------- logic ----------
        #region logic

        // 更新内容下载成功
        private void OnUpdateTextReceive(byte[] data)
        {
            UnityEngine.Debug.Log("< OnUpdateTextReceive >");
            // Decodes the whole received body as UTF-8 and replaces any earlier text.
            content = System.Text.Encoding.UTF8.GetString(data);
        }
        #endregion
        /// <summary>
        /// The only way to unlock the machine; the action runs on the next Update call.
        /// </summary>
        private void OpenStatemachine(State state)
        {
            _state = state;
            _lock = false;
        }
        private static bool IsInsideDir(string path, string dir)
        {
            string full = Path.GetFullPath(path);
            // Appending a separator to the root keeps "/a/bc/x" from matching root "/a/b".
            // Normalizing with GetFullPath turns "/a/b/../c.ab" into "/a/c.ab", which is rejected.
            string root = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.Ordinal);
        }
    }
}
