/*
 * Shows the large picture for a Dan entry in a UITexture and attaches a matching effect prefab
 * under it. Open stores the entry, the optional effect suffix and a callback, then
 * UpdateDuanDisplay picks the source. It reads a cached PNG from the persistent data path when the
 * version stored in PlayerPrefs for that picture equals the entry's version, and downloads it
 * otherwise. Both paths end in LoadResult, which sets the texture, reuses or replaces the effect
 * and fires the callback once. A successful download also writes the PNG to disk and records the
 * version, so later opens read the cache.
 */
using UnityEngine;

public class DuanTextureLoader : MonoBehaviour
{    

    public UITexture CurDuanBigSprite;
    GameObject _duanEffect;

    Callback _loadCallback;

    Dan _duanData;

    /// <summary>
    /// Assigned only when a non-empty flag is passed, so a later Open without a flag keeps the
    /// earlier suffix; while still null it concatenates as an empty string.
    /// </summary>
    string _effectFlag;
    /// <summary>
    /// Prefix of the PlayerPrefs key, "DuanPic_" + danpic, under which the version of the cached
    /// picture is stored.
    /// </summary>
    private string _picKey1 = "DuanPic_";
    
    void Start()
    {

    }

    public void Open(Dan data, Callback loadCallback = null, string effectFlag = "")
    {
        _duanData = data;
        if (effectFlag != string.Empty)
        {
            _effectFlag = "_" + effectFlag;
        }
        _loadCallback = loadCallback;

        UpdateDuanDisplay();


    }

    void UpdateDuanDisplay()
    {
        // Hides the previous effect while the new picture loads; LoadResult either reactivates it
        // or replaces it.
        if (_duanEffect != null)
        {
            _duanEffect.SetActive(false);
        }

        // GetActivityPicPrefs returns 0 when no key exists, so an entry with version 3 and nothing
        // recorded goes straight to download.
        if (GetActivityPicPrefs() == _duanData.version)
        {
            byte[] file = GameRunningData.Instance.LoadPersisResource(GetPersistentData() + ".png");

            // The recorded version matches but the file is missing or empty, so the picture is
            // downloaded again.
            if (null == file || file.Length == 0)
            {
                GameRunningData.Instance.StartDownloadResource(Common.DuanAddr + _duanData.danpic + "_big.png", DownloadTextureResult);
            }
            else
            {
                TextureFormat _format = TextureFormat.ETC_RGB4;

                // The 256x256 size is only a starting size, because LoadImage replaces the
                // texture's size with that of the PNG; Compress(false) then compresses it without
                // the high-quality option.
                Texture2D t = new Texture2D(256, 256, _format, false);
                t.LoadImage(file);
                t.Compress(false);

                LoadResult(t);
            }
        }
        else
        {
            GameRunningData.Instance.StartDownloadResource(Common.DuanAddr + _duanData.danpic + "_big.png", DownloadTextureResult);
        }
    }

    void LoadResult(Texture2D texture)
    {
        if (texture != null)
        {
            CurDuanBigSprite.mainTexture = texture;
        }

        // Keeps every segment of danpic except the last. For example, "a_b_c" splits into three
        // parts and the loop builds "a_b", then breaks. A name with no underscore, such as "abc",
        // stays "abc".
        string[] tempFolder = _duanData. danpic.Split('_');
        string folder = string.Empty;
        for (int i = 0; i < tempFolder.Length; i++)
        {
            folder += tempFolder[i];
            if (i < tempFolder.Length - 2)
            {
                folder += "_";
            }
            else
            {
                break;
            }
        }


        // An existing effect is reused when its name contains the folder plus the suffix; the name
        // is set below when the effect is created.
        if (_duanEffect != null && _duanEffect.name.Contains(folder + _effectFlag))
        {

            _duanEffect.gameObject.SetActive(true);
        }
        else
        {
            if (_duanEffect != null)
            {
                GameObject.Destroy(_duanEffect);
            }

            // The effect prefab is optional; if none exists at this Resources path, no effect is
            // shown.
            GameObject itemEffect = (GameObject)Resources.Load("Prefabs/effect/" + folder + _effectFlag);

            if (itemEffect != null)
            {
                GameObject item = (GameObject)Object.Instantiate(itemEffect);
                item.transform.parent = this.CurDuanBigSprite.transform;
                item.transform.localPosition = new Vector3(0, 0, 0);
                item.transform.localScale = Vector3.one;
                // Naming the clone lets the Contains check above find it on the next load.
                item.name = folder + _effectFlag;

                _duanEffect = item;
            }
        }

        if (_loadCallback != null)
        {
            _loadCallback();
        }
        // Cleared so that the callback fires at most once per Open.
        _loadCallback = null;
    }

    /// <summary>
    /// Passed to StartDownloadResource as its completion handler; it forwards the downloaded
    /// texture to the overload below.
    /// </summary>
    public void DownloadTextureResult(WWW www)
    {
        DownloadTextureResult(www.texture);
    }

    void DownloadTextureResult(Texture2D texture)
    {
        // A failed download shows nothing, does not invoke the callback and caches nothing.
        if (texture == null)
        {
            return;
        }

        LoadResult(texture);        

        // The file is written before the version is recorded, so the cache branch only sees a
        // version after the PNG exists.
        GameRunningData.Instance.WritePersisResource(GetPersistentData() + ".png", texture.EncodeToPNG());
        SetActivityPicPrefs();
    }

    public string GetPersistentData()
    {
        // The path has no extension; callers append ".png", giving
        // persistentDataPath/<Platform>duanres/<danpic>_big.png.
        return Application.persistentDataPath + "/" + PathTool.Platform + "duanres/" + _duanData.danpic + "_big";
    }

    string GetPicName()
    {
        return this.CurDuanBigSprite.mainTexture.name;
    }

    /// <summary>
    /// True once any version has been recorded for this entry's picture, whatever its value.
    /// </summary>
    public bool HasActivityPicPrefs()
    {
        if (PlayerPrefs.HasKey(_picKey1 + _duanData.danpic))
        {
            return true;
        }

        return false;
    }

    public int GetActivityPicPrefs()
    {
        int value = PlayerPrefs.GetInt(_picKey1 + _duanData.danpic, 0);

        return value;
    }

    public void SetActivityPicPrefs()
    {
        PlayerPrefs.SetInt(_picKey1 + _duanData.danpic, _duanData.version);
    }

    public void End()
    {
        // Destroys the texture now shown, whether it was cached or downloaded, to free it.
        if (CurDuanBigSprite.mainTexture != null)
        {
            GameObject.Destroy(CurDuanBigSprite.mainTexture);
        }
    }
}
