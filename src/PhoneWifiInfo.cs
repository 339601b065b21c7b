/*
 * Shows only the network icon. It picks the icon from the Photon client's ping at Start, on each
 * GetNetworkType broadcast and every 5 seconds after that.
 */
using UnityEngine;
/// <summary>
/// 切磋结算窗口的WiFi显示控制组件
/// </summary>
public class PhoneWifiInfo : MonoBehaviour
{
    /// <summary>
    /// 网络连接图标
    /// </summary>
    public UISprite networkSp;
    public UILabel pingnumLab;
    public UILabel pingLab;
    #region 内部信息

    /// <summary>
    /// ping值
    /// </summary>
	private int Pingnum;

	/// <summary>
	/// 网络状态flag
	/// </summary>
	private string networkSpriteFlag = "lan";

    #endregion
    void Start ()
    {
        //5秒ping消息刷新一次
		InvokeRepeating ("OnGetNetwrokType", 5f, 5f);
		
        //网络类型消息监听
		Broadcast.BroadcastMsg.Instance.AddListener (PhonePlatformBattery.GetNetworkType.ToString (), OnGetNetwrokType);

        //初始化设置
		OnGetNetwrokType ();
    }
	
    void OnDestroy ()
    {
		// Releases the single listener that Start added, using the same key and handler.
		Broadcast.BroadcastMsg.Instance.ReleaseListener (PhonePlatformBattery.GetNetworkType.ToString (), OnGetNetwrokType);		
    }

    void OnGetNetwrokType ()
    {
        SetNetworkSp (PhotonTool.clinet.ping);
    }

    void SetNetworkSp (int pingValue)
    {
        // This uses the same integer scaling as PhonePlatformInfo: a ping of 30000 gives 300,
        // which selects the third icon.
        Pingnum = pingValue / 100;
		if (Pingnum <= 150) {
			networkSp.spriteName = "comm_1_icon_wifi_01";
		} else if (Pingnum > 150 && Pingnum <= 250) {
			networkSp.spriteName = "comm_1_icon_wifi_02";
		} else if (Pingnum > 250 && Pingnum <= 400) {
			networkSp.spriteName = "comm_1_icon_wifi_03";
		} else {
			networkSp.spriteName = "comm_1_icon_wifi_04";
		}
	}
}
