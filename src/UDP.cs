// The UDP channel that error reports are sent on (UDP.Inst.Start/SendTo).
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Sends each text as one UTF-8 datagram to the address given to Start.
/// </summary>
public class UDP
{
    /// <summary>
    /// Single shared instance, made on first read of Inst and reused after that.
    /// </summary>
    private static UDP mInst;
    private UdpClient client;
    private IPEndPoint remote;

    public static UDP Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new UDP();
            }
            return mInst;
        }
    }

    /// <summary>
    /// Every call clears remote first. If the address fails to parse, SendTo drops everything until
    /// a later Start succeeds. Once created, the client is kept for all later calls, and the port
    /// defaults to 20000.
    /// </summary>
    public void Start(string ip, int port = 20000)
    {
        // Start and SendTo lock the same object, so a send never sees remote while Start is
        // changing it.
        lock (this)
        {
            remote = null;
            IPAddress address;
            if (IPAddress.TryParse(ip, out address))
            {
                remote = new IPEndPoint(address, port);
                if (client == null)
                {
                    client = new UdpClient(AddressFamily.InterNetwork);
                }
            }
        }
    }

    public void SendTo(string text)
    {
        lock (this)
        {
            // Returns without sending when Start has not set a target yet, or when the text is
            // null.
            if (client == null || remote == null || text == null)
            {
                return;
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                // Each text goes out whole as a single datagram and is never split. Send errors
                // are logged to the Unity console and not rethrown, so callers never see a
                // failure.
                client.Send(bytes, bytes.Length, remote);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        }
    }
}
