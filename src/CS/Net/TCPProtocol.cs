/*
 * Adds message tracking on top of CSSocketTCP. Send writes straight to the socket, while
 * SendToQueue holds messages in sendQ and sends them one at a time: ReadOneSenderToServer sends
 * one, and OnSendFinish, set as the base send-finished callback, pulls the next, with sendQrunning
 * marking that this chain is live. Messages with a nonzero receipt stay in sending until they are
 * marked complete or time out, and Loop releases them and raises onHeart. The locked object guards
 * both collections across the send, close and reconnect paths.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;

namespace CS.Net
{
    public class TCPProtocol : CSSocketTCP
    {

        /// <summary>
        /// The timer.
        /// </summary>
        protected Timer timer;
        /// <summary>
        /// The sendqueue.
        /// </summary>
        protected Queue<Sender> sendQ;
        /// <summary>
        /// The sending.
        /// </summary>
        protected List<Sender> sending;
        /// <summary>
        /// Lasts the identifier.
        /// </summary>
        protected Sender lastSender;

        /// <summary>
        /// The sendq running.
        /// </summary>
        protected bool sendQrunning = false;

        protected readonly object locked = new object();

        /// <summary>
        /// 服务器类型
        /// </summary>
        public ServerType serverType;

        public TimeOutCallback onTimeOut;

        public OnHeart onHeart;


        public TCPProtocol()
        {
            this.sendQ = new Queue<Sender>();
            this.sending = new List<Sender>();
            this.onSendCallback = new SendFinishCallback(this.OnSendFinish);
        }

        /// <summary>
        /// 链接
        /// </summary>
        public override void Connect()
        {
            // Refreshes interNetworkType from InterNetworkType before the base class connects.
            this.interNetworkType = this.InterNetworkType;
            base.Connect();
        }

        /// <summary>
        /// 主动断开连接
        /// </summary>
        public override void Disconnect ()
		{
			base.Disconnect ();
		}
		/// <summary>
		/// 关闭连接，结束异步socket
		/// </summary>
		public override void Close ()
		{
			// Pending and awaiting senders are dropped with the socket, under the same lock the
			// send paths use.
			lock(locked){
				base.Close ();
				this.sending.Clear ();
				this.sendQ.Clear ();
			}
		}

		#region 发送逻辑

		/// <summary>
		/// 发送消息
		/// </summary>
		/// <param name="identifiers"></param>
		/// <param name="bytes"></param>
		/// <param name="receipt"></param>
		public void Send(ushort identifiers,byte[] bytes,byte receipt = 0)
		{
            lock (locked) {
                // Only messages with a receipt are tracked; this path bypasses sendQ and goes out
                // at once, even while a queued chain is running.
                if (receipt != 0) {
				
                    Sender _sender = Sender.Create ();
                    _sender.content = bytes;
                    _sender.receipt = receipt;
                    _sender.identifiers = identifiers;
                    this.sending.Add (_sender);
                    // Reading content back stamps the send time, so the timeout checked in Loop
                    // counts from here.
                    bytes = _sender.content;
                }
                Brivabex.Console.Log(string.Format("send c++ identifier: {0} , legnth:{1}",identifiers, bytes.Length));
                this.Send (bytes);
            }
		}

        /// <summary>
        /// Send the specified bytes.
        /// </summary>
        /// <param name="bytes">Bytes.</param>
        public override void Send(byte[] bytes)
        {
            base.Send(bytes);
        }

        /// <summary>
        /// 发送到队列
        /// </summary>
        public virtual void SendToQueue(ushort identifiers, byte[] bytes, byte receipt = 0)
        {
            lock (locked)
            {
               
                Sender _sender = Sender.Create();
                _sender.content = bytes;
                _sender.receipt = receipt;
                _sender.identifiers = identifiers;
                this.sendQ.Enqueue(_sender);
            }
            // Called outside the lock; SenderQStart does nothing while a chain is already running,
            // since OnSendFinish will pick the new entry up.
            this.SenderQStart();
        }
        #endregion

        #region 重新连接

        public void Reconnect(DisconnectFinishCallback callback, bool clean)
        {
            lock (locked)
            {
                
                Debug.Log("Reconnect : " + System.DateTime.Now.ToString());

                // The callback is stored for the base disconnect handling; with clean the
                // collections are emptied now, and DisconnectCallback empties them again before
                // reconnecting.
                this.onDisconnect = callback;
                this.AsyncDisconnect();
                if (clean)
                {
                    this.sending.Clear();
                    this.sendQ.Clear();
                }
            }
        }

        protected override void DisconnectCallback(IAsyncResult ar)
        {
            base.DisconnectCallback(ar);
            // The flag is reset so SenderQStart can start a new chain on the fresh connection.
            this.sending.Clear();
            this.sendQ.Clear();
            this.sendQrunning = false;
            this.Connect();
        }
        #endregion
        #region 逻辑

        private void OnSendFinish(NetState state)
        {
            this.ReadOneSenderToServer();
        }

        protected void SenderQStart()
        {
            // With no connected socket nothing is sent; queued entries wait for the next
            // SendToQueue call.
            if (this.mSocket == null || this.mSocket.Connected == false || this.sendQrunning)
                return;
            this.ReadOneSenderToServer();
        }

        /// <summary>
        /// start a sender
        /// </summary>
        protected void ReadOneSenderToServer()
        {
            lock(locked){

                try
                {
                        // The flag stays true after a send until OnSendFinish calls back and finds
                        // the queue empty.
                        this.sendQrunning = true;
                        if (this.sendQ.Count > 0)
                        {
                            Sender _Sender = this.sendQ.Dequeue();
                            // Null entries are skipped; if only nulls were left the chain stops.
                            while (_Sender == null && this.sendQ.Count > 0)
                            {
                                _Sender = this.sendQ.Dequeue();
                            }
                            if (_Sender != null)
                            {
                                this.Send(_Sender.content);
                                // Receipt senders move to sending for Loop to reap; others go
                                // straight back to the pool.
                                if (_Sender.receipt != 0)
                                {
                                    this.sending.Add(_Sender);
                                }
                                else
                                {
                                    Sender._release(_Sender);
                                }
                            }
                            else
                            {
                                this.sendQrunning = false;
                            }
                        }
                        else
                        {
                            this.sendQrunning = false;
                        }
                }
                catch (System.Net.Sockets.SocketException e)
                {
                    this.sendQrunning = false;
                    // The flag is cleared so a later SendToQueue can restart the chain after the
                    // failure is reported.
                    this.Exception(NetState.ConnectingFailed, e);
                }
            }
        }
        #endregion

        #region loop
        int i;

        /// <summary>
        /// Heart the specified state.
        /// </summary>
        /// <param name="state">State.</param>
        protected void Loop(object state)
        {
            Debug.Log(">>>>>>>>>>>>>>>> Loop -> "+mNetState);
            //heart
            if (mNetState == NetState.Connected)
            {
                if (onHeart != null)
                {
                    onHeart(this);
                }
                //Sender
                if (sending != null)
                {
                    int count = sending.Count;
                    // i only advances past kept entries, and count drops with each removal, so
                    // RemoveAt never skips an item. A timed-out sender is flagged here and
                    // released on the next Loop call, so onTimeOut sees it while it is still in
                    // the list.
                    for (i = 0; i < count;)
                    {
                        if (sending[i].isComplete)
                        {
                            Sender _Sender = sending[i];
                            sending.RemoveAt(i);
                            Sender._release(_Sender);
                            count--;
                        }
                        else
                        {
                            if (sending[i].IsTimeOut)
                            {
                                sending[i].isComplete = true;
                                if(onTimeOut != null)
                                {
                                    onTimeOut(sending[i]);
                                }
                            }
                            i++;
                        }
                    }
                }
            }
        }

        #endregion
    }

}
