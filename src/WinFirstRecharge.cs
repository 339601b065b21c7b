/*
 * A pop-up window whose back target is the main menu. StartLoad fetches the picture at versionpic
 * entry 10 into TextureLoader and shows the loader once the load completes; the buttons open
 * recharge, close the window, log, or play a bundled intro video.
 */
using System;
using System.Collections.Generic;
using CSUI;
using CSUI.Core;
using UnityEngine;
public class WinFirstRecharge : UIBaseWindow
{
    public GameObject LinkBtn;
    public GameObject CloseBtn;
    public GameObject MoreBtn;
    public GameObject VideoBtn;

    public TextureLoader TextureLoader;

    private bool _finish = false;

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        windowID = HudType.WinFirstRecharge;
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        preWindowID = HudType.WinMainMenu;
        windowData.windowType = UIWindowType.PopUp;
        base.InitWindowCoreData();
    }

    public void StartLoad()
    {
        // Needs at least 11 entries in versionpic.List, because entry 10's pic path is the source.
        string imagepath = XmlsManager.Inst.versionpic.List[10].pic;
        TextureLoader.StartLoad(imagepath, GetPicName(imagepath), Common.ActivityPicKey, 1, "activityres", LoadCallback);
    }

    public string GetPicName(string PicAddr)
    {
        // The picture name is the text after the last '/'; for example, a/b/c.png gives c.png, and
        // a path with no '/' is returned whole.
        string[] tempArr = PicAddr.Split('/');

        if (tempArr != null && tempArr.Length > 0)
        {
            return tempArr[tempArr.Length - 1];
        }
        return null;
    }

    void LoadCallback()
    {
        _finish = true;
        TextureLoader.gameObject.SetActive(true);
    }

    public void Invoke_Link()
    {
        // Hides this window before opening the recharge screen.
        UIManager.GetInstance().HideWindow(HudType.WinFirstRecharge);
        UITools.ShowRecharge();
    }

    public void Invoke_Close()
    {
        UIManager.GetInstance().HideWindow(HudType.WinFirstRecharge);
    }

    public void Invoke_More()
    {
        Debug.LogError("Invoke_More---------------");
    }

    public void Invoke_Video()
    {
        Handheld.PlayFullScreenMovie("ak47_9_intro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    }
}
