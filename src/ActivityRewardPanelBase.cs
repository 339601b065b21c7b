/*
 * Base for an activity page built from a title, text and a picture. Init stores the
 * ActivityShowData, and UpdateUI fills the labels, loads the picture and sets the link, ad and
 * receive buttons from the reward and progress data in ProxyActivity. The picture comes from the
 * shared HudManager.LoadTextures cache; failing that, from a file under persistentDataPath when
 * PlayerPrefs records the same address; otherwise from a download, which then writes that file and
 * the PlayerPrefs entry. Invoke_Btn and Invoke_ReceiveBtn handle taps, and a listener registered
 * in Start dims the receive button after a successful claim.
 */
using System;
using UnityEngine;
using Broadcast;
using CSUI.Core;
/// <summary>
/// 这个类主要是基类 主要是以图片或者content内容构造成的
/// </summary>
public class ActivityRewardPanelBase : MonoBehaviour
{
    /// <summary>
    /// The listener is added and removed under this id's decimal string.
    /// </summary>
    private const ushort ActivityRewardResultMsgId = 7764;

    public ActivityRewardType type;
    /// <summary>
    /// Set by GetPersistentData to the last file name it built a path from.
    /// </summary>
    private string _texURL;
    /// <summary>
    /// Set by Init and read by every other method, so Init must run first.
    /// </summary>
    protected ActivityShowData og;

    public UILabel TitleLbl;
    public UILabel ContentLbl;
    public UITexture ShowTexture;
    public UILabel CountDownLbl;
    /// <summary>
    /// ActivityRewardPanel reads this: true gives each page its own clone, false reuses this object
    /// itself.
    /// </summary>
    public bool NeedClone = false;
    public GameObject LinkBtn;
    public GameObject ReceiveBtn;
    public GameObject GoToAdBtn;

    /// <summary>
    /// 图片下载后的存储变量 
    /// </summary>
    protected Texture2D _picDownloadTexture;

    public ActivityShowData Data
    {
       get { return og; }
    }

    public void Start()
    {
        // Each instance adds its own listener, so every live page receives each claim result.
        BroadcastMsg.Instance.AddListener<MsgBase>(ActivityRewardResultMsgId.ToString(), OnUpdateRewardProgress);
    }

