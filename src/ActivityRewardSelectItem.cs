/*
 * Shows one activity as a selectable entry in the reward list and keeps its icon texture
 * available. Init stores the data and the owning list. It then takes the icon from the shared
 * HudManager.LoadTextures cache, or from a JPG in persistent storage when PlayerPrefs maps this
 * activity id to the same icon address, or else starts a download whose result is cached, recorded
 * in PlayerPrefs and written back to that file. Next it fills the title and mark sprite in the
 * unselected look and registers a red point by reward type. A click opens the activity on the
 * right panel, lets the list highlight it through onCallback, and broadcasts the id.
 */
using CSUI;
using System;
using System.Text;
using UnityEngine;
using Broadcast;

public class ActivityRewardSelectItem : MonoBehaviour
{
    private ActivityShowData _data;
    private RewardModeListPanel _manager;
    public Transform RedPoint;
    /// <summary>
    /// Assigned by the owning list when the entry goes live; Invoke_Click passes it the activity id
    /// so the list can highlight the clicked entry.
    /// </summary>
    public Callback<int> onCallback;
    #region pic
    public UISprite IconSprite;
    /// <summary>
    /// Prefix of the PlayerPrefs key; the activity id is appended, so id 12 uses
    /// "ActivityIconAddr_12".
    /// </summary>
    private string _picKey1 = "ActivityIconAddr_";
    private Texture2D _downloadIconTexture;
    #endregion

    public UILabel Title;
    public UISprite MarkSprite;
    public ActivityShowData Data
    {
        get { return _data; }
    }
    public void Init(ActivityShowData data, RewardModeListPanel manager)
    {

        _data = data;
        _manager = manager;

        // A cache hit fills _downloadIconTexture, which makes the branch below skip both the file
        // read and the download.
        if (HudManager.Instance.LoadTextures.ContainsKey(Data.IconAddr))
        {
            LoadResult(HudManager.Instance.LoadTextures[Data.IconAddr]);
        }

        if (_downloadIconTexture == null)
        {
            if (HasActivityPicPrefs())
            {
                // The stored file is reused only when it was saved for the same icon address; a
                // changed address falls through to a fresh download.
                if (GetActivityPicPrefs() == Data.IconAddr)
                {
                    byte[] textbytes = GameRunningData.Instance.LoadPersisResource(GetPersistentData());
                    // A missing or empty file also triggers a download.
                    if (textbytes == null || textbytes.Length == 0)
                    {
                        GameRunningData.Instance.StartDownloadResource(Data.IconAddr, DownloadTextureResult);
                    }
                    else
                    {
                        // LoadImage replaces these starting dimensions with those of the decoded
                        // image.
                        Texture2D texture = new Texture2D(1136, 640, TextureFormat.RGBA32, false);
                        texture.LoadImage(textbytes);
                        LoadResult(texture);

                    }
                }
                else
                {
                    GameRunningData.Instance.StartDownloadResource(Data.IconAddr, DownloadTextureResult);
                }
            }
            else
            {
                GameRunningData.Instance.StartDownloadResource(Data.IconAddr, DownloadTextureResult);
            }
        }
        UpdateUI();
        SetRedPointData();
       
    }

    public void UpdateUI()
    {
        MarkSprite.spriteName = Data.MartSprite;
        MarkSprite.MakePixelPerfect();
        Title.text = Data.Name;
        // Entries always start unselected; the list's click callback highlights one later.
        OnSelete(false);
    }
    

    public void Invoke_Click()
    {
        // The right panel is opened before the callback runs, so the list highlight follows the
        // panel switch.
        _manager.Manager.ActivityRewardRightPanel.OpenActivityPanel(Data.ActivityId);
        if (onCallback != null)
            onCallback(Data.ActivityId);

        // Only picture and content activities ask to save a player preference; every type then
        // gets the update broadcast.
        if (Data.ActivityRewardType == ActivityRewardType.pic || Data.ActivityRewardType == ActivityRewardType.content)
        {
            BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.ACTIVITY_SAVE_PLAYER_PREF.ToString(), Data.ActivityId);
        }
        BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.HUD_UPDATE_ACTIVITY_REWARD_PIC_OR_CONTEXT.ToString(), Data.ActivityId);


    }

    public void OnSelete(bool se)
    {
        if (se)
            Title.color = Color.white;
        else
            Title.color = new Color(172f / 255f, 207f / 255f, 229f / 225f);
    }

    #region download texture
    public void DownloadTextureResult(WWW www)
    {
        DownloadTextureResult(www.texture);
    }

    private void DownloadTextureResult(Texture2D texture)
    {
        // A null texture stores nothing in the cache, prefs or file.
        if (texture == null)
            return;
        LoadResult(texture);
        // Prefs are updated together with the file write below, so a later Init with the same
        // address finds both.
        SetActivityPicPrefs();
        byte[] textbytes = texture.EncodeToJPG();
        GameRunningData.Instance.WritePersisResource(GetPersistentData(), textbytes);
    }

    private void LoadResult(Texture2D texture)
    {
        _downloadIconTexture = texture;
        // Sharing the texture through HudManager lets other entries with the same icon address
        // skip loading.
        HudManager.Instance.LoadTextures[Data.IconAddr] = _downloadIconTexture;
    }
    #endregion

    private void OnDestroy()
    {

    }


    public void SetRedPointData()
    {

        if (Data.ActivityRewardType == ActivityRewardType.reward)
        {
            NotifityPointManager.Instance.CreateNotifityPointEspecial(Data.ActivityId, NotifityPointType.ActivityRewardGoods, RedPoint);
        }
        else if (Data.ActivityRewardType == ActivityRewardType.pic)
        {
            NotifityPointManager.Instance.CreateNotifityPointEspecial(Data.ActivityId, NotifityPointType.ActivityRewardPic, RedPoint);
        }
        else if (Data.ActivityRewardType == ActivityRewardType.content)
        {
            NotifityPointManager.Instance.CreateNotifityPointEspecial(Data.ActivityId, NotifityPointType.ActivityRewardContext, RedPoint);
        }
    }

    /// <summary>
    /// 检查本活动ID在prefs里存不存在
    /// </summary>
    /// <returns></returns>
    public bool HasActivityPicPrefs()
    {
        return PlayerPrefs.HasKey(_picKey1 + Data.ActivityId);
    }

    /// <summary>
    /// 获取本ID的prefs里对应的活动图片地址
    /// </summary>
    /// <returns></returns>
    public string GetActivityPicPrefs()
    {
        return PlayerPrefs.GetString(_picKey1 + Data.ActivityId);
    }

    /// <summary>
    /// 更新对应的ID的prefs。将活动ID 和 活动图片地址相对应
    /// </summary>
    public void SetActivityPicPrefs()
    {
        PlayerPrefs.SetString(_picKey1 + Data.ActivityId, Data.IconAddr);
    }

    /// <summary>
    /// 获取大图片在persis里的路径
    /// </summary>
    public string GetPersistentData()
    {
        // The file name is the last path segment of IconAddr, so activities whose addresses end in
        // the same name share one file.
        return Application.persistentDataPath + "/" + PathTool.Platform + "activityres/" + GetPicName();
    }

    public string GetPicName()
    {
        // Split on a non-null string always yields at least one element, so the last segment is
        // returned; "x/y/icon.jpg" gives "icon.jpg", and an address without a slash is returned
        // whole.
        string[] arr = Data.IconAddr.Split('/');
        if (arr != null && arr.Length > 0)
            return arr[arr.Length - 1];
        else
            return null;
    }
}
