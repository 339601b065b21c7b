/*
 * Shows a remote texture on a UITexture, caching it as a file under persistentDataPath and
 * recording the cached version in PlayerPrefs. UpdateDisplay reads the cached bytes when the
 * stored version equals the requested one. Otherwise, or when the file is empty, it downloads
 * through GameRunningData. A download is written to disk and shown before its version is recorded.
 * LoadResult shows the texture, optionally adds a matching effect prefab, and fires the load
 * callback once.
 */
using UnityEngine;
using System.IO;

public class TextureLoader : MonoBehaviour
{
    public UITexture CurBigSprite;
    private GameObject _effectObj;

    private Callback _loadCallback;
    private string _textureAddr;
    private string _textureName;
    private string _saveKey;
    private int _version;
    private string _saveFolder;
    private bool _effect;
    private string extension;
    private string _effectFlag;

    void Start()
    {
    }

    /// <param name="textureAddr">Addr</param>
    /// <param name="textureName">Texture name，not addr</param>
    /// <param name="saveKey">PlayerPrefs.setInt key</param>
    /// <param name="version">PlayerPrefs.setInt _version</param>
    /// <param name="saveFolder">save in persistentData folder name</param>
    /// <param name="loadCallback">Callback when loaded</param>
    public void StartLoad(string textureAddr, string textureName, string saveKey, int version, string saveFolder, Callback loadCallback = null, bool effect = false, string effectFlag = "")
    {
        _textureAddr = textureAddr;
        _textureName = textureName;
        _saveKey = saveKey;
        _version = version;
        _saveFolder = saveFolder;
        _effect = effect;
        // With an empty effectFlag this field is not assigned; while it is null it adds nothing to
        // the effect name.
        if (effectFlag != string.Empty)
        {
            _effectFlag = "_" + effectFlag;
        }

        // This extension names the cached file and decides between JPG and PNG encoding.
        extension = Path.GetExtension(_textureAddr);
        _loadCallback = loadCallback;
        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        if (_effectObj != null)
        {
            // The old effect stays hidden during loading; LoadResult shows it again only if its
            // name matches.
            _effectObj.SetActive(false);
        }
        // Example: with version 3, a stored 3 reads the file; a stored 2, or no key (read as 0),
        // forces a download.
        if (GetActivityPicPrefs() == _version)
        {
            byte[] readData = GameRunningData.Instance.LoadPersisResource(GetPersistentData());
            if (readData == null || readData.Length == 0)
            {
                //重新加载
                GameRunningData.Instance.StartDownloadResource(_textureAddr, DownloadTextureResult);
            }
            else
            {
                // LoadImage replaces the size and format given here with the decoded image's own;
                // Compress(false) then compresses at lower quality.
                Texture2D tempTexture = new Texture2D(512, 256, TextureFormat.ETC_RGB4, false);
                tempTexture.name = _textureName;
                tempTexture.LoadImage(readData);
                tempTexture.Compress(false);
                LoadResult(tempTexture);
            }
        }
        else
        {
            GameRunningData.Instance.StartDownloadResource(_textureAddr, DownloadTextureResult);
        }
    }

    private void LoadResult(Texture2D texture)
    {
        if (texture != null)
            CurBigSprite.mainTexture = texture;
        if (_effect)
        {
            // An effect whose name contains this texture name plus flag is reused; any other is
            // destroyed and Prefabs/effect/<name><flag> is loaded, if present, under the texture.
            if (_effectObj != null && _effectObj.name.Contains(_textureName + _effectFlag))
            {
                _effectObj.gameObject.SetActive(true);
            }
            else
            {
                if (_effectObj != null)
                {
                    Destroy(_effectObj);
                }
                GameObject curObj = (GameObject)Resources.Load("Prefabs/effect/" + _textureName + _effectFlag);
                if (curObj != null)
                {
                    GameObject effectObj = (GameObject)(Instantiate(curObj));
                    effectObj.transform.parent = CurBigSprite.transform;
                    effectObj.transform.localPosition = new Vector3(0, 0, 0);
                    effectObj.transform.localScale = Vector3.one;
                    effectObj.name = _textureName + _effectFlag;
                    _effectObj = effectObj;
                }
            }
        }

        if (_loadCallback != null)
            _loadCallback();
        _loadCallback = null;
    }

    public void DownloadTextureResult(WWW www)
    {
        DownloadTextureResult(www.texture);
    }

    private void DownloadTextureResult(Texture2D texture)
    {
        if (texture == null)
            return;
        // Exact, case-sensitive match: ".jpg" is saved as JPG, and anything else, ".JPG" included,
        // as PNG.
        if (extension.Equals(".jpg"))
        {
            GameRunningData.Instance.WritePersisResource(GetPersistentData(), texture.EncodeToJPG());
        }
        else
        {
            GameRunningData.Instance.WritePersisResource(GetPersistentData(), texture.EncodeToPNG());
        }
        // Encoding runs before Compress, so the file holds the uncompressed image.
        texture.Compress(false);
        LoadResult(texture);
        // A null texture returns early above, so the version is recorded only after a file was
        // written.
        SetActivityPicPrefs();
    }

    /// <summary>
    /// 图片的储存地址
    /// </summary>
    public string GetPersistentData()
    {
        // Example: saveFolder "act", name "banner", extension ".png" give persistentDataPath + "/"
        // + Platform + "act/banner.png", with no separator between Platform and saveFolder.
        return Application.persistentDataPath + "/"+PathTool.Platform + _saveFolder + "/" + _textureName+extension;
    }

    private string GetPicName()
    {
        return CurBigSprite.mainTexture.name;
    }

    public bool HasActivityPicPrefs()
    {
        return PlayerPrefs.HasKey(_saveKey + _textureName);
    }

    public int GetActivityPicPrefs()
    {
        return PlayerPrefs.GetInt(_saveKey + _textureName, 0);
    }

    public void SetActivityPicPrefs()
    {
        PlayerPrefs.SetInt(_saveKey + _textureName, _version);
    }

    // 销毁
    public void End()
    {
        if (CurBigSprite.mainTexture != null)
        {
            Destroy(CurBigSprite.mainTexture);
        }
    }
}
