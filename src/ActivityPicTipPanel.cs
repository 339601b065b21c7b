/*
 * Shows one activity picture popup. Init stores the data and the owning WinActivityPicsPop and
 * picks the button label. StartLoad fetches the picture through TextureLoader, and the load
 * callback fills the title, sets Finish and hands this panel back to the owner. The button either
 * follows the activity's link, hiding the owning window once navigation completes and broadcasting
 * a close-all message, or closes this panel. Closing shrinks the panel to zero scale instead of
 * deactivating it, and OpenPanel restores that scale.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

public class ActivityPicTipPanel : MonoBehaviour
{
    public GameObject LinkBtn;
    public UILabel BtnLbl;
    public TextureLoader TextureLoader;
    public UILabel TitleLbl;
    private ActivityShowData _data;
    private WinActivityPicsPop _manager;
    private bool _finish;
    private bool _use;
    private bool _btnLink;

    public bool Finish
    {
        get
        {
            return _finish;
        }
    }


    public bool Use
    {
        get
        {
            return _use;
        }
    }

    #region

    public void Init(ActivityShowData data, WinActivityPicsPop manager)
    {
        _manager = manager;
        _data = data;
        _finish = false;
        _use = true;

        // A zero length, an empty or null string, or "-1" all count as no link. The button stays
        // visible either way; only its label and _btnLink change.
        if (_data.BtnLinkLength == 0 || _data.BtnLink == string.Empty || _data.BtnLink == "-1" || string.IsNullOrEmpty(_data.BtnLink))
        {            
            LinkBtn.gameObject.SetActive(true);
            _btnLink = false;
            BtnLbl.text = LanguageManager.GetText("WINACTIVITY_KNOW");
        }
        else 
        {
            LinkBtn.gameObject.SetActive(true);
            BtnLbl.text = LanguageManager.GetText("WINACTIVITY_LOOK");
            _btnLink = true;    
        }
    }

    public void StartLoad()
    {
        this.TextureLoader.StartLoad(_data.PicAddr, GetPicName(), Common.ActivityPicKey, 1, "activityres", LoadCallback);
    }

    public string GetPicName()
    {
        // Split always returns at least one element, so this yields the text after the last slash,
        // e.g. "a/b/pic.png" gives "pic.png", or the whole address when it has no slash.
        string[] addr_split = _data.PicAddr.Split('/');
        if (addr_split != null && addr_split.Length != 0)
        {
            return addr_split[addr_split.Length - 1];
        }
        return null;
    }

    private void LoadCallback()
    {
        _finish = true;
        TitleLbl.text = _data.Title;
        _manager.LoadItemCallback(this);
    }


    public void OpenPanel()
    {
        if (this.gameObject != null)
        {
            this.gameObject.SetActive(true);
            this.transform.localScale = new Vector3(1, 1, 1);
        }
    }


    public void ClosePanel()
    {
        this.transform.localScale = new Vector3(0, 0, 0);

        if (_manager != null)
        {
            _manager.CloseItem();
        }
    }

    public void Invoke_Link()
    {
        if (_btnLink)
        {
            string name = _data.BtnLink;
            CSUI.Core.UIManager.GetInstance().GoTo(name, () =>
            {
                CSUI.Core.UIManager.GetInstance().HideWindow(_manager.GetID, null);//点击转跳按钮后要关闭当前界面
            });
            Broadcast.BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.CLOSE_ALL_ACTIVITY_PANEL.ToString());
        }
        else
        {
            ClosePanel();
        }
        
    }

    #endregion
}
