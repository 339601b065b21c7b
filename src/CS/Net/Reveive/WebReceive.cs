/*
 * Connects TcpReceive's handling to a WebProtocol socket: Init resets the ping record and binds
 * five socket events, and ConnectCallback, run once the link opens, restarts heartbeat timing and
 * sends the first login message for the server's type.
 */
using System;
using UnityEngine;

namespace CS.Net.Reveive
{
    public class WebReceive : TcpReceive
    {
        public WebReceive()
        {
        }

        public override void Init(CSSocket socekt)
        {
            this.ping.Clear();
            WebProtocol handler = socekt as WebProtocol;

            handler.onReceiveFinish = OnReceiveSocketFinish;
            handler.onDisconnect = OnDisconnectCallback;
            handler.onConnentCallback = ConnectCallback;
            handler.onClose = OnCloseCallback;
            handler.onException = OnException;
        }

        public override void ConnectCallback(NetState state, CSSocket socekt)
        {
            this.ping.Clear();
            this.heartSendTimeStamp = DateTime.UtcNow.Ticks;

            WebProtocol handler = socekt as WebProtocol;
            Debug.Log(string.Format("[ConnectCallback] {0} {1}", socekt, handler.serverType));

            // The hall server gets NetSend_1001 and a game server gets NetSendLandGameServer; any
            // other server type sends nothing. int.Parse throws if the channel text is not a
            // number.
            if (handler.serverType == ServerType.FishHallServer)
            {
                new NetSend_1001(PhonePlatformEvent.platform, PhonePlatformEvent.serveruid);
            }
            else if (handler.serverType == ServerType.GameServer)
            {
                new NetSendLandGameServer((uint) PhonePlatformEvent.platform, PhonePlatformEvent.serveruid,
                    int.Parse(PhonePlatformEvent.channel));
            }
            this.connectNum = 0;

        }

        public override void Heart(CSSocket socekt)
        {
            // Only logs; no heartbeat message is sent from here.
            Debug.Log("Heart >>>");
        }
    }
}