    /// <summary>
    /// Removes the listener that Start added.
    /// </summary>
    public void Destory()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(ActivityRewardResultMsgId.ToString(), OnUpdateRewardProgress);
    }

    /// <summary>
    /// 初始化 主要是为了获取数据
    /// </summary>
    /// <param name="data"></param>
    public virtual void Init(ActivityShowData data)
    {
        gameObject.SetActive(true);
        og = data;
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    public virtual void UpdateUI()
    {
        //标题
        if(null != TitleLbl)
        {
            TitleLbl.text = og.Title;
        }
        //描叙文字
        if (null != ContentLbl)
        {
            ContentLbl.text = og.Content;
        }
        
        if (null != CountDownLbl)
        {
            // The countdown label is hidden on every refresh.
            CountDownLbl.gameObject.SetActive(false);
        }

        //如果资源管理中已拥有，就不需要再次请求拉取
        if (HudManager.Instance.LoadTextures.ContainsKey(og.PicAddr))
        {
            LoadResult(HudManager.Instance.LoadTextures[og.PicAddr]);
        }
        
        //如果内存里没有缓存文件 
        //1.先看本地缓存有没有 
        //2. 如果本地有 看是否地址跟服务器返回的一致 如果一致直接拿本地的
        //3. 如果不一致，先记得替换 然后访问网上的图片
        if (null == _picDownloadTexture)
        {
             //本地是否缓存
             if (HasActivityPicPrefs())
             {
                 //如果端里面的数据 
                 if (GetActivityPicPrefs() == og.PicAddr)
                 {
                     var psrData = GameRunningData.Instance.LoadPersisResource(GetPersistentData());
                     //如果为空 那么需要开始下载 
                     if (null != psrData && psrData.Length != 0)
                     {
                         // LoadImage replaces the 256x256 size and format with the image's own;
                         // Compress(false) then compresses it without the high-quality option.
                         Texture2D t = new Texture2D(256, 256, TextureFormat.ETC_RGB4, false);
                         t.LoadImage(psrData);
                         t.Compress(false);
                         LoadResult(t);
                     }
                     else
                     {
                         // The download finishes later through DownloadTextureResult(WWW), which
                         // writes the file and the PlayerPrefs entry.
                         GameRunningData.Instance.StartDownloadResource(og.PicAddr, DownloadTextureResult);
                     }
                 }
                 //如果跟网上拉取的地址 不同 那么开始重新缓存
                 else
                 {
                     GameRunningData.Instance.StartDownloadResource(og.PicAddr, DownloadTextureResult);
                 }
             }
             else
             {
                 GameRunningData.Instance.StartDownloadResource(og.PicAddr, DownloadTextureResult);
             }
        }
        
        if (null != LinkBtn)
        {
            // A link of "-1" hides the button. Otherwise the label found at "LinkBtn/Label" reads
            // SHOW_AD on picture pages whose link contains "ad:", and GOTO_TEXT on all others.
            if (og.BtnLink == "-1")
            {
                LinkBtn.gameObject.SetActive(false);
            }
            else
            {
                LinkBtn.gameObject.SetActive(true);
                var tmp = LinkBtn.transform.Find("LinkBtn/Label");
                UILabel tmpText = null;
                if (null != tmp)
                {
                    tmpText = tmp.GetComponent<UILabel>();
                }
                if (null != tmpText)
                {
                    if (og.ActivityRewardType == ActivityRewardType.pic && og.BtnLink.Contains("ad:"))
                    {
                        tmpText.text = LanguageManager.GetText("SHOW_AD");
                    }
                    else 
                    {
                        tmpText.text = LanguageManager.GetText("GOTO_TEXT");
                    }
                }
            }
        }

        if (null != GoToAdBtn)
        {
            // A BaoliuId4 of 106 forces the ad button on. Otherwise the button shows only if some
            // reward row of this activity has BehaviorId 67. The content label is 486 wide while
            // the button shows and 630 when it does not.
            if (og.BaoliuId4 == 106)
            {
                GoToAdBtn.gameObject.SetActive(true);
                ContentLbl.width = 486;
            }
            else
            {
                var isfind = false;
                for (int i = 0; i < ProxyActivity.Instance.MsgActivityRewardData.RewardDatas.Count; i++)
                {
                    int aid = ProxyActivity.Instance.MsgActivityRewardData.RewardDatas[i].ActivityId;
                    int bid = ProxyActivity.Instance.MsgActivityRewardData.RewardDatas[i].BehaviorId;
                    if (og.ActivityId == aid && bid == 67)
                    {
                        GoToAdBtn.gameObject.SetActive(false);
                        isfind = true;
                        break;
                    }
                }
                GoToAdBtn.gameObject.SetActive(isfind);
                if (isfind)
                {
                    ContentLbl.width = 486;
                }
                else
                {
                    ContentLbl.width = 630;
                }
            }
        }

        if (null != ReceiveBtn)
        {
            // Visibility depends only on BaoliuId1 being 1; the loop changes look and text but not
            // visibility. Each matching row that has progress overwrites the label, so the last
            // one decides, and the Task_CanGet branch does not restore colour or collider.
            ReceiveBtn.gameObject.SetActive(og.BaoliuId1 == 1 ? true : false);
            foreach (var data in ProxyActivity.Instance.MsgActivityRewardData.RewardDatas)
            {
                if (og.ActivityId == data.ActivityId)
                {
                    MsgActivityRewardProgress progressData = ProxyActivity.Instance.FindActivityRewardProgress(data.Id);
                    if (progressData != null)
                    {
                        //进度判断是完成状态
                        if (progressData.State == AchievementType.Task_Complete)
                        {
                            // The black sprite plus the disabled collider leave the button
                            // unclickable.
                            ReceiveBtn.GetComponent<UISprite>().color = Color.black;
                            ReceiveBtn.GetComponent<BoxCollider>().enabled = false; 
                            ReceiveBtn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.GetText("ACTIVITYREWARDPANELBASE_REWARD"); 
                        }
                        else if (progressData.State == AchievementType.Task_CanGet)
                        {
                            ReceiveBtn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.GetText("ACTIVITYREWARDPANELBASE_REWARD_TASK_RUNING"); 
                        }//进度判断是进行状态
                        else if (progressData.State == AchievementType.Task_Runing)
                        {
                            ReceiveBtn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.GetText("ACTIVITYREWARDPANELBASE_REWARD_TASK_CANGET"); 
                            ReceiveBtn.GetComponent<UISprite>().color = Color.black;
                            ReceiveBtn.GetComponent<BoxCollider>().enabled = false; 

                        }
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Callback given to StartDownloadResource; it passes the downloaded texture on.
    /// </summary>
    public void DownloadTextureResult(WWW www)
    {
        DownloadTextureResult(www.texture);
    }

    /// <summary>
    /// 图片贴图下载结果回调
    /// </summary>
    /// <param name="texture"></param>
    private void DownloadTextureResult(Texture2D texture)
    {
        // A null texture leaves the cache, the file and PlayerPrefs unchanged.
        if (null == texture) 
        {
            return;
        }
        // The JPG is written from the texture as downloaded, before Compress changes it. The
        // address is recorded only after the file is written and shown, so a stored address
        // implies the file write was attempted.
        GameRunningData.Instance.WritePersisResource(GetPersistentData(), texture.EncodeToJPG()); 
        texture.Compress(false); 
        LoadResult(texture);
        SetActivityPicPrefs();
    }

    /// <summary>
    /// 图片加载完后调用
    /// </summary>
    /// <param name="texture"></param>
    private void LoadResult(Texture2D texture) 
    {
        _picDownloadTexture = texture;
        // The name is the file part of PicAddr.
        _picDownloadTexture.name = GetPicName();
        if (ShowTexture != null && _picDownloadTexture != null)
        {
            ShowTexture.mainTexture = _picDownloadTexture;
        }
        // The texture is cached by address, so other pages with the same PicAddr reuse it in
        // UpdateUI.
        HudManager.Instance.LoadTextures[og.PicAddr] = _picDownloadTexture;
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// 前往按钮回调
    /// </summary>
    public virtual void  Invoke_Btn()
    {
        string str = og.BtnLink;
        // The callback runs after GoTo. Only the first HudType whose name appears in the link is
        // checked, and the activity window closes only when that hud's level type differs from the
        // window's own.
        HudManager.Instance.GoTo(str, ()=>
        {
            //打开界面后 移除自己
            foreach (HudType item in Enum.GetValues(typeof(HudType)))
            {
                if (str.Contains(item.ToString()))
                {
                    var win = HudManager.Instance.GetHud(HudType.winActivityNew);
                    if (win != null)
                    {
                        var data = HudDataManager.Instance.HudLevlData[item];
                        if (data.HudLevelType != win.HudLevelType)
                        {
                            HudManager.Instance.CloseHud(HudType.winActivityNew, true, false, false); 
                        }
                    }
                    break;
                }
            }
        });
    }

    /// <summary>
    /// 领取按钮回调
    /// </summary>
    public virtual void Invoke_ReceiveBtn()
    {
        int changeId = og.BaoliuId1;
        //请求领取
        foreach (var data in ProxyActivity.Instance.MsgActivityRewardData.RewardDatas)
        {
            if (og.ActivityId == data.ActivityId)
            {
                //vip免费领取
                if (data.BehaviorId == 24)
                {
                    //半价领取
                    if (data.Param1 == 1)
                    {
                        //月卡过期
                        if (GameProData.Inst().player.me.MonthCardTime <= 0)
                        {
                            //弹出钻石不足界面，提示购买月卡
                            GameProData.Inst().ShowDiamondInsufficient(LanguageManager.GetText(LanguageKey.NEED_BUY_MONTH_CARD));
                        }
                        //钻石不足
                        else if (GameProData.Inst().player.me.gameIngot < data.Param2)
                        {
                            //弹出钻石不足界面
                            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
                        }
                        else
                        {
                            new NetSendActivityRewardGet(new ReqActivityRewardGet { RewardId = data.Id, ChangeId = 1 });
                        }
                    }
                    else
                    {
                        //钻石不足
                        if (GameProData.Inst().player.me.gameIngot < data.Param2)
                        {
                            //弹出钻石不足界面
                            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
                        }
                        else
                        {
                            new NetSendActivityRewardGet(new ReqActivityRewardGet { RewardId = data.Id, ChangeId = 1 });
                        }
                    }
                }
                else
                {
                    new NetSendActivityRewardGet(new ReqActivityRewardGet { RewardId = data.Id, ChangeId = 1 });
                }
            }
        }
    }
    
    void OnUpdateRewardProgress(MsgBase msg)
    {
        // The result's RewardId is matched against the reward list. Only an ErrorId of 0 dims
        // ReceiveBtn; any other value returns at once.
        MsgActivityRewardGetResult MsgData = msg as MsgActivityRewardGetResult;
        Debug.Log("OnUpdateRewardProgress==" + MsgData.RewardId);
        foreach (var data in ProxyActivity.Instance.MsgActivityRewardData.RewardDatas)
        {
            if (MsgData.RewardId == data.Id)
            {
                bool isreceive = false;
                if (MsgData.ErrorId == 0)
                {
                    isreceive = true;
                }

                if (!isreceive)
                {
                    return;
                }

                if (null != ReceiveBtn)
                {
                    ReceiveBtn.GetComponent<UISprite>().color = Color.black;
                    ReceiveBtn.GetComponent<BoxCollider>().enabled = false;
                    ReceiveBtn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.GetText(LanguageKey.ACTIVITYREWARDPANELBASE_REWARD);
                }
            }
        }
    }

    /// <summary>
    /// 是否需要拉取图片
    /// </summary>
    /// <returns></returns>
    public bool HasActivityPicPrefs()
    {
        // The key is Common.ActivityPicKey followed by the activity id; for example, ActivityId 12
        // appends "12". The stored value is the PicAddr last saved to disk.
        return PlayerPrefs.HasKey(Common.ActivityPicKey + og.ActivityId);
    }


    /// <summary>
    /// 是否需要拉取图片
    /// </summary>
    /// <returns></returns>
    public string GetActivityPicPrefs()
    {
        return PlayerPrefs.GetString(Common.ActivityPicKey + og.ActivityId);
    }

    /// <summary>
    /// 是否需要拉取图片
    /// </summary>
    public void SetActivityPicPrefs()
    {
        PlayerPrefs.SetString(Common.ActivityPicKey + og.ActivityId, og.PicAddr);
    }

    public string GetPersistentData()
    {
        _texURL = GetPicName();
        // For a PicAddr ending in "/x.jpg", the result is persistentDataPath + "/" +
        // PathTool.Platform + "activityres/x.jpg"; Platform is joined to "activityres/" with no
        // separator added.
        return Application.persistentDataPath
               + "/" + PathTool.Platform + "activityres/" + _texURL;
    }

    public string GetPicName()
    {
        // Returns the segment after the last '/'; for example, "a/b/c.jpg" gives "c.jpg", and an
        // address without '/' comes back whole.
        string[] strs = og.PicAddr.Split('/');
        
        if (null != strs && strs.Length != 0)
        {
            return strs[strs.Length - 1];
        }
        return null;
    }
}
