/*
 * Picture panel that shows a named image and hides hideGo while open, reading the image from a
 * cached file or downloading it. A version stored in PlayerPrefs under "BM_PIC" plus the picture
 * name decides whether the cache is used. The close button hides the panel, shows hideGo again and
 * destroys the texture.
 */
using UnityEngine;

public class WinWeaponActivity : MonoBehaviour
{
    public UITexture curTexture;
    public UISprite btnClose;
    public UILabel btnTitle;
    public Callback _loadCallBack;
    private int _version;
    public GameObject hideGo;

    private string _key = "BM_PIC";
    private string _pic = string.Empty;

    // Use this for initialization
    void Start ()
    {
        UIEventListener.Get(btnClose.gameObject).onClick = OnClick;
    }

    public void OnDestroy()
    {
        Clear();
    }

    public void Open(string pic)
    {
        gameObject.SetActive(true);
        _pic = pic;
        Loading();
        hideGo.SetActive(false);
    }

    private void Loading()
    {
        // _version is never assigned here, so it is 0, and a missing key also reads 0; when the
        // stored value differs, nothing is loaded.
        if (GetBMPicPrefs() == _version)
        {
            byte[] readData = GameRunningData.Instance.LoadPersisResource(GetPersistentData());
            if (readData == null || readData.Length == 0)
            {
                //重新加载
                GameRunningData.Instance.StartDownloadResource(Common.BlackMarketArr + _pic + ".jpg", DownloadTextureResult);
            }
            else
            {
                // LoadImage resizes this 1136x640 texture to the decoded image.
                Texture2D tempTexture = new Texture2D(1136, 640, TextureFormat.RGBA32, false);
                tempTexture.LoadImage(readData);
                LoadResult(tempTexture);
            }
        }       
    }
    
    private void OnClick(GameObject go)
    {
        gameObject.SetActive(false);
        hideGo.SetActive(true);
        Clear();
    }

    /// <summary>
    /// 下载
    /// </summary>
    public void DownloadTextureResult(WWW www)
    {
        if (www == null || www.texture == null)
            return;
        Texture2D texture = www.texture;
        LoadResult(texture);
        // The cached bytes are PNG-encoded; LoadImage decodes by content, not by the file's .jpg
        // name.
        GameRunningData.Instance.WritePersisResource(GetPersistentData(), texture.EncodeToPNG());
        // The version is recorded only after a texture arrived and was written.
        SetBMPicPrefs();
    }

    /// <summary>
    /// 读取显示
    /// </summary>
    private void LoadResult(Texture2D texture)
    {
        if (texture != null)
            curTexture.mainTexture = texture;
        if (_loadCallBack != null)
            _loadCallBack();
    }

    private void Clear()
    {
        _loadCallBack = null;
        if (curTexture.mainTexture != null)
        {
            // Destroys the shown texture, whether it came from disk or from a download.
            Destroy(curTexture.mainTexture);
        }
    }

    public bool HasBMPicPrefs()
    {
        return PlayerPrefs.HasKey(_key + _pic);
    }

    public int GetBMPicPrefs()
    {
        return PlayerPrefs.GetInt(_key + _pic, 0);
    }

    public void SetBMPicPrefs()
    {
        PlayerPrefs.SetInt(_key + _pic, _version);
    }

    public string GetPersistentData()
    {
        // Example: pic "bm1" gives persistentDataPath + "/" + Platform + "texture/bm1.jpg".
        return Application.persistentDataPath + "/" + PathTool.Platform + "texture/" + _pic + ".jpg";
    }
}
