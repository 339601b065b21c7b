using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Broadcast;

#if FINAL_LOG
using Brivabex;
#endif

public class PhonePlatform : MonoBehaviour
{

    public static NetworkType networkType = NetworkType.None;
    public static int battery = 0;
    public static int microphone = 0;

    private static PhonePlatform mInst;
    public static PhonePlatform Inst { get { return mInst;} }

    void Awake()
    {
        mInst = this;
        DontDestroyOnLoad(gameObject);
        Debug.Log("PhonePlatform is awake");
    }

    void Start()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)DBMsgSvr.s2c_CreateRole).ToString(), OnReceiveNetCreateRole);
    }

    protected void OnReceiveNetCreateRole(MsgBase arg1)
    {
        MsgCreateRole msg = arg1 as MsgCreateRole;
        int playerID = msg.PlayerId;
        PhonePlatformEvent.PlatformCreateRole(msg.PlayerId.ToString());

    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            PhoneEscapeHandle.Execute();
        }
    }

    void OnVersionLow(object http)
    {
        if (http != null)
        {
            Application.OpenURL(http.ToString());
        }
        StartCoroutine(waitQuit());
    }

    private void PlatformPower(string val)
    {
        int battery = int.Parse(val);
        PhonePlatform.battery = battery;
        if (PhonePlatformEvent.onPowerCallback != null)
        {
            PhonePlatformEvent.onPowerCallback(battery);
        }
        BroadcastMsg.Instance.Broadcast(PhonePlatformBattery.GetBatteryValue.ToString());
    }

    private void PlatformWifior4G(string value)
    {
        int network = int.Parse(value);
        PhonePlatform.networkType = (NetworkType)network;
        if (PhonePlatformEvent.onWifior4GCallback != null)
        {
            PhonePlatformEvent.onWifior4GCallback(network);
        }
        Brivabex.Console.Log(string.Format("Phone Wifior4G :{0}", network));
        BroadcastMsg.Instance.Broadcast(PhonePlatformBattery.GetNetworkType.ToString());

    }

    private void PlatformLanguage(string val)
    {
        if (PlayerPrefs.GetInt("KEY_CACHE_LANGUAGE", 0) == 0)
        {
            int language = int.Parse(val);
            if (language == (int)Language.zhCN || language == (int)Language.enUS)
            {
                LanguageCache.I.SwitchLanguageToType((Language)language);
            }
        }   
    }

    private void appHomeCallback(string val)
    {
        Brivabex.Console.Log(string.Format("Phone Home :{0}", val == "1" ? "Enter Background" : "Enter Foreground"));
        //进入前后台上报日志
        Brivabex.Console.ToWebLogServer();

        if (PhonePlatformEvent.onAppHomeCallback != null)
        {
            PhonePlatformEvent.onAppHomeCallback(val.Equals("1"));
        }
    }

    private void PlatformMicrophone(string val)
    {
        int mic = int.Parse(val);
        microphone = mic;
        BroadcastMsg.Instance.Broadcast(PhonePlatformBattery.GetMicrophoneValue.ToString());
    }

    public void PlatformAdRewardWithID(string type)
    {
        Debug.LogError("PlatformAdRewardWithID-----" + type);
        switch (int.Parse(type))
        {
            case 6:
                new NetSendQiandaoDoubleReward();
                break;
            case 5:
                new NetSendToGetParadrop(0, 1);
                break;
            case 7:
                new NetSendFightResultDoubltRew();
                break;
            case 88:
                new NetSendToGetParadrop(0, 2);
                break;
            case 99:

                new NetSendToGetParadrop(0, 2);
                break;
            case 100:
                new NetSendToGetParadrop(0, 3);
                break;
            case 101:
                new NetSendToGetParadrop(0, 1);
                break;
            case 105:
                new NetSendToGetParadrop(0, 5);
                break;

            case 106:
                GameStaticData.IsRefreshUAVAtt = true; // 刷新UAV
                break;

            case 108:
                new NetSendToGetParadrop(0, 8);

                break;

        }

    }

    public void PlatformActivityADRew(string param)
    {
        StringBuilder sb_back = new StringBuilder();
        sb_back.Append(param);
        sb_back.Append("|");
        sb_back.Append("1");
        PhonePlatformEvent.PlatformSendToSDKDot("event_ad", sb_back.ToString());
        new NetSendToGetParadrop(0, int.Parse(param));

        GameProData.Inst().gameStepData.gameADCount += 1;
        new NetSendUpdateServerValue(10, GameProData.Inst().gameStepData.gameADCount);
        if (GameProData.Inst().gameStepData.gameADCount <= 1)
        {
            StringBuilder back_first = new StringBuilder();
            back_first.Append(param);
            PhonePlatformEvent.PlatformSendToSDKDot("event_ad_pb", sb_back.ToString());
        }
    }
    public void PlatformTargetVedio(string all)
    {

        string[] vedioparam = all.Split('|');

        int content = int.Parse(vedioparam[0]);
        int type = int.Parse(vedioparam[1]);

        Debug.LogError(content + "+++" + type);
        new NetSendRanageByFireNew(content, type);
    }

    public void PlatformAdEnable(int value)
    {
        GameStaticData.OpenAdvertise = value;
    }

    public void PlatformOpenRedPacketSuccess()
    {
        Debug.LogError("PlatformOpenRedPacketSuccess-----");
        new NetSendOpenPacket();
    }

    public void PlatformSDKInitCallback(string val)
    {
        if (val == "1")
        {
            if (PhonePlatformEvent.onSDKInitCallback != null) //SDK初始化完成
            {
                PhonePlatformEvent.onSDKInitCallback(null);
            }
        }
    }

    public void regenwancheng() {
        AppStart.AppStartManager.Inst.dll.DllDownloadComplete();
    }

    public void NoNeedRegen() {
        AppStart.AppStartManager.Inst.dll.DllNotDownload();
    }

    private void PlatformLoginSuccessCallback(string val)
    {
		Hashtable ht = MiniJsonExtensions.hashtableFromJson(val); 
		var total= ht.Count;
		string[] param = new string[total];
        Debug.LogError("PlatformLoginSuccessCallback");
        param[0] = ht["uid"].ToString();
		param[1] = ht["channelid"].ToString();
		param[2] = ht["token"].ToString();
        param[3] = ht["gameid"].ToString();
        if (ht.ContainsKey("guest"))
        {
            param[4] = ht["guest"].ToString();
            PhonePlatformEvent.guest = param[4];
        }
        else
        {
            PhonePlatformEvent.guest = "0";
        }
        PhonePlatformEvent.uid = param[0];
        PhonePlatformEvent.channel = param[1];
        PhonePlatformEvent.token = param[2];
        PhonePlatformEvent.gameid = param[3]==string.Empty?0 : int.Parse(param[3]);
        PhonePlatformEvent.serveruid = PhonePlatformEvent.channel + "-" + PhonePlatformEvent.platform + "-" + PhonePlatformEvent.uid;
        PhonePlatformEvent.LoginSuccess = true;

        if (PhonePlatformEvent.onLoginSuccessCallback != null)
        {
            PhonePlatformEvent.onLoginSuccessCallback(param);
        }
    }

    private void PlatformLoginFailCallback(string val)
    {
        Hashtable ht = MiniJsonExtensions.hashtableFromJson(val);
        var total = ht.Count;
        string[] param = new string[total];
        param[0] = ht["result"].ToString();
        param[1] = ht["value"].ToString();
        PhonePlatformEvent.LoginSuccess = false;
        if (PhonePlatformEvent.onLoginFailCallback != null)
        {
            PhonePlatformEvent.onLoginFailCallback(param);
        }
    }

    public void PlatformPayCallback(string val)
    {
        Hashtable ht = MiniJsonExtensions.hashtableFromJson(val);
        var total = ht.Count;
        string[] param = new string[total];
        param[0] = ht["result"].ToString();
        param[1] = ht["value"].ToString();
        if (PhonePlatformEvent.onPayCallback != null)
        {
            PhonePlatformEvent.onPayCallback(param);
        }
    }

    public void PlatformBingdedCallback(string val)
    {
        new NetSendChackAccount(val);
    }

    public void PlatformExitGameCallback(string msg)
    {
        PhonePlatformEvent.LoginSuccess = false;
        AppStart.AppStartManager.Inst.reconnect.Logout();
    }

    public void PlatformExitCallback(string msg)
    {

        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_EXITGAME) },
              QuitGame, null);
    }

   
    public void QuitGame(object msg)
    {
            PlatformExitGameCallback(null);
    }
 
    public void PlatformGetMicrophone()
    {
        PhonePlatformEvent.PlatformGetMicrophone();
    }

    public void PlatformOpenGCaptureOverlay()
    {
        PhonePlatformEvent.PlatformOpenGCaptureOverlay();
    }

    public void PlatformYYEnterRoom(string roomid)
    {
    }
    public void PlatformYYLeaveRoom(string roomid)
    {
    }
    public void PlatformYYTacticMic(string isopen)
    {
        PhonePlatformEvent.PlatformYYTacticMic(isopen);
    }
    public void PlatformYYTacticHorn(string isopen)
    {
    }

    public void PlatformLogoutCallback(string msg)
    {
        Hashtable ht = MiniJsonExtensions.hashtableFromJson(msg);
        var total = ht.Count;
        string[] param = new string[total];
        param[0] = ht["result"].ToString();
        param[1] = ht["value"].ToString();
        if (param[0] == "1")
        {
            PhonePlatformEvent.LoginSuccess = false;
            AppStart.AppStartManager.Inst.reconnect.Logout();
        }
    }

    public void PlatformPlayCallback(string msg)
    {
        if (msg == null) return;
        Hashtable ht = MiniJsonExtensions.hashtableFromJson(msg);
        string productId = ht["productId"].ToString();
        int price = int.Parse(ht["price"].ToString());
        int pid = productId != string.Empty ? int.Parse(productId) : 0;
        foreach (var item in XmlsManager.Inst.pay.ExchangeDataDict.Values)
        {
            if (item.id.ToString() == productId)
            {
                Globalpay cou = UITools.GetCountryGlobalPay(item);
                int num= cou.diamond + cou.discount;
                if (ProxyPlayer.Instance.HasExchangeDouble(pid))
                {
                    num= cou.diamond * 2 + cou.discount;
                }
                PhonePlatformEvent.PlatformPayForCoins(cou.money.ToString(),
                    CoinType.Diamond, num);
                break;
            }

        }
        
    }
   
    public void IsLinkBluetoothHand(string val)
    {
        bool isconnected = false;
        if (val == "1")
        {
            isconnected = true;
        }
        BroadcastMsg.Instance.Broadcast<bool>(MSG_HUD.BluetoothJoyConnected.ToString(), isconnected);
    }

    private void PlatformLoginVerifyCallback(byte[] data)
    {

    }

	public void getBluetoothName(string bluetoothName)
	{
		BroadcastMsg.Instance.Broadcast<string>(MSG_HUD.BluetoothJoyNamesCallBack.ToString(), bluetoothName); 
	}

    public void MojingKeyDown(string s)
    {
        VRManager._Inst.joyManager.OnMojingAction(EJoyBtnAct.PressDown, s);
    }

    public void MojingKeyLongPress(string s)
    {
        VRManager._Inst.joyManager.OnMojingAction(EJoyBtnAct.LongPress, s);
    }

    public void MojingKeyUp(string s)
    {
        VRManager._Inst.joyManager.OnMojingAction(EJoyBtnAct.PressUp, s);
    }

    IEnumerator waitQuit()
    {
        yield return new WaitForSeconds(0.1f);
        Application.Quit();
    }

    private void Invoke_DPHeartbeat()
    {
        PhonePlatformEvent.PlatformDPIOSEvent(ENUM_PlatformDPIOSEvent.appHeartbeat, null);
    }

    //进入地下城结束
    public void LoadMapMainMenu(object obj)
    {

        GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_ROOMWAITING;
        PhotonNetwork.Disconnect();
        if (GuideManager.Inst.isGuideIng && GuideManager.Inst.IsGuideRuning())
        {
            GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_NONE;
            GuideManager.Inst.Clear();

            {
                if (GameProData.Inst().gameStepData.compelGuideStep < GameProData.Inst().gameStepData.firstFightStep)
                {
                }
                else
                {
                    GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
                }
                return;
            }
        }
        GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
    }

    public void detectiveWaigua()
    {


    }

    public void PlatformGetDeviceIdCallBack(string error)
    {
        Debug.LogError("PlatformGetDeviceIdCallBack---------" + error);
        if (error == "1")
        {
            new NetSendFileTag();
        }
    }

    public void PlatformSetDeviceIdCallBack(string error)
    {
        Debug.LogError("PlatformSetDeviceIdCallBack---------" + error);
    }
}
