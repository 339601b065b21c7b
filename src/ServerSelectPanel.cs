/*
 * Lets the player pick one of the server channels in GameProData's mPhotonInfos and shows the
 * current one with its delay. OpenPanel activates the panel, wires the buttons and calls
 * ShowSelectServer. That method fills up to four toggles, maps each toggle's name to its channel
 * and pre-selects the current channel. Clicking a toggle stores the pick in tmpPhotonServer. OK
 * applies the delay rules and then SureChangeServer, which writes
 * NetReceivePhotonServer.mCurrPhotonChannel, refreshes the labels, hides the panel and builds the
 * set request.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServerSelectPanel : MonoBehaviour
{
    public GameObject mServerCancel;
    public GameObject mServerOK;
    public GameObject mCloseBtn;
    public UILabel mCurrServerName;
    public UILabel mCurrServerDelay;
    public UISprite mCurrBgDelay;

    public GameObject mEffetDelayGreen;
    public GameObject mEffetDelayYellow;
    public GameObject mEffetDelayRed;

    /// <summary>
    /// The server for the channel held in mCurrPhotonChannel, set by UpdataCurrPhotonServerUI.
    /// </summary>
    private PhotonServerInfo currPhotonServer;
    /// <summary>
    /// The pending pick, which UpdataCurrPhotonServerUI sets to the current server when it is null.
    /// </summary>
    private PhotonServerInfo tmpPhotonServer;

    /// <summary>
    /// Maps toggle object name to channel id. ShowSelectServer clears and rebuilds it, and
    /// OnBtnClickToggle reads it.
    /// </summary>
    public Dictionary<string, int> mPhotonServers = new Dictionary<string, int>();

    void Start()
    {
    }

    public void Invoke_OnClose()
    {
        this.gameObject.SetActive(false);
    }
    public void OpenPanel()
    {
        this.gameObject.SetActive(true);
        UIEventListener.Get(mServerCancel).onClick = OnBtnClickServerCancel;
        UIEventListener.Get(mServerOK).onClick = OnBtnClickServerOK;
        UIEventListener.Get(mCloseBtn).onClick = OnBtnClickServerCancel;
        ShowSelectServer();
    }
    private void OnBtnClickServerCancel(GameObject go)
    {
        this.gameObject.SetActive(false);
    }
    private void OnBtnClickServerOK(GameObject go)
    {
        // With nothing pending, OK does nothing.
        if (null == tmpPhotonServer) return ;

        // A pending server at 150 ms or less is applied at once. A slower pick needs confirmation
        // when the current server is fast; when the current one is also slow, it is switched
        // at once.
        if (tmpPhotonServer.delay <= 150)
        {
            SureChangeServer(tmpPhotonServer.channel);
        }
        else
        {
            // If the pending server is slow and no current server is known, OK does nothing.
            if (null != currPhotonServer)
            {
                if (currPhotonServer.delay <= 150)
                {
                    // The dialog is given the channel among its arguments and SureChangeServer as
                    // its handler.
                    TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
                            {
                                LanguageManager.GetText(LanguageKey.WINCREATEROOM_SERVER_STATE),
                                tmpPhotonServer.channel
                            }, SureChangeServer);
                }
                else
                {
                    // Both servers are slow, so the switch is applied without a dialog.
                    SureChangeServer(tmpPhotonServer.channel);
                }
            }
        }   
    }

    /// <summary>
    /// 切换区服
    /// </summary>
    /// <param name="obj"></param>
    private void SureChangeServer(object obj)
    {
        // The argument must be a boxed int, which is what both callers pass.
        int photonChannel = (int)obj;
        NetReceivePhotonServer.mCurrPhotonChannel = photonChannel;
        UpdataCurrPhotonServerUI();
        this.gameObject.SetActive(false);
        // The request is built only after the local channel and labels already show the new
        // server.
        new NetSendPhotonServerSet(NetReceivePhotonServer.mCurrPhotonChannel);
    }
    private void OnBtnClickToggle(GameObject go)
    {
        string goName = go.name;
        // The clicked toggle's name must already be registered by ShowSelectServer.
        int channelid = mPhotonServers[goName];
        PhotonServerInfo psinfo = GameProData.Inst().mPhotonInfos[channelid];
        tmpPhotonServer = psinfo;
        UpdataCurrPhotonServerUI();
    }

    private void ShowSelectServer()
    {
        mPhotonServers.Clear();

        UpdataCurrPhotonServerUI();

        // Toggles are numbered from 1, and the loop stops at 5, so at most four servers are
        // listed, in the dictionary's enumeration order.
        int num = 1;
        foreach (PhotonServerInfo ps in GameProData.Inst().mPhotonInfos.Values)
        {
            if (num == 5)
            {
                break;
            }

            GameObject trans = this.gameObject.transform.FindChild("Root/ui_gruop/toggle_" + num).gameObject;
            trans.SetActive(true);
            string channelName = "[ffffff]" + ServerSelectPanel.GetServerNameByChannelId(ps.channel) + "[-]";
            string delay = ServerSelectPanel.GetDelayColor(ps.delay);

            UILabel lab1 = trans.transform.FindChild("name_txt").GetComponent<UILabel>();
            lab1.text = channelName + delay;

            // This check skips a duplicate toggle name instead of letting Add throw.
            if (!mPhotonServers.ContainsKey(trans.name))
            {
                mPhotonServers.Add(trans.name, ps.channel);
            }
            UIEventListener.Get(trans).onClick = OnBtnClickToggle;
            // The current channel's toggle is switched on and also becomes the pending pick.
            if (ps.channel == NetReceivePhotonServer.mCurrPhotonChannel)
            {
                UIToggle tg = trans.GetComponent<UIToggle>();
                tg.Set(true);
                tmpPhotonServer = ps;
            }

            num++;
        }

        // Unused toggles are hidden; with two servers, toggles 3 and 4 are hidden.
        for (; num <= 4; num++)
        {
            GameObject trans = this.gameObject.transform.FindChild("Root/ui_gruop/toggle_" + num).gameObject;
            trans.SetActive(false);
        }

        UIEventListener.Get(mServerCancel).onClick = OnBtnClickServerCancel;
        UIEventListener.Get(mServerOK).onClick = OnBtnClickServerOK;
        UIEventListener.Get(mCloseBtn).onClick = OnBtnClickServerCancel;
    }

    /// <summary>
    /// 更新当前选中区服务器状态、设置的区服及动画效果等
    /// </summary>
    public void UpdataCurrPhotonServerUI()
    {
        int channelid = NetReceivePhotonServer.mCurrPhotonChannel;
        // An unknown current channel returns early, leaving currPhotonServer and the labels
        // unchanged.
        if (!GameProData.Inst().mPhotonInfos.ContainsKey(channelid))
        {
            return;
        }
        PhotonServerInfo psInfo = GameProData.Inst().mPhotonInfos[channelid];
        currPhotonServer = psInfo;
        string tmp1 = "[ffffff]" + ServerSelectPanel.GetServerNameByChannelId(psInfo.channel) + "[-]";
        string tmp2 = ServerSelectPanel.GetDelayColor(currPhotonServer.delay, true);
        mCurrServerName.text = tmp1;
        mCurrServerDelay.text = tmp2;

        // A null pending pick falls back to the current server, so the title always names a
        // server.
        if (null == tmpPhotonServer)
        {
            tmpPhotonServer = currPhotonServer;
        }
        string tmp3 = "[ffffff]" + ServerSelectPanel.GetServerNameByChannelId(tmpPhotonServer.channel) + "[-]";
        string tmp4 = ServerSelectPanel.GetDelayColor(tmpPhotonServer.delay, true);

        // The title shows the pending server's name and delay, while the name and delay labels
        // above show the current one.
        UILabel mTitleTxt = this.gameObject.transform.FindChild("Root/ui_gruop/title_txt").GetComponent<UILabel>();
        if (mTitleTxt != null)
        {
            mTitleTxt.text = string.Format(LanguageManager.GetText(LanguageKey.WINCREATEROOM_SERVER_INFO), tmp3, tmp4);
        }
        
        // These bands match GetDelayColor: 60 ms or less, 61 to 150, and above 150. For example,
        // 90 ms shows the yellow effect only.
        if (currPhotonServer.delay <= 60)
        {
            mCurrBgDelay.spriteName = "comm_1_frame_state_server_0";
            mEffetDelayGreen.SetActive(true);
            mEffetDelayYellow.SetActive(false);
            mEffetDelayRed.SetActive(false);
        }
        else if (currPhotonServer.delay > 60 && currPhotonServer.delay <= 150)
        {
            mCurrBgDelay.spriteName = "comm_1_frame_state_server_1";
            mEffetDelayGreen.SetActive(false);
            mEffetDelayYellow.SetActive(true);
            mEffetDelayRed.SetActive(false);
        }
        else if (currPhotonServer.delay > 150)
        {
            mCurrBgDelay.spriteName = "comm_1_frame_state_server_3";
            mEffetDelayGreen.SetActive(false);
            mEffetDelayYellow.SetActive(false);
            mEffetDelayRed.SetActive(true);
        }
    }

    public static string GetServerNameByChannelId(int channelid)
    {
        string channelName = string.Empty;
        // Channels 10 to 13 map to localized region names; any other id returns an empty string.
        if (channelid == 10)
        {
            channelName = LanguageManager.GetText(LanguageKey.WINCREATEROOM_ASIA_REGION);
        }
        else if (channelid == 11)
        {
            channelName = LanguageManager.GetText(LanguageKey.WINCREATEROOM_EUROPE_REGION);
        }
        else if (channelid == 12)
        {
            channelName = LanguageManager.GetText(LanguageKey.WINCREATEROOM_AMERICA_REGION);
        }
        else if (channelid == 13)
        {
            channelName = LanguageManager.GetText(LanguageKey.WINCREATEROOM_AUSTRALIA_REGION);
        }

        return channelName;
    }

    public static string GetDelayColor(int ms, bool isshowms = false)
    {
        string tmp1 = LanguageManager.GetText(LanguageKey.WINCREATEROOM_SERVER_DELAY_LOW);
        string tmp2 = LanguageManager.GetText(LanguageKey.WINCREATEROOM_SERVER_DELAY_MEDIUM);
        string tmp3 = LanguageManager.GetText(LanguageKey.WINCREATEROOM_SERVER_DELAY_HIGH);

        // With isshowms the result is the band word plus the value: 90 gives the medium text and
        // "90 ms". Without it, only the band word is returned, in parentheses.
        if (isshowms)
        {
            if (ms <= 60)
            {
                return "[16bf00]" + tmp1 + " [-][3cff00]" + ms + " ms[-]";
            }
            else if (ms > 60 && ms <= 150)
            {
                return "[dfb200]" + tmp2 + " [-][fff600]" + ms + " ms[-]";
            }
            else if (ms > 150)
            {
                return "[c90000]" + tmp3 + " [-][ff0000]" + ms + " ms[-]";
            }
        }

        if (ms <= 60)
        {
            return "[16bf00](" + tmp1 + ")[-]";
        }
        else if (ms > 60 && ms <= 150)
        {
            return "[dfb200](" + tmp2 + ")[-]";
        }
        else if (ms > 150)
        {
            return "[c90000](" + tmp3 + ")[-]";
        }

        return "[c90000](" + tmp3 + ")[-]";
    }
}
