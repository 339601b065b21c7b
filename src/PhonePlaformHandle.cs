/*
 * Persistent listener that subscribes to the platform event callbacks in Start and logs each one.
 * Login success and failure are also rebroadcast under their message names so other systems can
 * react. Events raised before Start runs reach none of these handlers.
 */
using UnityEngine;

public class PhonePlaformHandle : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The object survives scene loads, so the subscriptions made below stay in effect.
        DontDestroyOnLoad(gameObject);
        PhonePlatformEvent.onAppHomeCallback += AppHomeCallback;
        PhonePlatformEvent.onPowerCallback += PowerCallback;
        PhonePlatformEvent.onWifior4GCallback += Wifior4GCallback;
		PhonePlatformEvent.onLoginFailCallback += LoginFailCallback;
		PhonePlatformEvent.onLoginSuccessCallback += LoginSuccessCallback;
        PhonePlatformEvent.onPayCallback += PayCallback;
    }



    private void AppHomeCallback(bool isbackground)
    {
        CSDebug.Log(" AppHomeCallback : isbackground ( " + isbackground + " )");
    }

    private void PowerCallback(int value)
    {
        CSDebug.Log(" PowerCallback :" + value);
    }

    private void Wifior4GCallback(int value)
    {
        CSDebug.Log(" Wifior4GCallback :" + value);
    }

    private void PayCallback(string[] data)
    {
        CSDebug.Log(" PayCallback : " + ExtendLog.ToLog(data));
    }

    private void LoginFailCallback(string[] data)
    {
        CSDebug.Log(" LoginFailCallback : " + ExtendLog.ToLog(data));
        Broadcast.BroadcastMsg.Instance.Broadcast<string[]>(PhoneMessage.LoginFail.ToString(), data);
    }

    private void LoginSuccessCallback(string[] data)
    {
        CSDebug.Log(" LoginSuccessCallback");
		// The player ID is reset to 0 before the broadcast, so listeners handling the new login
		// see a cleared ID.
		GameProData.Inst().player.me.playerID = 0;
        Broadcast.BroadcastMsg.Instance.Broadcast<string[]>(PhoneMessage.LoginSuccess.ToString(), data);
    }



}
