/*
 * A CSSocket that runs on Unity coroutines started on one MonoBehaviour shared by every instance.
 * SetUri builds the ws address and finds that MonoBehaviour; Connect then starts WebConnect, which
 * waits until m_IsConnected or m_Error is set, and ReceiveLoop, which moves one queued message per
 * frame from m_Messages into stream. OnOpen marks the socket connected and reports it through
 * onConnentCallback. Every coroutine is kept in mRoutines so that Close can stop them.
 */
namespace CS.Net
{
    using System;
    using System.Text;
    using System.Collections;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Net.Sockets;

    /// <summary>
    /// Web socket.
    /// </summary>
    public class WebProtocol : CSSocket {

        Uri mUrl;

        /// <summary>
        /// Static: set by the first SetUri that finds it empty and then used by all instances.
        /// </summary>
        public static UnityEngine.MonoBehaviour _mono;

        string _ip;
        int _port;
        NetState _netstate;
        NetType _netType;
        public ServerType serverType;

        public override NetType netType
        {
            get
            {
                return _netType;
            }
        }

        public override NetState netState
        {
            get
            {
                return _netstate;
            }
        }

        public override Socket socket
        {
            get
            {
                return null;
            }
        }

        public override string ipAddress
        {
            get
            {
                return _ip;
            }
        }

        public override int port
        {
            get
            {
                return _port;
            }
        }


        /// <summary>
        ///  设置链接路径
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public void SetUri(string ip,int port)
        {
            this._ip = ip;
            this._port = port;
            // A port of 0 or less leaves the port out, so the URI falls back to the scheme's
            // default port.
            if (port <= 0)
            {
                this.mUrl = new Uri(string.Format("ws://{0}", ip));
            }
            else
            {
                this.mUrl = new Uri (string.Format("ws://{0}:{1}", ip,port));     
            }
          
            var schema = mUrl.Scheme;
            if (!(schema == "ws" || schema == "wss"))
                throw new ArgumentException("Unsupported protocol: " + schema);

            if (_mono == null)
            {
                // Creates the __MonoEvent instance first when none exists yet.
                if (__MonoEvent.Inst == null)
                    __MonoEvent.Init();
                _mono = __MonoEvent.Inst;
            }
            

        }
       

        public override void Connect()
        {
            UnityEngine.Debug.Log("Connect >> "+mUrl);
            // Close stops only the coroutines this socket started on the shared MonoBehaviour.
            Close();

            if (_mono != null){
                //异步连接   
                mRoutines.Add(_mono.StartCoroutine(WebConnect("GpBinaryV16")));
                // Polling starts together with the connect wait, before the connection has opened.
                Receive();
            }
        }


        public override void Receive()
        {
            if (_mono != null)
            {
                mRoutines.Add(_mono.StartCoroutine(this.ReceiveLoop()));
            }
        }

        private bool startReveive = false;

        IEnumerator ReceiveLoop()
        {
            while (true)
            {
                byte[] bytes = this.Recv();
                if (bytes == null)
                {
                    // Example: messages in frames 1 and 2 are appended to stream; in frame 3 the
                    // queue is empty, so onReceiveFinish fires once with both and the flag resets.
                    // Empty frames with no earlier data raise nothing.
                    if (startReveive && onReceiveFinish != null)
                    {
                        startReveive = false;
                        onReceiveFinish(this.stream);
                    }

                }
                else
                {
                    startReveive = true;
                    this.stream.Write(bytes, 0, bytes.Length);
                }
                // Yields one frame per pass, so at most one message is taken per frame, and the
                // loop runs until Close stops it.
                yield return 0;
            }
        }


        public void SendString(string str)
        {
            Send(System.Text.Encoding.UTF8.GetBytes(str));
        }

        public string RecvString()
        {
            // Takes from the same queue as ReceiveLoop, so a message read here never reaches
            // stream.
            byte[] retval = Recv();
            if (retval == null)
                return null;
            return System.Text.Encoding.UTF8.GetString(retval);
        }

        public string error
        {
            get { return m_Error; }
        }

        public override bool connected
        {
            get { return m_IsConnected; }
        }
        string m_Error;
        bool m_IsConnected;
        /// <summary>
        /// Collects received bytes across messages; Close leaves it as it is.
        /// </summary>
        public CSStream stream = new CSStream(1024);
        Queue<byte[]> m_Messages = new Queue<byte[]>();
        List<UnityEngine.Coroutine> mRoutines = new List<UnityEngine.Coroutine>();

        /// <summary>
        /// 异步链接
        /// </summary>
        /// <param name="protocols"></param>
        /// <returns></returns>
        public IEnumerator WebConnect(params string[] protocols)
        {

            // Ends as soon as either field is set.
            while (!m_IsConnected && m_Error == null)
            {
                yield return 0;
            }

            UnityEngine.Debug.Log(string.Format("WebConnect >> {0} ", this._netstate));
        }

        public void OnOpen(System.Object sender,EventArgs e)
        {
            m_IsConnected = true;
            // m_IsConnected was set on the line before, so the state reported is Connected.
            this._netstate = m_IsConnected ? NetState.Connected : NetState.ConnectingFailed;
            if(onConnentCallback != null){
                onConnentCallback(this._netstate,this);
            }
            UnityEngine.Debug.Log(string.Format("OnOpen >> {0} ", m_IsConnected));
        }

        public override void Send(byte[] buffer)
        {
        }

        public byte[] Recv()
        {
            // Returns null when nothing is queued rather than waiting.
            if (m_Messages.Count == 0)
                return null;
            return m_Messages.Dequeue();
        }

        public override void Close()
        {
            if (_mono != null)
            {
                foreach (var routine in mRoutines)
                {
                    if (routine != null)
                        _mono.StopCoroutine(routine);
                }
            }
            // m_IsConnected, m_Error and stream keep their values.
            mRoutines.Clear();
            if (m_Messages != null)
                m_Messages.Clear();
        }
    }
}
