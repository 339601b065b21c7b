using UnityEngine;

/// <summary>
/// Global events, management of global variables, mainly applied UnityActive interface
/// </summary>
public class __MonoEvent : MonoBehaviour
{
    public delegate void Callback();

    public Callback onApplicationQuit;

    private static __MonoEvent mInst;
    /// <summary>
    /// Null until Init has been called.
    /// </summary>
    public static __MonoEvent Inst
    {
        get
        {
            return mInst;
        }
    }

    /// <summary>
    /// Initialized in the application of the initial interface
    /// </summary>
    public static void Init()
    {
        // Kept across scene loads so queued network messages keep being handled.
        if (mInst == null)
        {
            GameObject curObj = new GameObject("__DonDestroy");
            mInst = curObj.AddComponent<__MonoEvent>();
            GameObject.DontDestroyOnLoad(curObj);
        }
    }

    public void Update()
    {
        // Handles at most one message per frame.
        if (NetMessageQ.Inst.Q.Count > 0)
        {
            lastMsg = NetMessageQ.Inst.Q.Dequeue();
            SwitchNetMessage(lastMsg);
        }
    }

    private NetMessage lastMsg;

    private void SwitchNetMessage(NetMessage msg)
    {
        switch (msg)
        {
            case NetMessage.Reconnect:
                {
                    // Refresh and empty out the message queue
                    NetMessageQ.Inst.Clear();
                    // The queue is cleared first, so pending messages are dropped and repeated
                    // Reconnect entries show no further prompts.
                    TipExpand.AddTipMsg(this, TipType.NetworkTips, new object[] { LanguageManager.GetText(LanguageKey.GAME_TIP_INTERNET_EXCEPTION), 0 },
                        PhotonTool.clinet.TcpReceive.ReconnectionCallback, null);
                }
                break;
        }
    }

    /// <summary>
    /// Application Exits
    /// </summary>
    private void OnApplicationQuit()
    {
        // Subscribers run before the log is saved and before the client is shut down.
        if (onApplicationQuit != null)
        {
            onApplicationQuit();
        }
        LogCollect.Inst.Save();
        PhotonTool.clinet.OnApplicationQuit();
    }
}
