/*
 * Decides after a socket error whether the connection is retried or the player is sent back to the
 * login scene.
 */
using UnityEngine;
using System.Net.Sockets;

namespace CS.Net
{
    public class SocketExceptionHandle
    {
        /// <summary>
        /// Static, so the retry count is shared by all instances.
        /// </summary>
        public static int Reconnect_count;

        public bool OnException(AppStart.AppReconnect reconnect, Socketerror error)
        {
            Debug.Log (string.Format("[SocketExceptionHandle ] {0}", error)); 
            if (error != null)
            {
                // Network down, unreachable or refused gives up at once; any other code is
                // retried, and the third in a row gives up. Example: three resets in a row return
                // true, true, then false.
                switch ((SocketError)error.id)
                {
                    case SocketError.NetworkDown:
                    case SocketError.NetworkUnreachable:
                    case SocketError.ConnectionRefused:
                        {
                            reconnect.LogoutToLoginScene();
                            Reconnect_count = 0;
                            return false;
                        }
                    case SocketError.ConnectionReset:
                    case SocketError.TimedOut:
                    default:
                        Reconnect_count++;
                        if (Reconnect_count > 2)
                        {
                            Reconnect_count = 0;
                            reconnect.LogoutToLoginScene();
                            return false;
                        }
                        break;
                }
            }
            // A null error also returns true.
            return true;
        }
    }
}
