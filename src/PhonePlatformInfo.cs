/*
 * Keeps a network icon and a battery icon up to date. The network icon is chosen from the Photon
 * client's ping, and the battery icon from PhonePlatform.battery. Both refresh once in Start and
 * again on their broadcast messages, and the network icon also refreshes every 5 seconds through
 * InvokeRepeating. OnDestroy releases both broadcast listeners.
 */
using UnityEngine;

/// <summary>
/// 窗口的电池和网络显示控制组件
/// </summary>
public class PhonePlatformInfo : MonoBehaviour
{
	/// <summary>
	/// 网络连接图标
	/// </summary>
	public UISprite networkSp;

	/// <summary>
	/// 电池图标
	/// </summary>
	public UISprite batterySp;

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

		//电池消息监听
		Broadcast.BroadcastMsg.Instance.AddListener (PhonePlatformBattery.GetBatteryValue.ToString (), OnGetBatteryValue);

		//网络类型消息监听
		Broadcast.BroadcastMsg.Instance.AddListener (PhonePlatformBattery.GetNetworkType.ToString (), OnGetNetwrokType);

		//初始化设置
		OnGetBatteryValue ();
		// Both icons are set at once so they do not wait for the first broadcast or timer tick.
		OnGetNetwrokType ();
	}

	void OnDestroy(){
		Broadcast.BroadcastMsg.Instance.ReleaseListener (PhonePlatformBattery.GetBatteryValue.ToString (), OnGetBatteryValue);
		Broadcast.BroadcastMsg.Instance.ReleaseListener (PhonePlatformBattery.GetNetworkType.ToString (), OnGetNetwrokType);

	}

	void OnGetNetwrokType ()
	{
		SetNetworkSp (PhotonTool.clinet.ping);
	}

	void SetNetworkSp (int pingValue)
	{
		// The ping is divided by 100 using integer division before the bands are checked: 20000
		// gives 200, which is the second icon; any ping under 100 gives 0, which is the first.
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

	void OnGetBatteryValue ()
	{
		int vValue = PhonePlatform.battery;
		// The battery value is banded in steps of 20: 15 uses icon 05, 55 uses 03, and above 80
		// uses 01.
		if (vValue<=20) {
			batterySp.spriteName = "comm_1_icon_battery_05";
		} else if (vValue>20&&vValue<=40) {
			batterySp.spriteName = "comm_1_icon_battery_04";
		} else if (vValue>40&&vValue<=60) {
			batterySp.spriteName = "comm_1_icon_battery_03";
		} else if (vValue>60&&vValue<=80) {
			batterySp.spriteName = "comm1_icon_battery_02";
		} else {
			batterySp.spriteName = "comm_1_icon_battery_01";
		}
	}
}
