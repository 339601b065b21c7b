/*
 * A paged carousel of VIP levels. Start builds one description panel per VIP entry and hooks up
 * the page buttons. After a short delay it centers on the player's current level. Centering on a
 * child parses its name as the level, updates the level sprite and chooses the level's background
 * picture. LoadTexture looks for the picture in a shared cache, then in a saved file, and
 * downloads it as a last resort, saving downloads to disk and PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Vip等级信息排版面板
/// </summary>
public class WinVipInfoPanel : MonoBehaviour {

    public WinVipInfoDesPanel ItemPrefab;
    public UIGrid Grid;
    public UISprite LvSprite;
    public UIButton leftPageBtn;
    public UIButton rightPageBtn;
    public UITexture VipInfoTexture;

    /// <summary>
    /// URL of the background picture for the centered level; it serves as the key for the cache,
    /// PlayerPrefs and the file name.
    /// </summary>
    private string _texURL;
    /// <summary>
    /// Texture already shown for _texURL; null means it still has to be loaded.
    /// </summary>
    private Texture2D _downloadBgTexture;

    List<WinVipInfoDesPanel> _InfoItems = new List<WinVipInfoDesPanel>();
    /// <summary>
    /// Level of the centered item, 1 or above once centering has run; -1 before that.
    /// </summary>
    private int _select = -1;
    /// <summary>
    /// Prefix for the PlayerPrefs key that marks a URL whose picture has been saved to disk.
    /// </summary>
    private string _picKey1 = "VersionPicURL_Vip"; 
	void Start () 
    {
        UIEventListener.Get(leftPageBtn.gameObject).onClick += OnLeftPageBtnClick;
        UIEventListener.Get(rightPageBtn.gameObject).onClick += OnRightPageBtnClick;

        ItemPrefab.gameObject.SetActive(true);

        List<Vip> dataList = new List<Vip>(XmlsManager.Inst.vip.list.Values);
        // Starts at index 1, so the first entry from the vip table's values gets no panel.
        for (int i = 1; i < dataList.Count; i++)
        {
            CreateInfoItem(dataList[i]);
        }

        InitInformation();

        StartCoroutine(showPlayerChooseGunGroups());
	}

    
    public void Init(Vip data)
    {
        if (data != null)
        {
            transform.name =  data.level.ToString();
        }
    }

  

   private void CreateInfoItem(Vip data)
   {
       WinVipInfoDesPanel panel = ((GameObject)UnityEngine.Object.Instantiate(ItemPrefab.gameObject)).GetComponent<WinVipInfoDesPanel>();
       panel.gameObject.SetActive(true);
       panel.transform.parent = Grid.transform;
       // The panel is named after its level; CenterOnChildCallback and showPlayerChooseGunGroups
       // depend on that name.
       panel.gameObject.name = data.level.ToString();
       panel.transform.localScale = Vector3.one;
       Grid.AddChild(panel.transform);
       panel.gameObject.SetActive(true);

       panel.Init(data);
       _InfoItems.Add(panel);
   }
   private void InitInformation()
   {
       UICenterOnChild comp = Grid.GetComponent<UICenterOnChild>();
       comp.onCenter = this.CenterOnChildCallback;
       Grid.enabled = true;

   }

   private void CenterOnChildCallback(GameObject go)
   {
       _select = int.Parse(go.name);
       // Clamps to at least 1, so a child named "0" counts as level 1.
       _select = _select < 1 ? 1 : _select;
       Vip vipData = ProxyVip.Instance.GetVipDataByLevel(_select);
       if (vipData != null && vipData.level == _select)
       {
           LvSprite.spriteName = vipData.vippic1;
       }
       if(VipInfoTexture!=null)
       {
           int versionpicKey = vipData.versionpic;

           if (XmlsManager.Inst.versionpic.List.ContainsKey(versionpicKey))
           {
               string url = XmlsManager.Inst.versionpic.List[versionpicKey].pic;
               // Switching to a new URL drops the old texture so that LoadTexture fetches the new
               // one.
               if (_texURL == null || !_texURL.Equals(url))
               {
                   _downloadBgTexture = null;
                   _texURL = url;
               }
           }
           if (_texURL != null && _texURL.Length > 0)
           {
               LoadTexture();
           }
       }
   }

   public void ShowPlayerChooseGunGroups()
   {
       StartCoroutine(showPlayerChooseGunGroups());
   }
    /// <summary>
    /// The 0.2s wait gives the grid time to hold its children before FindChild looks up the current
    /// level's item; level 0 falls back to level 1.
    /// </summary>
    IEnumerator showPlayerChooseGunGroups()
    {
        yield return new WaitForSeconds(0.2f);
        int groupPos = ProxyVip.Instance.CurVipLevel == 0 ? 1 : ProxyVip.Instance.CurVipLevel;
        Transform target = Grid.transform.FindChild(groupPos.ToString());
        Grid.GetComponent<UICenterOnChild>().CenterOn(target);
    }

   /// <summary>
   /// Indexing assumes _InfoItems[k] holds level k+1: from level 3 the left button goes to index 1,
   /// level 2.
   /// </summary>
   private void OnLeftPageBtnClick(GameObject clickObj)
   {
       if (_select <= 1)
       {
           return;
       }
       Grid.GetComponent<UICenterOnChild>().CenterOn(_InfoItems[_select - 2].transform);

   }

   /// <summary>
   /// By the same mapping, from level 3 the right button goes to index 3, level 4; it stops at
   /// maxVipLevel.
   /// </summary>
   private void OnRightPageBtnClick(GameObject clickObj)
   {

       if (_select >= XmlsManager.Inst.vip.maxVipLevel )
       {
           return;
       }
       Grid.GetComponent<UICenterOnChild>().CenterOn(_InfoItems[_select].transform);
   }
   private void LoadTexture()  
   {
       // A cache hit sets _downloadBgTexture, so the file and download steps below are skipped.
       if (HudManager.Instance.LoadTextures.ContainsKey(_texURL))
       {
           LoadResult(HudManager.Instance.LoadTextures[_texURL], _texURL);
       }
       if (_downloadBgTexture == null)
       {
           if (HasActivityPicPrefs())
           {
               // The saved file is used only when the stored prefs value equals the current URL;
               // otherwise the picture is downloaded again.
               if (GetActivityPicPrefs() == _texURL)
               {
                   byte[] data = null;
                   data = GameRunningData.Instance.LoadPersisResource(GetPersistentData());
                   if (data != null && data.Length > 0)
                   {
                       // The 1136x640 size is only a starting point, as LoadImage resizes the
                       // texture to the decoded image.
                       Texture2D _icStarTexture = new Texture2D(1136, 640, TextureFormat.RGBA32, false);
                       _icStarTexture.LoadImage(data);
                       LoadResult(_icStarTexture, _texURL);
                   }
                   else
                   { 
                       GameRunningData.Instance.StartDownloadResource(_texURL, this.DownloadTextureResult);
                   }
                   return;
               }
           }
           GameRunningData.Instance.StartDownloadResource(_texURL, this.DownloadTextureResult);
       }       
   }

   private void LoadResult(Texture2D texture, string URL)
   {
       _downloadBgTexture = texture;
       VipInfoTexture.mainTexture = _downloadBgTexture;
       // Stores the texture in the shared HudManager cache so that later lookups of the URL skip
       // the disk and the network.
       HudManager.Instance.LoadTextures[URL] = _downloadBgTexture;

   }
   private bool HasActivityPicPrefs()
   {
       return PlayerPrefs.HasKey(_picKey1 + _texURL);
   }
   private string GetActivityPicPrefs()
   { 
       return PlayerPrefs.GetString(_picKey1 + _texURL);
   }
   private void SetActivityPicPrefs(string URL)
   {
       PlayerPrefs.SetString(_picKey1 + URL, URL);
   }
   private string GetPersistentData()
   {
       // The file name is the last path segment of the URL, so two URLs ending in the same name
       // share one file.
       return Application.persistentDataPath + "/" + PathTool.Platform +"activityres/"+ GetPicName();
   }
   public string GetPicName()
   { 
       // For "a/b/c.jpg" this returns "c.jpg"; a URL without '/' is returned whole.
       string[] strs = _texURL.Split('/');
       if (strs != null && strs.Length > 0)
       {
           return strs[strs.Length - 1];
       }
       else
       {
           return null;
       }
   }
   private void DownloadTextureResult(WWW www)
   {
       if (www.texture == null)
       {
           return;
       }
       // Downloads that finish after the selection has moved to another URL are ignored.
       if (_texURL == null || !_texURL.Equals(www.url))
       {
           return;
       }
       LoadResult(www.texture, www.url);
       SetActivityPicPrefs(www.url);
       // The picture is saved as JPG and reloaded from that file on later runs.
       GameRunningData.Instance.WritePersisResource(GetPersistentData(), www.texture.EncodeToJPG());
   
   }
}
