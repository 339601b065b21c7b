/*
 * Tracks the current and pending UI language, and on a switch unpacks a language package and
 * reloads atlases, fonts and translated strings. The current language is read from PlayerPrefs in
 * Awake. SwitchLanguageToType records a pending language in _willLanguage, and every later step
 * first compares it with CurLanguage: if they are equal, the step either does nothing or reports
 * success straight away. Unpacking is asynchronous and only updates _state, so whoever drives the
 * steps must watch state before calling LoadLanguageAssets or OnUncompressionFaild.
 * LoadLanguageAssets saves the choice, fills _dic (atlas name to UIAtlas) and _translatePack, and
 * then invokes onRefresh so subscribers reapply assets.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AppStart;
using AppStart.Version;
using Version = AppStart.Version.Version;

public class LanguageCache : MonoBehaviour
{
    /// <summary>
    /// NONE is 0 and the other values are single bits, but _state is only ever assigned one value
    /// at a time, so compare it with == rather than testing bits.
    /// </summary>
    public enum State
    {
        NONE,
        START_COMPRESSION = 0x1 << 0,
        START_COMPRESSIONSUCCESS = 0x1 << 1,
        START_COMPRESSIONFAILED = 0x1 << 2,
        START_LOADLANGUAGE_ASSET = 0x1 << 3,
        START_LOADLANGUAGE_FINISH = 0x1 << 4
    }

    /// <summary>
    /// The chosen language is stored under this key as its int enum value; SaveCacheLanguageType
    /// writes it and GetCacheLanguageType reads it.
    /// </summary>
    public const string KEY_CACHE_LANGUAGE = "KEY_CACHE_LANGUAGE";

    /// <summary>
    /// Set in Awake, so the most recently woken instance replaces any earlier one.
    /// </summary>
    private static LanguageCache _I = null;
    //语言类型
    private static Language _preLanguage = Language.zhCN;
    /// <summary>
    /// A switch is pending exactly when this differs from CurLanguage.
    /// </summary>
    private static Language _willLanguage = Language.zhCN;

    //因为要复用,所以外部不能调用
    private CompressionZip _zip = new CompressionZip();
    /// <summary>
    /// Set to START_COMPRESSION before the asynchronous unzip starts, then to the success or
    /// failure value by OnAyncUncompressionResult.
    /// </summary>
    private LanguageCache.State _state;
    //save cache atlas
    private Dictionary<string, UIAtlas> _dic = new Dictionary<string, UIAtlas>();
    /// <summary>
    /// Emptied and refilled on every call to AddCacheTextTranslate.
    /// </summary>
    private LanguagePack _translatePack = new LanguagePack();
    //lanuage list
    public List<UIAtlas> atlas = new List<UIAtlas>();

    private Font _localfont = null;
    private Font _commFont = null;

    /// <summary>
    /// Created on the first DownloadLanguagePackage call that gets past the early return, and the
    /// same instance is reused afterwards.
    /// </summary>
    private Version defaultLanguagePackage = null;

    public static LanguageCache I
    {
        get { return _I; }
    }

    //currentLanguage
    public static Language CurLanguage
    {
        // Backed by LanguageManager.CurrentLanguage, so LanguageManager.GetText and this cache
        // always see the same language.
        get { return LanguageManager.CurrentLanguage; }
        private set { LanguageManager.CurrentLanguage = value; }
    }

    //willLanguage
    public static Language SwitchLanguage
    {
        get { return _willLanguage; }
        private set { _willLanguage = value; }
    }

    /// <summary>
    /// 翻译包
    /// </summary>
    /// <value>The translate pack.</value>
    public LanguagePack TranslatePack
    {
        get { return this._translatePack; }
    }

    public State state
    {
        get { return this._state; }
    }

    //初始化
    void Awake()
    {
        _I = this;
        // The saved language is loaded before the other two fields are copied from it, so no
        // switch is pending at startup.
        CurLanguage = GetCacheLanguageType();
        _preLanguage = CurLanguage;
        _willLanguage = CurLanguage;
    }

    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();//延迟一帧开始
    }

    //1.下载多语言包
    public void DownloadLanguagePackage(Queue<Version> downQ)
    {
        if (_willLanguage == CurLanguage)
        {
            return; //不需要下载
        }

        if (defaultLanguagePackage == null)
        {
            defaultLanguagePackage = new Version("900001;10001;languagepackage");
        }
        // A null queue is replaced with a local one, so in that case the caller never sees the
        // default package that gets enqueued.
        if (downQ == null)
        {
            downQ = new Queue<Version>();
        }

        if (downQ.Count > 0)
        {
            // Every queued entry is inspected; when a language asset is found, it is marked not
            // loaded and the default package is not added.
            foreach (Version op in downQ)
            {
                if (VersionCompare.IsLanguageAssets(op))
                {
                    // The return ends the loop at the first language asset found, so later entries
                    // are neither checked nor reset.
                    op.loaded = false;
                    return;
                }
            }
        }

        // Reached when no queued entry is a language asset; the same default package instance is
        // reused on every call.
        downQ.Enqueue(defaultLanguagePackage);
        return;

    }

    //2.解压多语言包
    public void UncompressionLanguagePackage()
    {
        // Atlases assigned in the inspector are registered by name, skipping nulls and names
        // already present, before the early exit, so GetAtlasByName works even when no switch is
        // pending.
        for (int i = 0, length = atlas.Count; i < length; i++)
        {
            if (atlas[i] != null && _dic.ContainsKey(atlas[i].name) == false)
            {
                _dic.Add(atlas[i].name, atlas[i]);
            }
        }

        if (_willLanguage == CurLanguage)
        {
            SwitchLanguageEnd();
            return;
        }

        else
        {
            _state = State.START_COMPRESSION;
            // The directory string is joined straight onto the file name, so it must end in a
            // separator: "dir/" becomes "dir/languagepackage.zip".
            string languagePackagePath = string.Format("{0}languagepackage.zip", AssetBundleLoaderUnit.GetPersistentAssetDir());
            languagePackagePath = languagePackagePath.Replace('/', Path.DirectorySeparatorChar);

            // This returns while _state is still START_COMPRESSION; the outcome arrives later in
            // OnAyncUncompressionResult.
            _zip.AyncUncompression(languagePackagePath, OnAyncUncompressionResult, true);
        }
    }

    /// <summary>
    /// Only the outcome is recorded; nothing here moves on to loading or falls back.
    /// </summary>
    private void OnAyncUncompressionResult(bool success)
    {
        if (success)
        {
            _state = State.START_COMPRESSIONSUCCESS;
        }

        else
        {
            _state = State.START_COMPRESSIONFAILED;
        }
    }

    //3.直接加载图片
    public void LoadLanguageAssetsAtAppInitialization()
    {
        // The cached entries under these names are cleared before the same names are loaded again
        // below.
        AssetCache.Inst.ClearByName(AssetType.SCRIPT, "xmlscriptbale");
        AssetCache.Inst.ClearByName(AssetType.GAMEOBJECT, "icon");
        AssetCache.Inst.ClearByName(AssetType.GAMEOBJECT, "mult");

        // Each atlas arrives through SyncLoadAssetCallback, which stores it in _dic.
        AddCacheUIAtlas("icon");
        AddCacheUIAtlas("mult");
        AddCacheTextTranslate();

        AssetCache.Inst.ClearByName(AssetType.FONT, "LocalFont");
        AssetCache.Inst.LoadAsset(AssetType.FONT, "localfont");
        // Only the asset loaded under "LocalFont" is kept; the earlier "localfont" load result is
        // discarded.
        _localfont = AssetCache.Inst.LoadAsset(AssetType.FONT, "LocalFont") as Font;

        // onRefresh is invoked after the font has been assigned, so subscribers that call
        // GetLocalFont receive the newly loaded font.
        if (onRefresh != null)
        {
            onRefresh();
        }
        Resources.UnloadUnusedAssets();
    }

    //4.切换语言
    public void LoadLanguageAssets()
    {
        // Saving first makes CurLanguage the new language, which AddCacheTextTranslate then uses
        // for its Resources fallback path.
        SaveCacheLanguageType(_willLanguage);
        LoadLanguageAssetsAtAppInitialization();
        SwitchLanguageEnd();
    }

    private void SwitchLanguageEnd()
    {
        AppStartManager.Inst.state = AppState.LoadLanguagePackageSuccess;
    }

    //切换语言无需验证
    public void SwitchLanguageToType(Language type)
    {
        // The pending language is recorded even when it matches the current one; a real change
        // closes the network client and returns to the login scene.
        _willLanguage = type;
        //select language consistence
        if (_willLanguage == CurLanguage)
        {
            return;
        }
        PhotonTool.clinet.Close();

        AppStartManager.Inst.reconnect.LogoutToLoginScene();
    }

    //将语言类型缓存本地
    private void SaveCacheLanguageType(Language type)
    {
        _preLanguage = CurLanguage;
        CurLanguage = type;
        PlayerPrefs.SetInt(KEY_CACHE_LANGUAGE, (int)CurLanguage);
    }

    //从缓存中读取语言
    public Language GetCacheLanguageType()
    {
        // When nothing has been saved yet, LanguageManager.DefaultLanguage is used.
        return (Language)PlayerPrefs.GetInt(KEY_CACHE_LANGUAGE, (int)LanguageManager.DefaultLanguage);
    }

    //get atlas by sprite name
    public UIAtlas GetAtlasBySprite(string name)
    {
        // The atlas name is the first four characters of the sprite name, e.g. "mult_btn" looks up
        // "mult"; names shorter than four characters make Substring throw.
        return GetAtlasByName(name.Substring(0, 4));
    }

    public UIAtlas GetAtlasByName(string name)
    {
        if (this._dic.ContainsKey(name) == false)
        {
            return null;
        }
        return this._dic[name];
    }

    //获取语言包字体
    public Font GetLocalFont()
    {
        return _localfont;
    }

    public Font GetCommFont()
    {
        return _commFont;
    }

    public delegate void OnRefresh();
    public OnRefresh onRefresh;

    private void AddCacheUIAtlas(string name)
    {
        AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, name, SyncLoadAssetCallback);
    }

    private void SyncLoadAssetCallback(AssetType type, string name, UnityEngine.Object obj)
    {
        if (obj != null)
        {
            // The loaded object must be a GameObject that carries a UIAtlas.
            UIAtlas uiAtlasPanel = (obj as GameObject).GetComponent<UIAtlas>();
            Debug.Log("AddCacheUIAtlas >>" + name + " ; " + uiAtlasPanel);
            // The key is the UIAtlas component's name; a freshly loaded atlas replaces an existing
            // entry, including one registered from the inspector list.
            if (this._dic.ContainsKey(uiAtlasPanel.name) == false)
            {
                _dic.Add(uiAtlasPanel.name, uiAtlasPanel);
            }
            else
            {
                _dic[uiAtlasPanel.name] = null;
                _dic[uiAtlasPanel.name] = uiAtlasPanel;
            }

            // AssetCache registers the atlas under the loaded object's name, which is not
            // necessarily the dictionary key.
            AssetCache.Inst.AddUIAtlas(obj.name, _dic[uiAtlasPanel.name]);
        }
    }

    public void LoadCacheTextTranslate()
    {
        AddCacheTextTranslate();
    }

    private void AddCacheTextTranslate()
    {
        //加载字符串
        try
        {
            // The pack is cleared first because AddNewString ignores keys it already holds, so
            // stale values would otherwise survive a reload.
            I.TranslatePack.ClearAll();

            // LABEL is read before SCRIPTS and the first value for a key wins, so LABEL takes
            // precedence for keys found in both files.
            List<string> arr = new List<string> { "LABEL", "SCRIPTS" };
            for (int i = 0; i < arr.Count; i++)
            {
                string filename = arr[i];
                string path = AssetBundleLoaderUnit.GetPersistentAssetDir() + string.Format("{0}.txt", filename);
                path = path.Replace('/', Path.DirectorySeparatorChar);
                TextReader reader;
                // A file in the persistent directory takes precedence; otherwise the built-in
                // resource "<language>/<name>" is used, e.g. "enUS/LABEL".
                if (File.Exists(path))
                {
                    reader = File.OpenText(path);
                }
                else
                {
                    TextAsset txt = Resources.Load(string.Format("{0}/{1}", CurLanguage, filename), typeof(TextAsset)) as TextAsset;
                    // If the resource is missing, txt is null, and the exception ends the whole
                    // load in the catch below with the pack only partly filled.
                    reader = new StringReader(txt.text);
                }

                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    AddLine(line);
                }
                reader.Close();
            }
            // For any language other than zhCN, the Chinese LABEL lines are added with keys
            // prefixed "#zhCN", e.g. "TITLE = x" gives the key "#zhCNTITLE".
            if (CurLanguage != Language.zhCN)
            {
                TextAsset txtCH = Resources.Load("zhCN/LABEL", typeof(TextAsset)) as TextAsset;
                if (txtCH != null)
                {
                    using (StringReader sr = new StringReader(txtCH.text))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            AddLine(string.Format("#zhCN{0}", line));
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.ToString());
        }

    }


    private void AddLine(string str)
    {
        // Only lines with exactly one " = " are kept: "A = B = C" splits into three parts and is
        // dropped. The key is kept as it is, and only the value has trailing whitespace trimmed.
        string[] infos = str.Split(new string[] { " = " }, StringSplitOptions.None);
        if (infos.Length == 2)
        {
            string key = infos[0];
            string value = infos[1].TrimEnd();
            _translatePack.AddNewString(key, value);
        }
    }


    public void OnUncompressionFaild(object obj = null)
    {
        Debug.Log("[ OnUncompressionFaild ]");
        // The pending switch is cancelled before success is reported, so startup carries on with
        // the current language.
        _willLanguage = CurLanguage;
        SwitchLanguageEnd();
    }

    public void OnUncompressionReDownload(object obj = null)
    {
        Debug.Log("[ OnUncompressionReDownload ]");
        AppStartManager.Inst.res.StartReconnectUpdate();
    }
}
