using UnityEngine;
using System.Collections;
using CS.Net;
using System;
using System.Text;




public class PhonePlatformEvent
{


    public static bool Firstlogin = false;

    public static int version = 100;
    public static string guest = "0";
    public static int sendtype = 1;//通用角色信息通知第一个参数值
    public static bool NeedDLLDownload = true;
    public static bool NeedAssetDownload = true;
    public static bool LoginSuccess = false;
    public static string uid = null;
    public static string channel = null;
    public static string token = null;
    public static string serveruid = null;

    private static int _gameid = -1;
    public static int platform
    {
        get
        {
            return 1;
        }
    }

    public static bool isPadRuning
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// 更新渠道标记，用在NetWorkManager 中，和服务器协商好的
    /// </summary>
    public static uint platformtag
    {
        get
        {
            return 1;
        }

    }

    public static int vr
    {
        get
        {
            return 0;
        }
    }

    public static int gameid
    {
        get
        {
            if (_gameid == -1)
                return 520021;
            return _gameid;
        }
        set
        {
            _gameid = value;
        }
    }

    public static Callback<object> onVersionLow;
    public static Callback<int> onPowerCallback;
    public static Callback<int> onWifior4GCallback;
    public static Callback<bool> onAppHomeCallback;
    public static Callback<string[]> onLoginSuccessCallback;
    public static Callback<string[]> onLoginFailCallback;
    public static Callback<string[]> onPayCallback;
    public static Callback<string[]> onLogoutCallBack;
    public static Callback<string[]> onExitGameCallback;
    public static Callback<string[]> onSDKInitCallback;

    public static bool DLLDownloadFinish = false;
    public static int CountryID;

    public static bool SwitchVideo;
    static AndroidJavaObject anJavaObject;
    public static APIState Apisate = APIState.NORMAL;

    public static void Reset()
    {  

    }

    public static void Initialize()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        anJavaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // get current charge
        anJavaObject.Call("getBattery");

        anJavaObject.Call("getConncetInfo");
    }

    public static InterNetworkType JudgeNetEnviron()
    {

        return InterNetworkType.IPV4;

    }

    public static string PlatformHttpDns(string url)
    {
        switch (Apisate)
        {
            case APIState.NORMAL:
                return url;
            case APIState.USEDIP:
            case APIState.CLOSE:
                return VersionParameter.apiDirConnectIP;
            default:
                return XmlsManager.Inst.network.GetIPByURL(url); 
        }
    }

    public static string PlatformHttpDnsGame(string url)
    {  
        return XmlsManager.Inst.network.GetIPByURL(url);
    }

    public static void PlatformInit()
    {
        anJavaObject.Call("PlatformInit");
    }

    public static void PlatformSendToSDKDot(string value)
    {
        anJavaObject.Call("PlatformSendToSDKDot", value);
    }

    public static int getAndroidVersionCode()
    {
        return anJavaObject.Call<int>("getAndroidVersionCode");
    }

    public static void PlatFormRegen()
    {
        anJavaObject.Call("PlatFormRegen");
    }

    public static void PlatFormRestart()
    {
        anJavaObject.Call("PlatFormRestart");
    }


    public static void PlatformLogin()
    {
        Debug.Log("PlatformLogin >> ");
        anJavaObject.Call("PlatformLogin");
    }

    public static void PlatformSendToSDKDot(string s1, string s2)
    {
        Hashtable table = new Hashtable();

        table.Add("s1", s1);

        table.Add("s2", s2);

        Debug.Log("PlatformSendToSDKDot==" + s1 + "," + s2);

        anJavaObject.Call("PlatformSendToSDKDot", table.toJson());
    }

    //角色通知
    public static void PlatformRoleInfo(string serverid = "", string servername = "")
    {

        ProxyChat.Instance.InitYunVaIM("" + GameProData.Inst().player.me.playerName, ""
        + GameProData.Inst().player.me.playerID);

        PlatformRoleInfo(sendtype,
                         GameProData.Inst().player.me.playerID.ToString(),
                         GameProData.Inst().player.me.playerID,
                         GameProData.Inst().player.me.playerName,
                         GameProData.Inst().player.me.level,
                         GameProData.Inst().player.me.curVipleve,
                         serverid,
                         servername,
                         "",
                         GameProData.Inst().player.me.canHasDebrisMaxCount);
    }

    public static void PlatformRoleInfo(int sendtype,
                                        string playerid,
                                        int roleid,
                                        string rolename,
                                        int rolelevel,
                                        int viplevel,
                                        string serverid,
                                        string servername,
                                        string laborunion,
                                        int registerTime = -1)
    {
        Hashtable table = new Hashtable();

        table.Add("sendtype", sendtype);
        table.Add("playerid", playerid.ToString());
        table.Add("roleid", roleid.ToString());
        table.Add("rolename", rolename.ToString());
        table.Add("rolelevel", rolelevel.ToString());
        table.Add("viplevel", viplevel.ToString());
        table.Add("serverid", serverid);
        table.Add("servername", servername);
        table.Add("laborunion", laborunion);
        table.Add("registerTime", registerTime.ToString());

        anJavaObject.Call("PlatformRoleInfo", table.toJson());
    }

    public static void PlatformShowAd(int type)
    {
        GameStaticData.AdvertiseType = type;
        Debug.LogError("PlatformShowAd:" + GameStaticData.AdvertiseType);
        anJavaObject.Call("PlatformShowAd", type);
    }
    public static void PlatformShowTargetVedio(string all)
    {
        Debug.LogError("PlatformShowTargetVedio:" + all);
        anJavaObject.Call("PlatformShowTargetVedio", all);
    }
    public static void PlatformShowActivityAD(int type, int param)
    {
        Hashtable table = new Hashtable();
        table.Add("type", type);
        table.Add("param", param);
        Debug.LogError(table.toJson());
        anJavaObject.Call("PlatformShowActivityAD", table.toJson());
    }

    public static void PlatformSendAdType(int key, int ad_type = 0,int currid = 0, int fireType = 0)
    {
        int number = GameStaticData.getAdverstiseType(key);
        Hashtable table = new Hashtable();
        table.Add("pos", key);
        table.Add("type", number);
        table.Add("currid", currid);
        table.Add("fireType", fireType);
        table.Add("ad_type", ad_type);
        Debug.LogError("PlatformSendAdType:" + table.toJson());
        anJavaObject.Call("PlatformSendAdType", table.toJson());
    }

    public static void PlatformShowSplashAD(int type, int param)
    {
        Hashtable table = new Hashtable();
        table.Add("type", type);
        table.Add("param", param);

        if (anJavaObject != null)
        {
            anJavaObject.Call("PlatformShowSplashAD", table.toJson());
        }
    }

    public static void PlatformShowAdWithType(int key, int ad_type = 0, int currid = 0, int fireType = 0)
    {
        int number = GameStaticData.getAdverstiseType(key);

        Hashtable table = new Hashtable();

        table.Add("pos", key);
        table.Add("type", number);
        table.Add("currid", currid);
        table.Add("fireType", fireType);
        table.Add("ad_type", ad_type);

        Debug.LogError("PlatformShowAdWithType:" + table.toJson());

        anJavaObject.Call("PlatformShowAdWithType", table.toJson());
    }


    public static void PlatformShowAdDialog()
    {
        Hashtable table = new Hashtable();

        Debug.LogError("PlatformShowAdDialog:" + table.toJson());

        anJavaObject.Call("PlatformShowAdDialog", table.toJson());

    }

    public static void PlatformRedPacketInfo(int getMaxNum, int saveMaxNum, int curGetNum, int curSaveNum)
    {
        Hashtable table = new Hashtable();

        table.Add("getMaxnum", getMaxNum);

        table.Add("saveMaxNum", saveMaxNum);

        table.Add("curGetNum", curGetNum);

        table.Add("curSaveNum", curSaveNum);

        Debug.LogError("PlatformRedPacketInfo:" + table.toJson());

        anJavaObject.Call("PlatformRedPacketInfo", table.toJson());

    }

    public static void vipLeveUp(int vip)
    {
        anJavaObject.Call("vipLeveUp",vip);
    }

    public static void PlatformPay(int OrderId,string productId, int buyNum)
    {
    }

    public static void PlatformPay(string productId, string productName, string productDesc, string price, int coinNum, int buyNum, string currency, int rate, string extension, int globalID,string symbol = "USD")
    {
        currency = "钻石";
        Hashtable table = new Hashtable();
        table.Add("productId", productId);
        table.Add("productName", productName);
        table.Add("productDesc", productDesc);
        table.Add("price", price.ToString());
        table.Add("coinNum", coinNum.ToString());
        table.Add("buyNum", buyNum.ToString());
        table.Add("currency", currency);
        table.Add("rate", rate.ToString());
        table.Add("extension", extension);
        table.Add("symbol", symbol);
        table.Add("globalID", globalID);
        anJavaObject.Call("PlatformPay", table.toJson());
    }

    /// <summary>
    ///  钻石购买
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="productName"></param>
    /// <param name="productDesc"></param>
    /// <param name="price">price 为钻石的个数</param>
    /// <param name="coinNum"></param>
    /// <param name="buyNum"></param>
    /// <param name="currency"></param>
    /// <param name="rate"></param>
    /// <param name="extension"></param>
    public static void PlatformPay(string productId, string productName, string productDesc, int price, int coinNum, int buyNum, string currency, int rate, string extension)
    {
        currency = "Kim cương";
    
        Hashtable table = new Hashtable();
        table.Add("productId", productId);
        table.Add("productName", productName);
        table.Add("productDesc", productDesc);
        table.Add("price", price.ToString());
        table.Add("coinNum", coinNum.ToString());
        table.Add("buyNum", buyNum.ToString());
        table.Add("currency", currency);
        table.Add("rate", rate.ToString());
        table.Add("extension", extension);
        anJavaObject.Call("PlatformPay", table.toJson());
 
    }

    public static void PlatformExitGame()
    {

        anJavaObject.Call("PlatformExitGame");
    }


    public static void PlatformIsLinkBluetoothHand()
    {
        anJavaObject.Call("PlatformIsLinkBluetoothHand");
    }

    public static void PlatCopyText(string info)
    {
        anJavaObject.Call("PlatCopyText", info);
    }

    public static void PlatformShare(string path)
    {
        anJavaObject.Call("PlatformShare", path);
    }

    public static void PlatformGetMicrophone()
    {
        anJavaObject.Call("PlatformGetMicrophone");
    }

    public static void PlatformOpenGCaptureOverlay()
    {
        anJavaObject.Call("PlatformOpenGCaptureOverlay");
    }


    public static void PlatformYYEnterRoom(string roomid)
    {
        anJavaObject.Call("PlatformYYEnterRoom", roomid);
    }

    public static void PlatformYYLeaveRoom(string roomid)
    {
        anJavaObject.Call("PlatformYYExitRoom", roomid);
    }

    public static void PlatformYYTacticMic(string isopen)
    {
        anJavaObject.Call("PlatformYYTacticMic", isopen);
    }

    public static void PlatformYYTacticHorn(string isopen)
    {
        anJavaObject.Call("PlatformYYTacticHorn", isopen);
    }


    public static void PlatformOpenZhibo(string path = "")
    {
        anJavaObject.Call("PlatformOpenZhibo", path);
    }

    public static void PlatformOpenQQ(string qq = "")
    {
        anJavaObject.Call("PlatformOpenQQ", qq);
    }


    public static void RegESMatchNotify(int matchId, string name, long time)
    {
        Hashtable table = new Hashtable();
        table.Add("gameId", matchId);
        table.Add("name", name);
        table.Add("time", time);
        anJavaObject.Call("PlatformRegistNotify", table.toJson());
        Debug.Log("PlatformRegistNotify,gameId->" + matchId + ",name->" + name + ",time->" + time);
    }

    public static void UnRegESMatchNotify(int matchId)
    {
        Hashtable table = new Hashtable();
        table.Add("gameId", matchId);
        anJavaObject.Call("PlatformUnRegistNotify", table.toJson());
        Debug.Log("PlatformUnRegistNotify,gameId->" + matchId);
    }

    public static void PlatformGetBluetoothName()
    {
        anJavaObject.Call("PlatformGetBluetoothName");
    }

    /// <summary>
    /// 底部WindowManager
    /// </summary>
    /// <param name="val">val==1 (显示).Else if (val==2) 隐藏</param>
    public static void PlatformShowWindowManager(int val)
    {
        anJavaObject.Call("PlatformShowWindowManager", val.ToString());
    }

    public static void PlatformExit()
    {
        anJavaObject.Call("PlatformExit");
        Application.Quit();
    }

    /// <summary>
    /// 现金购买商店里虚拟币
    /// </summary>
    /// <param name="amount">现金数额，为付款现金数额</param>
    /// <param name="coinType">虚拟币类型</param>
    /// <param name="number">虚拟币数量，RMB不填报</param>
    public static void PlatformPayForCoins(string amount, CoinType coinType, int number)
    {
        Hashtable table = new Hashtable();
        table.Add("amount", amount);
        table.Add("coinType", SDKConst.GetCoinType(coinType));
        table.Add("number", number);
        anJavaObject.Call("PlatformPayForCoins", table.toJson());
    }

    /// <summary>
    /// 游戏虚拟货币获得，因赠送获得虚拟币如玩家游戏过程奖励
    /// </summary>
    /// <param name="coinType">虚拟币类型</param>
    /// <param name="number">虚拟币数量</param>
    /// <param name="source">获得渠道即来源</param>
    public static void PlatformGainCoins(CoinType coinType, int number, string source)
    {
        Hashtable table = new Hashtable();
        table.Add("coinType", SDKConst.GetCoinType(coinType));
        table.Add("number", number);
        table.Add("source", source);
        anJavaObject.Call("PlatformGainCoins", table.toJson());
    }

    /// <summary>
    /// 消费商店以外不涉及服务器的消费
    /// </summary>
    /// <param name="coinType">虚拟币类型</param>
    /// <param name="number">虚拟币数量</param>
    /// <param name="destination">消费点，如商店，强化</param>
    public static void PlatformConsumeCoins(CoinType coinType, int number, string destination)
    {
        Hashtable table = new Hashtable();
        table.Add("coinType", SDKConst.GetCoinType(coinType));
        table.Add("number", number);
        table.Add("destination", destination);
        anJavaObject.Call("PlatformConsumeCoins", table.toJson());
    }

    /// <summary>
    /// 消费游戏内道具，道具名称
    /// </summary>
    /// <param name="coinType">虚拟币类型</param>
    /// <param name="number">消费虚拟币数量</param>
    /// <param name="place">地点，如商店，强化</param>
    /// <param name="itemName">道具名，如乌拉柳的经验油</param>
    /// <param name="amount">道具数量</param>
    public static void PlatformConsumeForItems(CoinType coinType, int number, string place, string itemName, int amount)
    {
        Hashtable table = new Hashtable();
        table.Add("coinType", SDKConst.GetCoinType(coinType));
        table.Add("number", number);
        table.Add("place", place);
        table.Add("item", itemName);
        table.Add("amount", amount);
        anJavaObject.Call("PlatformConsumeForItems", table.toJson());
    }

    /// <summary>
    /// 游戏内获得道具
    /// </summary>
    /// <param name="item">道具名</param>
    /// <param name="number">获得数量</param>
    /// <param name="source">获得渠道来源</param>
    public static void PlatformGainItems(string item, int number, string source)
    {
        Hashtable table = new Hashtable();
        table.Add("item", item);
        table.Add("number", number);
        table.Add("source", source);
        anJavaObject.Call("PlatformGainItems", table.toJson());
    }

    /// <summary>
    /// 游戏内道具消耗
    /// </summary>
    /// <param name="item">道具名</param>
    /// <param name="number">消耗数量</param>
    /// <param name="destination">消耗用处，如强化</param>
    public static void PlatformUseItems(string item, int number, string destination)
    {
        Hashtable table = new Hashtable();
        table.Add("item", item);
        table.Add("number", number);
        table.Add("destination", destination);
        anJavaObject.Call("PlatformUseItems", table.toJson());
    }

    /// <summary>
    /// 游戏角色等级提升
    /// </summary>
    /// <param name="roleLevel">等级</param>
    public static void PlatformLevelUp(int roleLevel)
    {
        Hashtable table = new Hashtable();
        table.Add("roleLevel", roleLevel);
        anJavaObject.Call("PlatformLevelUp", table.toJson());
    }

    /// <summary>
    /// 选择大数据的调用
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="valueTable">服务器发回的数据功能</param>
    public static void PlatformDPIOSEvent(ENUM_PlatformDPIOSEvent eventType, Hashtable valueTable)
    {
        switch (eventType)
        {
            case ENUM_PlatformDPIOSEvent.appHeartbeat://心跳	公用，ios	应用心跳
                {

                }
                break;
            case ENUM_PlatformDPIOSEvent.appActivation://激活 公用，ios	应用启动的时候使用
                {
                    //只在第一次调用
                    if (PlayerPrefs.HasKey("DP_appActivation"))
                        return;
                    PlayerPrefs.SetInt("DP_appActivation", 1);
                    PlayerPrefs.Save();
                }
                break;
            case ENUM_PlatformDPIOSEvent.appStartup://启动 公用，android	应用启动的时候使用
                {

                }
                break;
            case ENUM_PlatformDPIOSEvent.createUser://创建用户 公用	当注册应用的时候调用--用户点击上一步的时候调用
                {

                }
                break;
            case ENUM_PlatformDPIOSEvent.onlineUser://登录用户	职业	当登录的时候调用
                {

                }
                break;
            case ENUM_PlatformDPIOSEvent.chargeOk://支付成功 公用	当支付成功的时候使用
                {

                }
                break;
            case ENUM_PlatformDPIOSEvent.chargeFailed:
                break;
            case ENUM_PlatformDPIOSEvent.PlatformPayForCoins:
            case ENUM_PlatformDPIOSEvent.PlatformGainCoins:
            case ENUM_PlatformDPIOSEvent.PlatformConsumeCoins:
            case ENUM_PlatformDPIOSEvent.PlatformConsumeForItems:
            case ENUM_PlatformDPIOSEvent.PlatformGainItems:
            case ENUM_PlatformDPIOSEvent.PlatformUseItems:
            case ENUM_PlatformDPIOSEvent.PlatformLeveluoTp:
                {
                    if (valueTable != null)
                    {
                        GetUserMessage(ref valueTable);
                    }
                }
                break;
            case ENUM_PlatformDPIOSEvent.createRole:
                break;
            case ENUM_PlatformDPIOSEvent.onlineRole:
                break;
            case ENUM_PlatformDPIOSEvent.payForCoins:
                break;
            case ENUM_PlatformDPIOSEvent.gainCoins:
                break;
            case ENUM_PlatformDPIOSEvent.consumeCoins:
                break;
            case ENUM_PlatformDPIOSEvent.consumeForItems:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 当下面几个接口调用的时候，添加玩家信息
    /// </summary>
    /// <param name="valueTable"></param>
    private static void GetUserMessage(ref Hashtable valueTable)
    {

        valueTable.Add("serverName", GameProData.Inst().ServerList.CurServer.id);
        valueTable.Add("roleName", GameProData.Inst().player.me.playerName);
        valueTable.Add("roleLevel", GameProData.Inst().player.me.level);
    }

    public static void Quit()
    {
        if (anJavaObject != null)
        {
            anJavaObject.Dispose();
        }
    }

    /// <summary>
    /// VR设备机型确认 GPU {200}
    /// </summary>
    /// <returns></returns>
    public static bool VRDeviceLimit()
    {
        string outMessage = null;

        int p = PhoneDevice.GetGraphicsLevel(ref outMessage);

        if (p < 3)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void PlatformCreateRole(string name)
    {
        if (anJavaObject != null)
        {
            anJavaObject.Call("PlatformCreateRole", name);
        }
    }



    public static void PlatformTKCustomEvent(PlatformTKCustomEvent eventIndex)
    {
        string key = "PlatformTKCustomEvent_" + eventIndex.ToString();
        //已经有了，则不调用
        if (PlayerPrefs.HasKey(key))
            return;
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
    }

    //打开排行榜
    /// <summary>
    /// 需要注意的是，setLeaderboardId，不是直接给该排行榜上传分数，而是把这个leaderboardId与一个ID的字符串关联起来，将来上传你的分数的时候，你是上传到某个ID对应的榜上而已。
    /// </summary>
    /// <param name="LeaderboardID"></param>
    public static void PlatFormGoogleGameOpenLeaderboard(string LeaderboardID)
    {
        anJavaObject.Call("PlatFormGoogleGameOpenLeaderboard", LeaderboardID);
    }

    //上传排行榜
    public static void PlatFormGoogleGameUpdateLeaderboardScore(string val)
    {
        anJavaObject.Call("PlatFormGoogleGameUpdateLeaderboardScore", val);
    }

    //解锁一个成就ID
    public static void PlatFormGoogleGameUnlockAchievements(string Acfuxianhievementsid)
    {
        if (Acfuxianhievementsid == string.Empty || Acfuxianhievementsid == "0")
        {
            return;
        }
        anJavaObject.Call("PlatFormGoogleGameUnlockAchievements", Acfuxianhievementsid);
    }

    //打开成就
    public static void PlatFormGoogleGameOpenAchievements()
    {
        anJavaObject.Call("PlatFormGoogleGameOpenAchievements");
    }

    public static void PlatformWebPay(bool value)
    {
        anJavaObject.Call("PlatFormWebPay", value);
    }

#region aboutmedia
    public static void PlatFormLogout()
    {
#if UNITY_EDITOR
#else
        anJavaObject.Call("PlatFormLogout");
#endif
    }

    public static void PlatFormFbShare(string value)
    {
#if UNITY_EDITOR
#else
        anJavaObject.Call("PlatFormFbShare", value);
#endif
    }

    public static void PlatFormFbLike()
    {
#if UNITY_EDITOR
#else
        anJavaObject.Call("PlatFormFbLike");
#endif
    }

    public static void PlatFormOpenEmail()
    { 
        anJavaObject.Call("PlatFormOpenEmail");
    }

    public static void PlatFormOpenFacebookFansPage()
    {
        anJavaObject.Call("PlatFormOpenFacebookFansPage");
    }

    public static void PlatFormOpenTwitter()
    {
        anJavaObject.Call("PlatFormOpenTwitter");
    }

    public static void PlatFormOpenInstagram()
    {
        anJavaObject.Call("PlatFormOpenInstagram");
    }

    public static void PlatFormOpenFacebookGroup()
    {
        anJavaObject.Call("PlatFormOpenFacebookGroup");
    }

    public static void PlatFormFacebookConnect()
    {
#if UNITY_EDITOR
#else
        anJavaObject.Call("PlatFormFacebookConnect");
#endif
    }

    public static void PlatFormFbInvite()
    {
#if UNITY_EDITOR
#else
        anJavaObject.Call("PlatFormFbInvite");
#endif
    }

    public static void PlatFormRate()
    {
        anJavaObject.Call("PlatFormRate");
    }

    public static void PlatFormToast(string value)
    {
        anJavaObject.Call("PlatFormToast", value);
    }


    public static void PlatformReplay(bool isopen)
    {
    }

    public static void PlatformOpenNDVideo(string value) 
    {
        anJavaObject.Call("PlatformOpenNDVideo", value);  
    }

    public static void PlatformGameCenter() {}

    public static void PlatFormBindedAccount()
    {
        Debug.LogError("PlatFormBindedAccount:"+GameStaticData.BindingErrorid);
        anJavaObject.Call("PlatFormBindedAccount", GameStaticData.BindingErrorid);
    }

    public static void PlatFormBindingAccount()
    {
        anJavaObject.Call("PlatFormBindingAccount");
    }

    public static void PlatFormSetDeviceId(int value)
    {
        anJavaObject.Call("setDeviceId", value);
    }

    public static void PlatFormGetDeviceId()
    {
        Debug.LogError("getDeviceId");
        anJavaObject.Call("getDeviceId");
    }

    public static void PlatformOpenWXLaunchMini(string value)
    {
        string[] strs = value.Split(':');
        if (strs.Length < 2)
        {
            Debug.LogError("send data is error! ###" + value);
            return;
        }
        int id = int.Parse(strs[1]);
        WxConfig wc = XmlsManager.Inst.wxConfigXToData.GetDataByID(id);
        if (wc == null)
        {
            Debug.LogError("wxConfig data! is error##############" + value);
            return;
        }
        bool ishaptt = false;
        StringBuilder sb = new StringBuilder();
        if (wc.path != "0")
        {
            sb.Append(wc.path);
        }
        ishaptt = wc.path.Contains("http");
        if (wc.playerID != "0")
        {
            sb.Append("&");
            sb.Append(wc.playerID);
            sb.Append(GameProData.Inst().player.me.playerID);
        }
        if (wc.playerName != "0")
        {
            sb.Append("&");
            sb.Append(wc.playerName);
            sb.Append(GameProData.Inst().player.me.playerName);
        }
        if (wc.registerTime != "0")
        {
            sb.Append("&");
            sb.Append(wc.registerTime);
            sb.Append(GameProData.Inst().player.me.canHasDebrisMaxCount);
        }
        Hashtable table = new Hashtable();
        table.Add("userName", wc.userName);
        table.Add("path", sb.ToString());
        table.Add("miniprogramType", wc.miniprogramType);
        anJavaObject.Call("PlatformOpenWXLaunchMini2", table.toJson());
    }
#endregion

    public static string PlatFormGetName(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetName", val);
        }
        return "null";
    }

    public static string PlatFormGetPhone(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetPhone", val);
        }
        return "null";
    }

    public static string PlatFormGetCpu(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetCpu", val);
        }
        return "null";
    }

    public static string PlatFormGetSSD(string val) {
        if (anJavaObject != null) {
            return anJavaObject.Call<string>("PlatFormGetSSD", val);
        }
        return "null";
    }

    public static string PlatFormGetCenter(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetPay", val);
        }
        return "null";
    }

    public static string PlatFormGetBoss(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetBoss", val);
        }
        return "null";
    }

    public static string PlatFormGetLanguage(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetATM", val);
        }
        return "null";
    }

    public static string PlatFormGetSocre(string val)
    {
        return PlatFormGetLog(val);
    }

    public static string PlatFormGetLog(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetLog", val);
        }
        return "null";
    }

    public static string PlatFormGetAndroid(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetAndroid", val);
        }
        return "null";
    }

    public static string PlatFormGetIos(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetIos", val);
        }
        return "null";
    }

    public static string PlatFormGetSymbian(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetSymbian", val);
        }
        return "null";
    }

    public static string PlatFormGetStart(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetStart", val);
        }
        return "null";
    }

    public static string PlatFormGetAPI(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetAPI", val);
        }
        return "null";
    }

    public static string PlatFormGetPlus(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetPlus", val);
        }
        return "null";
    }

    public static string PlatFormGetUpdate(string val)
    {
        if (anJavaObject != null)
        {
            return anJavaObject.Call<string>("PlatFormGetUpdate", val);
        }
        return "null";
    }
}

public class BigDataResult
{
    public BigDataType type;
    public CoinType coinType;
    public int num;
    public string itemName;
    public int itemNum;
    public string source;

    public override string ToString()
    {
        return string.Format("[BigDataResult type:{0}, coinType:{1}, num:{2}, itemName:{3}, itemNum:{4}, source:{5}]", type, coinType, num, itemName, itemNum, source);
    }
}
