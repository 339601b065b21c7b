/*
 * Turns the byte stream of a TCP connection into dispatched messages and keeps that connection's
 * heartbeat. Init binds this object's methods as the TCPProtocol's callbacks, and from then on the
 * protocol drives it. OnReceiveSocketFinish cuts whole packets off the front of the received
 * stream and hands each to Options by identifier. Heart, when the protocol calls it, either sends
 * a heartbeat or closes a link that has dropped. The connect, close, disconnect and exception
 * callbacks reset the shared ping object and the heartbeat send stamp, HeartReceive marks a
 * heartbeat answered when Options sees a reply, and identifiers without a case in Options go on to
 * a TcpReceiveMulit.
 */
using System;
using System.Net.Sockets;
namespace CS.Net.Reveive
{
    /// <summary>
    /// Every callback is virtual, and Init binds them as method groups on this instance. The
    /// delegates handed to the protocol therefore call a subclass's overrides, so a subclass can
    /// change heartbeat, reconnection or dispatch behaviour without touching Init.
    /// </summary>
    public class TcpReceive : ObjDebug
    {
        /// <summary>
        /// Backing field for timeoutCode. It starts null and only the getter fills it, once the
        /// socketerror table can supply the entry with ID 10060.
        /// </summary>
        private Socketerror _timeoutCode;

        /// <summary>
        /// 超时
        /// </summary>
        protected Socketerror timeoutCode
        {
            get
            {
                // The lookup is lazy and retried. While the cache is null and the table exists,
                // every read calls GetDataByID again. A read made before XmlsManager has loaded
                // the table returns null and caches nothing.
                if (_timeoutCode == null && XmlsManager.Inst.socketerror != null)
                {
                    // Once a non-null entry is stored, it is kept for the life of this receiver; a
                    // later reload of the table does not refresh it.
                    _timeoutCode = XmlsManager.Inst.socketerror.GetDataByID(10060);
                }
                // Callers must allow for a null result. It comes back both before the table is
                // loaded and when the table has no entry for 10060.
                return _timeoutCode;
            }
        }

        /// <summary>
        /// heartSendTimeStamp below holds DateTime ticks (100-nanosecond units). It is set on
        /// connect, at each heartbeat interval in Heart, and on close. connectNum is set back to 0
        /// in ConnectCallback and is not incremented anywhere in this class.
        /// </summary>
        private System.Text.StringBuilder sb = new System.Text.StringBuilder();
        /// <summary>
        /// 发送心跳包的时间
        /// </summary>
        protected long heartSendTimeStamp;
        /// <summary>
        /// 发送重连次数
        /// </summary>
        protected int connectNum = 0;
        //心跳
        protected NetPing ping = new NetPing();
        /// <summary>
        /// 粘包
        /// </summary>
        protected NetPacket pack = new NetPacket();
        /// <summary>
        /// ping and pack are created once per receiver and reused across connections. The
        /// connection callbacks clear only ping. pack is emptied only through Clear; otherwise
        /// pack.Init in OnReceiveSocketFinish rebinds it to each received stream.
        /// </summary>
        protected NetBitStream bit = new NetBitStream();
        /// <summary>
        /// 心跳数据包
        /// </summary>
        public NetPing Ping
        {
            get { return ping; }
        }
        /// <summary>
        /// Second-level dispatcher. Options forwards to it every identifier that has no case of its
        /// own, with the same pack and length. Adding or removing a case in Options therefore
        /// decides which of the two handles that identifier.
        /// </summary>
        private TcpReceiveMulit mulit = new TcpReceiveMulit();

        /// <summary>
        /// All state comes from field initialisers. The receiver stays inert until Init binds it to
        /// a socket.
        /// </summary>
        public TcpReceive()
        {

        }

        /// <summary>
        /// Resets pack as well as ping. Init and the connection callbacks clear only ping, so this
        /// is the one call here that also empties the packet assembler.
        /// </summary>
        public void Clear()
        {
            ping.Clear();
            pack.Clear();
        }

        /// <summary>
        /// 连接初始化
        /// </summary>
        /// <param name="socekt"></param>
        public virtual void Init(CSSocket socekt)
        {
            // Heartbeat state is reset before the callbacks are attached. The first Heart or
            // HeartReceive on this socket then does not work from values left by a previous
            // connection.
            ping.Clear();
            // The socket must be a TCPProtocol. For any other CSSocket the as-cast yields null,
            // and the first assignment below throws NullReferenceException.
            var tcpProtocol = socekt as TCPProtocol;
            // Each handler is stored with =, replacing whatever the protocol held before, so a
            // protocol reports to one receiver only. Calling Init on another receiver with the
            // same socket detaches this one. ConnectCallbackFailed is not among the handlers bound
            // here.
            tcpProtocol.onReceiveFinish = OnReceiveSocketFinish;
            tcpProtocol.onDisconnect = OnDisconnectCallback;
            tcpProtocol.onHeart = Heart;
            tcpProtocol.onConnentCallback = ConnectCallback;
            tcpProtocol.onClose = OnCloseCallback;
            tcpProtocol.onException = OnException;
        }
        /// <summary>
        /// 发送/接收抛出异常
        /// </summary>
        /// <param name="error"></param>
        /// <param name="exception"></param>
        public virtual void OnException(NetState error, System.Net.Sockets.SocketException exception)
        {
            // SocketException.ErrorCode is used directly as the ID in the socketerror table. An
            // ErrorCode of 10060, for example, reads the same entry that timeoutCode caches. A
            // code with no entry yields null, which is still formatted into the log line and
            // passed to SetTipContent. The table must already be loaded, because
            // XmlsManager.Inst.socketerror is dereferenced directly on this path.
            var code = XmlsManager.Inst.socketerror.GetDataByID(exception.ErrorCode);
            Brivabex.Console.Log(string.Format("OnException = [{0}] {1}", error, code));
            // The next ConnectCallback therefore starts heartbeat bookkeeping from empty. The send
            // stamp is left unchanged until then.
            ping.Clear();
            AppStart.AppStartManager.Inst.SetTipContent(code);
        }



        /// <summary>
        /// 重新连接成功回调
        /// </summary>
        /// <param name="state"></param>
        /// <param name="socekt"></param>
        public virtual void ConnectCallback(NetState state, CSSocket socekt)
        {
            // A successful connect restarts heartbeat timing. ping is cleared and the send stamp
            // is set to the current UTC ticks, so Heart's interval test counts from this moment.
            // The first heartbeat follows only once the test's value exceeds ping.heartFps.
            ping.Clear();
            heartSendTimeStamp = DateTime.UtcNow.Ticks;
            // The socket must be a TCPProtocol here as well, since serverType is read from the
            // cast result.
            var tcpProtocol = socekt as TCPProtocol;

            Brivabex.Console.Log(string.Format("[ConnectCallback] {0} {1}",  socekt, tcpProtocol.serverType));
            // Only a game-server connection constructs a message here. After a login-server
            // connection the method goes straight on to resetting connectNum.
            if (tcpProtocol.serverType == ServerType.LoginServer)
            {
            }
            else if (tcpProtocol.serverType == ServerType.GameServer)
            {
                // PhonePlatformEvent.channel must hold a decimal integer string. Otherwise
                // int.Parse throws FormatException, ArgumentNullException or OverflowException,
                // and that exception leaves connectNum unreset.
                var sendLandGameServer = new NetSendLandGameServer((uint)PhonePlatformEvent.platform, PhonePlatformEvent.serveruid, int.Parse(PhonePlatformEvent.channel));
            }
            // connectNum returns to 0 only on this success path, after the game-server step above
            // has finished without throwing.
            connectNum = 0;
        }

        /// <summary>
        /// Empty virtual hook. Init does not bind it to the protocol, so it runs only when a
        /// subclass or other code calls it.
        /// </summary>
        public virtual void ConnectCallbackFailed(NetState state, CSSocket socekt)
        {
        }


        /// <summary>
        /// 掉线回调
        /// </summary>
        /// <param name="socekt"></param>
        public virtual void OnDisconnectCallback(CSSocket socekt)
        {
            // A drop is handled as a close first, through the virtual OnCloseCallback, so an
            // override of the close path also covers disconnects. The only extra work here is the
            // log line written afterwards.
            OnCloseCallback(socekt);
            Brivabex.Console.Log(string.Format("OnDisconnectCallback"));
        }
        /// <summary>
        /// 断开连接回调
        /// </summary>
        /// <param name="socekt"></param>
        public virtual void OnCloseCallback(CSSocket socekt)
        {
            // The send stamp is replaced by a value derived from the current ticks multiplied by
            // 10000000000, not by the tick count itself. Heart's interval test measures from this
            // value until Heart's branch runs and stores real ticks, or until ConnectCallback
            // restarts timing.
            heartSendTimeStamp = DateTime.UtcNow.Ticks * 10000000000;
            ping.Clear();
            Brivabex.Console.Log(string.Format("OnCloseCallback"));
        }
        /// <summary>
        /// 心跳
        /// </summary>
        /// <param name="socekt"></param>
        public virtual void Heart(CSSocket socekt)
        {
            // With no socket the method returns at once. The stamp, ping and the protocol's ping
            // field are all left as they are.
            if (socekt == null) return;
            // The interval test below compares __DateTime.GetTimeStampMs of the last send stamp
            // with ping.heartFps. With heartFps at 5000, a result of 5200 starts a new interval. A
            // result of 4800 does nothing except the ping copy at the end of the method.
            var tcpProtocol = socekt as TCPProtocol;
            //心跳包
            if (__DateTime.GetTimeStampMs(heartSendTimeStamp) > ping.heartFps)
            {
                // The stamp moves to now before the connection is checked. The next interval
                // therefore starts even when nothing is sent, either because the state is not
                // Connected or because the socket turns out to be down.
                heartSendTimeStamp = DateTime.UtcNow.Ticks;
                // UpdatePing runs and Success is set to false on each interval. HeartReceive sets
                // Success back to true when a 7022 or 7030 reply is dispatched, so Success stays
                // false for as long as the latest interval has had no reply.
                ping.UpdatePing();
                ping.Success = false;
                // Sending and the dead-link check happen only while the protocol's state is
                // Connected. In any other state an interval only restarts the stamp and updates
                // ping.
                if (tcpProtocol.netState == NetState.Connected)
                {
                    //链接已断开情况下
                    if (!tcpProtocol.socket.Connected)
                    {
                        // The protocol's state still says Connected, but its socket does not, so
                        // the protocol is closed first. Then the socketerror entry with ID 10058
                        // is shown as a tip, logged when it exists, and the console log is pushed
                        // to the web log server.
                        tcpProtocol.Close();
                        XmlsManager xml = XmlsManager.Inst;
                        // The table is dereferenced directly, so it must be loaded by the time a
                        // dropped link is detected.
                        var code = xml.socketerror.GetDataByID(10058);
                        AppStart.AppStartManager.Inst.SetTipContent(code);
                        // SetTipContent above receives the entry even when it is null; only the
                        // log call checks for null.
                        if (code != null)
                            Brivabex.Console.Log(code.ToString());
                        Brivabex.Console.ToWebLogServer();
                    }
                    else
                    {

                        // The heartbeat goes out by constructing NetSendHeartBeatToServer with 0.
                        // The replies that HeartReceive handles arrive through Options as
                        // identifier 7022 or 7030.
                        new NetSendHeartBeatToServer(0);
                        Brivabex.Console.Log("NetSendHeartBeatToServer");
                    }
                }
            }
            // The protocol's ping field is refreshed from ping.pingValue on every call that gets
            // past the null-socket check, not only on intervals when a heartbeat is sent.
            if (tcpProtocol != null)
                tcpProtocol.ping = ping.pingValue;
        }



        /// <summary>
        /// 返回心跳包
        /// </summary>
        public virtual void HeartReceive()
        {

            // Runs for each dispatched 7022 or 7030 packet, before that packet's message object is
            // built. It refreshes the NetPing's own timestamp and marks the outstanding heartbeat
            // as answered; Heart's next interval sets Success back to false.
            ping.RefreshTimeStamp();
            ping.Success = true;
            if (__DateTime.GetTimeStampMs(ping.receiveTimeStamp) < 1000)
            {
            }
            // The receive stamp is written last, in DateTime ticks. The GetTimeStampMs comparison
            // just above therefore sees the time of the previous reply, not this one.
            ping.receiveTimeStamp = DateTime.UtcNow.Ticks;
        }

        public virtual void ReconnectionCallback(object param)
        {
            // Teardown works from the network outward. Queued messages are cleared first, then the
            // Photon client is closed and PhotonNetwork disconnected. Only then is the player
            // logged out and the login scene load started.
            NetMessageQ.Inst.Clear();
            PhotonTool.clinet.Close();
            PhotonNetwork.Disconnect();
            GameRunningData.Instance.Logout();
            GameRunningData.Instance.LoadLevelAsync("LoginScence");
            // Server selection starts again after logout, so the player picks a game server
            // afresh: the windows, the main menu's flag and the state are reset as at a logout.
            CSUI.Core.UIManager.GetInstance().ClearAllWindow();
            AppStart.AppStartManager.Inst.reconnect._loadMainMenu = false;
            AppStart.AppStartManager.Inst.state = AppStart.AppState.StartSelectGameServer;
            // This call comes last, so it runs with the flag and state already set just above.
            AppStart.AppStartManager.Inst.OnStartRunningSelevtGameServer();
        }

        /// <summary>
        /// 在同一个TCP连接里面ping是一个消息包头，是一个不包含负载的数据报。
        /// </summary>
        /// <param name="stream"></param>
        public virtual void OnReceiveSocketFinish(CSStream stream)
        {
            // pack is rebound to the stream the protocol has just filled, and the loop handles
            // each whole packet at the front of it. Bytes the loop does not remove stay in the
            // stream, since nothing else in this method takes them out.
            pack.Init(stream);
            int pos = 0;
            // isIntact is read again before each pass, after the previous packet's bytes have been
            // removed. The loop ends as soon as what remains at the front is not a whole packet.
            while (pack.isIntact)
            {

                // Identifier and length are read before dispatch, so the finally block knows how
                // many bytes to drop even when the handler throws. len is a ushort, so a packet as
                // reported by GetLength is at most 65535 bytes.
                ushort uid = pack.GetIdentifier();
                ushort len = pack.GetLength();
                string msg = string.Format("identifiers [UID={0} , count={1}, length={2}, Position={3}]", uid, pos, len, pack.Stream.Position);
                Brivabex.Console.Log(msg);
                // A handler exception is caught and written with UnityEngine.Debug.LogException.
                // It ends neither this loop nor the receive callback, so later packets in the same
                // stream are still dispatched.
                try
                {
                    Options(pack, uid, len);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
                finally
                {
                    // Removing len bytes from the front is what advances the loop, since nothing
                    // else inside it changes the stream. If GetLength reports 20 and then 30 for
                    // two buffered packets, the first pass drops 20 bytes and the 30-byte packet
                    // moves to the front for the second pass. Handlers must be done with their
                    // bytes when they return, because those bytes are gone afterwards.
                    pack.Stream.Remove(0, len);
                }
            }
        }

        /// <summary>
        /// 协议包（多协议可接收一个包）
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="length"></param>
        protected virtual void Options(NetPacket pack, ushort uid, Int32 length)
        {
            // The identifier alone chooses the handler. Each case constructs the matching message
            // type, mostly from the shared pack, and keeps no reference to it. Cases that only
            // break drop the packet, whose bytes OnReceiveSocketFinish removes anyway. Any
            // identifier without a case goes to mulit.Option in the default branch.
            switch (uid)
            {
                #region 特殊操作
                // 0 is accepted and ignored here, so it never reaches mulit.
                case 0:
                    break;
                // Both heartbeat replies run HeartReceive before building their message. The
                // shared ping is already marked answered when the message is constructed.
                case 7022://服务器返回的心跳包
                    HeartReceive();
                    new NetReceiveHeartBeatToClient(pack);
                    break;
                // 7030 is answered at once by constructing NetSendHeartBeatCallbackServer with 1.
                // Unlike 7022, the pack is not passed on.
                case 7030:
                    HeartReceive();
                    new NetSendHeartBeatCallbackServer(1);
                    break;
                // Receiving identifier 1 leads to constructing NetSendChatServer with no
                // arguments. Nothing is read from the pack here.
                case 1:
                    new NetSendChatServer();
                    break;
                                // 4 only clears GameProData and builds no message. Its bytes still
                                // go through the removal in OnReceiveSocketFinish.
                                case 4:				
					GameProData.Inst().Clear();
					break;
                #endregion
                // #region markers only group cases for the editor and do not affect dispatch, so a
                // case can sit in any region. Each identifier can appear only once, because C#
                // rejects duplicate case labels.
                case 12214:
                    new NetReceiveTQFightPeople(pack);
                    break;
                #region 登录服
                // 2 and 3 are dropped without a handler. Having cases keeps them from reaching
                // mulit.Option.
                case 2://点击断线重连
                    break;
                case 3://点击进入游戏
                    break;
                case 1002://角色基础数据
                    new NetReceive_1002(pack);
                    break;
                case 1012://登录服返回 app版本信息
                    new NetAppVersionInfor(pack);
                    break;
                case 1014://登录服返回 IOSApp 下载地址
                    new NetIOSDownLoadAddress(pack);
                    break;
                case 1016://登录服返回 安卓app 下载地址
                    new NetAndroidDownLoadAddress(pack);
                    break;
                case 1018://登录服返回 C#端资源更新 下载地址
                    new NetClientResDownLoad(pack);
                    break;
                case 1020://登录服返回 版本信息
                    new NetReceiveVersionInfo(pack);
                    break;
                case 1032://服务器列表
                    new NetServerListInfor(pack);
                    break;
                case 1034://新服务器列表
                    new NewServerListInfo(pack);
                    break;
                #endregion
                #region gameserver
                case 8202://服务返回玩家聊天消息
                    new NetReceiveChatServer(pack);
                    break;
                case 1802://服务器返回角色登录游戏返回码
                    new NetReceiveLoginGameToCode(pack);
                    break;
                case 7880://禁言状态
                    new NetReceiveChatProhibitState(pack);
                    break;
                case 6882://服务器返回 开始游戏
                    new NetReceiveStartGameTo(pack);
                    break;
                case 1044://登录服务器成功 以及创建角色而后服务器返回的消息
                    new NetReceiveLoginSuccess(pack);
                    break;
                // 7026 is answered by constructing NetSendGameGuard. The pack is not passed, so
                // nothing of this packet is read here.
                case 7026://发送游戏校验
                    new NetSendGameGuard();
                    break;
                case 7006://服务器返回玩家离线时 游戏内玩家信息数据
                    new NetReceiveOfflineLocalPlayer(pack);
                    break;
                case 7002://服务器返 进入落地服
                    new NetReceiveLandGameServer(pack);
                    break;
                case 7102://服务器返回  是否有角色
                    new NetReceiveIsHasRole(pack);
                    break;
                case 7104://服务器返回 创建角色返回消息
                    new NetReceiveCreateRole(pack);
                    break;
                case 7106://服务器返回  名字是否可用
                    new NetReceiveCheckNameIsOk(pack);
                    break;
                case 7004://服务器返回  角色基础数据
                    new NetReceiveRoleBasicData(pack);
                    break;
                case 7008://服务器发送一次性补全数据
                    new NetReceivePlayerInfoComplete(pack);
                    break;
                case 6884://服务器返回 周冠变化
                    new NetReceiveRaidReborns(pack);
                    break;
                case 7202://服务器返回 玩家枪械数据
                    new NetReceiveSomeoneGunData(pack);
                    break;
                case 6102://服务器返回  创建房间
                    new NetReceiveCreateRoom(pack);
                    break;

                case 12324://天勤赛季统计排名
                    new NetReceiveTQSeasonInfo(pack);
                    break;
                case 8802://服务器返回 购买商品
                    new NetReceiveBuyItemCo(pack);
                    break;
                case 6106://服务器返回  离开房间
                    new NetReceiveLeaveRoom(pack);
                    break;
                case 9202://服务器返回  有人进入房间
                    new NetReceiveSomeoneIntoRoom(pack);
                    break;
                case 9204://服务器返回  有人离开房间
                    new NetReceiveSomeoneLeaveRoom(pack);
                    break;
                case 6006://服务器返回  房间信息
                    new NetReceiveRoomInfo(pack);
                    break;
                case 14904://服务器返回  房间信息
                    new NetReceiveEsApplyToRoom(pack);
                    break;
                case 9252://服务器返回  房间列表
                    new NetReceiveRoomListData(pack);
                    break;
                case 7108://服务器返回玩家钻石数量
                    new NetReceivePlayerDiamond(pack);
                    break;
                case 7110://服务器返回玩家金币数量
                    new NetReceivePlayerGold(pack);
                    break;
                case 7114://服务器返回玩家荣誉数量
                    new NetReceivePlayerHonor(pack);
                    break;
                case 7836://服务器返回玩家首冲
                    new NetReceiveFirstRecharge(pack);
                    break;
                case 7838://80元礼包奖品
                    new NetReceiveGetGunReward(pack);
                    break;
                case 7840://80元礼包奖品结果
                    new NetReceiveGetGunRewardResult(pack);
                    break;
                case 7262://服务器返回玩家战力
                    new NetReceivePlayerPower(pack);
                    break;
                case 7222://服务器返回玩家道具数量
                    new NetReceivePropData(pack);
                    break;
                case 7224://服务器返回玩家购买道具
                    new NetReceiveBuyProp(pack);
                    break;





                case 7204://服务器返回删除枪械
                    new NetReceiveGunDelete(pack);
                    break;
                case 14914://服务器返回 ES开始匹配
                    new NetReceiveEsStartMatchGoGame(pack);
                    break;
                case 9908://服务器返回 减少耐久
                    new NetReceiveDurableToDeduct(pack);
                    break;
                case 7206://服务器返回 枪械刷新
                    new NetReceiveGunRefresh(pack);
                    break;
                case 7240:
                    new NetReceiveCardBuffRefresh(pack);
                    break;
                case 7210://服务器返回 枪械耐久修理成功
                    new NetReceiveDurableRepairByGold(pack);
                    break;
                // 7212 has a case but no handler, so it is dropped rather than forwarded to mulit.
                case 7212://服务器返回 一键枪械耐久修理是否成功
                    break;
                case 7272://服务器返回落地首冲数据
                    new NetReceiveLandingPrize(pack);
                    break;
                case 7274://服务器返回领取落地奖励
                    new NetReceiveGetLandingPrize(pack);
                    break;
                case 7278://服务器返回活动落地奖励开启状态
                    new NetReceiveActivityLandingPrizeOpen(pack);
                    break;
                case 7282://服务器返回制式商店商品
                    new NetReceiveWinStoreGunData(pack);
                    break;
                case 7806://服务器返回商品列表
                    new NetReceiveShopDataList(pack);
                    break;
                case 7800://服务器返回商常刷新
                    new NetReceiveClearShopList(pack);
                    break;
                case 8824://服务器返回 签到信息数据 ,  当天的签到信息数组
                    new NetReceiveQiandaoSetFirst(pack);
                    break;
                case 7284://服务器返回距离下次金币卡池倒计时(秒)
                    new NetReceiveGoldDrawTime(pack);
                    break;
                case 7286://服务器返回招募金币是否免费
                    new NetReceiveGoldDrawFree(pack);
                    break;
                case 7288://服务器返回距离下次钻石卡池倒计时(秒)
                    new NetReceiveDiamondDrawTime(pack);
                    break;
                case 7290://服务器返回招募钻石是否免费
                    new NetReceiveDiamondDrawFree(pack);
                    break;
                case 7292://服务器返回随机礼包的奖品数据
                    new NetReceiveDrawResult(pack);
                    break;
                case 7302://服务返回玩家枪械组列表
                    new NetReceiveGunGroupData(pack);
                    break;
                case 8962://服务返回玩家枪械组数据
                    new NetReceiveGunsGroupData(pack);
                    break;
                case 7304://服务返回玩家使用枪械组成功
                    new NetReceiveGunGroupDartaSuccess(pack);
                    break;
                case 7324://服务器返回邮箱邮件信息
                    new NetReceiveMail(pack);
                    break;
                case 7326://服务器返回领取邮件的奖励
                    new NetReceiveGetMailReward(pack);
                    break;
                case 7328://服务器返回删除邮件成功
                    new NetReceiveClearAllMail(pack);
                    break;
                case 7320://服务器返回读取邮件成功
                    new NetReceiveMailRead(pack);
                    break;
                case 7330://服务器返回一键领取邮件附件成功 如果成功则返回奖励
                    new NetReceiveGetAllMailReward(pack);
                    break;
                case 7332://服务器返回邮箱客服邮件信息
                    new NetReceiveMailService(pack);
                    break;
                case 7338://服务器返回客服邮件详情
                    new NetReceiveMailServiceInfo(pack);
                    break;
                case 7334://服务器返回阅读了客服邮件
                    new NetReceiveMailServiceRead(pack);
                    break;
                case 7336://服务器返回客服邮件列表
                    new NetReceiveMailServiceList(pack);
                    break;
                case 7340://服务器返回最新邮件
                    new NetReceiveMailNew(pack);
                    break;
                case 7342:
                    //设置好友是否请求加好友
                    new NetReceiveSetIsAddFriend(pack);
                    break;
                case 7344:
                    //添加玩家到黑名单
                    new NetReceiveAddToBlackList(pack);
                    break;
                case 7346:
                    //从黑名单删除玩家
                    new NetReceiveDeletedFromBlackList(pack);
                    break;
                case 7362:
                    //添加好友
                    new NetReceiveAddFriend(pack);
                    break;
                case 7348:
                    //通知请求加好友
                    new NetReceiveSomeoneAddYouToFriend(pack);
                    break;
                case 7350:
                    //同意请求加好友
                    new NetReceiveAgreedSomeoneAddFriend(pack);
                    break;
                case 7352:
                    //拒绝加好友
                    new NetReceiveRefusedSomeoneAddFriend(pack);
                    break;
                case 7358:
                    //删除好友
                    new NetReceiveDeletedFriend(pack);
                    break;
                case 7370:
                    //通知被删除好友
                    new NetReceiveDeletedByOther(pack);
                    break;
                case 7356:
                    //他人通过了好友申请
                    new NetReceiveAddFriendByOther(pack);
                    break;
                case 7372:
                    //好友列表基本信息
                    new NetReceiveFriendListInfo(pack);
                    break;
                case 7380:
                    //黑名单列表信息
                    new NetReceiveBlackListInfo(pack);
                    break;
                case 7374:
                    //好友是否在线
                    new NetReceiveFriendIsOnline(pack);
                    break;
                case 7384:
                    //好友聊天
                    new NetReceiveFriendChat(pack);
                    break;
                case 7386:
                    //删除好友聊天
                    new NetReceiveDeletedFriendChat(pack);
                    break;

                // A kick notice is left to its message object. This class neither closes the
                // socket nor clears ping in response.
                case 7830:
                    // 服务器返回被踢下线数据
                    new NetReceivePlayerKick(pack);
                    break;

                case 7898:
                    new NetReceiveJunBeiLuckBuy(pack);
                    break;
                case 7404:
                    // 服务器返回获得商城数据列表
                    new NetReceiveShopData(pack);
                    break;
                case 7402:
                    // 服务器返回购买商城数据结果
                    new NetReceiveShopBuyGoods(pack);
                    break;
                case 7414:
                    // 服务器返回兑换商品结果
                    new NetReceiveExchangeCoin(pack);
                    break;
                case 7416:
                    // 服务器返回金币、钻石数量
                    new NetReceiveESportCoin(pack);
                    break;
                case 7482:
                    // 服务器返回大逃杀战果
                    new NetReceiveFightReport(pack);
                    break;
                case 8972:
                    // 服务器返回新抽奖轮盘数据
                    new NetReceiveRanageByFireNew2(pack);
                    break;
                case 7452:
                    // 服务器返回兑换道具
                    new NetReceiveExchangeGet(pack);
                    break;
                case 2026:
                    // 服务器返回战局奖励
                    new NetReceiveFightReward(pack);
                    break;
                case 7454:
                    // 服务器返回小礼包开启
                    new NetReceiveExchangeIsOpen(pack);
                    break;
                case 7492: ;
                    // 服务器返回玩家等级和经验
                    new NetReceivePlayerLevelAndExp(pack);
                    break;
                case 7622:
                    // 服务器返回玩家积分信息
                    new NetReceivePlayerPVPData(pack);
                    break;
                case 7624:
                    // 服务器返回玩家PVE信息
                    new NetReceivePlayerPVEData(pack);
                    break;
                // 7626 is likewise dropped without a handler.
                case 7626:
                    // 服务器返回玩家绝地求生PVE信息
                    break;
                case 7502:
                    // 服务器返回任务数据
                    new NetReceiveTaskData(pack);
                    break;
                case 7504:
                    // 服务器返回任务数据
                    new NetReceiveTaskDeleted(pack);
                    break;
                case 7506:
                    // 服务器返回领取任务奖励
                    new NetReceiveGetTaskPrize(pack);
                    break;
                case 7514:
                    // 服务器返回服务器时间戳
                    new NetReceiveSTime(pack);
                    break;
                case 7512:
                    // 服务器返回刷新随机任务
                    new NetReceiveRefreshMission(pack);
                    break;
                case 7214:
                    // 服务器返回枪械组装是否成功
                    new NetReceiveWeaponLoadFit(pack);
                    break;
                // 7406 is also dropped here with no handler.
                case 7406:
                    // 客户端发送 请求购买商城数据结果
                    break;
                case 8892:
                    //获取对方申请添加好友列表
                    new NetReceiveApplyAddsFriendOther(pack);
                    break;
                case 7408:
                    //神秘商店购买商品
                    new NetReceiveBuyMydravivoGoods(pack);
                    break;
                case 7410:
                    //商店免费刷新商品界面
                    new NetReceiveRefreshShopByFree(pack);
                    break;
                case 7412:
                    //商店钻石刷新商品界面
                    new NetReceiveRefreshShopByDiamond(pack);
                    break;
                case 7522:
                    // 服务器返回任务数据
                    new NetReceiveAccessories(pack);
                    break;
                case 7216:
                    // 服务器返回拆除是否成功
                    new NetReceiveUninstallFit(pack);
                    break;
                case 7526:
                    // 服务器返回配件合成计划
                    new NetReceiveAccessoriesSynthetic(pack);
                    break;
                #endregion
                #region ESport
                case 1036:
                    //IOS独立服务器列表
                    new NetReceiveIOSServerlist(pack);
                    break;
                case 4000:
                    //好友设置回复
                    new NetReceiveFriendSetting(pack);
                    break;
                case 4002:
                    //添加好友
                    new NetReceiveAddFriendList(pack);
                    break;
                case 4004:
                    //删除好友返回
                    new NetReceiveRemoveFriendData(pack);
                    break;
                case 8832:
                    //一键领取所有邮件附件成功 返回物品
                    new NetReceiveMailRewardAll(pack);
                    break;
                case 4006:
                    //添加黑名单成功
                    new NetReceiveAddBlackData(pack);
                    break;
                case 4008:
                    //删除黑名单成功
                    new NetReceiveRemoveBlackData(pack);
                    break;
                case 4010:
                    //好友申请添加成功
                    new NetReceiveFriendApplyData(pack);
                    break;
                case 4012:
                    //删除好友申请成功
                    new NetReceiveRemoveFriendApplyData(pack);
                    break;
                // 4014 constructs the same NetReceiveFriendIsOnline type as 7374 above, so the two
                // identifiers get the same handling.
                case 4014:
                    //好友是否在线
                    new NetReceiveFriendIsOnline(pack);
                    break;
                case 4016:
                    //好友聊天
                    new NetReceiveFriendChatData(pack);
                    break;
                case 4018:
                    //好友系统界面是否显示红点
                    new NetReceiveFriendServiceRedPoint(pack);
                    break;
                case 4102:
                    //设置好友是否可以申请添加
                    new NetReceiveFriendSettingReturn(pack);
                    break;
                case 4104:
                    //他人申请添加好友
                    new NetReceiveApplyAddFriendOther(pack);
                    break;
                case 4106:
                    //拒绝他人添加好友
                    new NetReceiveRefusedApplyAdd(pack);
                    break;
                case 4108:
                    //同意他人添加好友
                    new NetReceiveAgreeApplyAdd(pack);
                    break;
                case 4110:
                    //其他人同意添加你为好友
                    new NetReceiveOtherAgreeAddYou(pack);
                    break;
                case 4112:
                    //删除好友
                    new NetReceiveDeleteFriend(pack);
                    break;
                case 4114:
                    //其他人删除你的好友
                    new NetReceiveDeleteFriendByOther(pack);
                    break;
                case 4116:
                    //添加其他人到黑名单
                    new NetReceiveAddOtherToBlack(pack);
                    break;
                case 4118:
                    //删除其他
                    new NetReceiveDeleteOtherFromBlack(pack);
                    break;
                case 8922:
                    //国服创建房间
                    new NetReceiveCreateRoomCh(pack);
                    break;
                case 4124:
                    //好友查询
                    new NetReceiveSearchFriend(pack);
                    break;
                case 4126:
                    //关注
                    new NetReceiveFollowFriend(pack);
                    break;

                case 4128:
                    //好友上下线
                    new NetReceiveFriendOnline(pack);
                    break;

                #endregion
                #region 公会
                case 3102:
                    // 服务器返回创建公会
                    new NetReceiveCreateTeam(pack);
                    break;
                case 3104:
                    // 服务器返回解散公会
                    new NetReceiveDeleteTeam(pack);
                    break;
                case 3004:
                    // 服务器返回公会数据
                    new NetReceiveTeamData(pack);
                    break;
                case 3008:
                    // 服务器返回公会成员变化
                    new NetReceiveTeamUserCountChange(pack);
                    break;
                case 3016:
                    // 服务器返回公会活跃排名
                    new NetReceiveGuildActiveRank(pack);
                    break;
                case 3002:
                    // 服务器返回公会宣言变化
                    new NetReceiveTeamNoticeUpdate(pack);
                    break;
                case 3022:
                    // 服务器返回申请列表变化
                    new NetReceiveTeamMemberJoinReq(pack);
                    break;
                case 3024:
                    // 服务器返回申请列表删除
                    new NetReceiveTeamMemberJoinRemove(pack);
                    break;
                case 3108:
                    // 服务器返回改变公会宣言是否成功
                    new NetReceiveTeamUpdateNoticeResult(pack);
                    break;
                case 3106:
                    // 服务器返回改变公会宣言是否成功
                    new NetReceiveTeamLevelUpdate(pack);
                    break;
                case 3204:
                    // 服务器返回同意加入公会是否成功
                    new NetReceiveTeamAgreeMemberJoin(pack);
                    break;
                case 3206:
                    // 服务器返回拒绝加入公会是否成功
                    new NetReceiveTeamRejectMemberJoin(pack);
                    break;
                case 3308:
                    // 服务器返回公会转让会长
                    new NetReceiveTeamSwapCaptain(pack);
                    break;
                case 3302:
                    // 服务器返回公会删除成员
                    new NetReceiveTeamDeleteMember(pack);
                    break;
                case 3306:
                    // 服务器返回公会任命委员
                    new NetReceiveTeamAppointMember(pack);
                    break;
                case 3304:
                    // 服务器返回公会退出
                    new NetReceiveTeamExit(pack);
                    break;
                case 3110:
                    // 服务器返回扩充公会成员返回
                    new NetReceiveTeamExpandMember(pack);
                    break;
                case 3202:
                    // 服务器返回加入公会返回是否成功
                    new NetReceiveJoinTeam(pack);
                    break;
                case 3044:
                    // 服务器返回公会成员数据
                    new NetReceiveTeamMemberData(pack);
                    break;
                case 7264:
                    // 服务器返回公会会长改变
                    new NetReceiveTeamMemberUavChange(pack);
                    break;
                case 3046:
                    // 服务器返回公会成员变化
                    new NetReceiveTeamMemberRemove(pack);
                    break;
                case 3042:
                    // 服务器返回清除公司成员数据
                    new NetReceiveTeamMemberClear(pack);
                    break;
                case 3048:
                    // 服务器返回成员数据发送完成
                    new NetReceiveteamMemberDataOver(pack);
                    break;
                case 3006:
                    // 服务器返回清除公会
                    new NetReceiveTeamClear(pack);
                    break;
                case 3032:
                    // 服务器返回有请求公会变化从请求列表加入公会
                    new NetReceiveTeamHasReqTeamAdd(pack);
                    break;
                case 3034:
                    // 服务器返回有请求公会变化从请求列表移除公会
                    new NetReceiveTeamHasReqTeamRemove(pack);
                    break;
                case 3014:
                    // 服务器返回请求有推荐公会发生变化
                    new NetReceiveGuildRecommend(pack);
                    break;
                case 3012:
                    // 服务器返回搜索公会
                    new NetReceiveGuildSearch(pack);
                    break;
                // The type built for 3114 has a NetSend name, but it is constructed from the
                // received pack like the receive types around it.
                case 3114:
                    // 服务器返回搜索公会结果
                    new NetSendGuildSearchResult(pack);
                    break;
                case 3122:
                    // 服务器返回验证公会宣言
                    new NetReceiveGuildStatementResult(pack);
                    break;
                case 3026:
                    // 服务器返回请求公会宣言内容是否合法
                    new NetReceiveGuildStatement(pack);
                    break;
                case 3126:
                    // 服务器返回验证公会急募通告
                    new NetRceceiveGuildAbleResult(pack);
                    break;
                case 3118:
                    // 服务器返回验证公会急募通告
                    new NetReceiveGuildActiveRankResult(pack);
                    break;
                case 3128:
                    // 服务器返回验证公会图标
                    new NetReceiveGuildIconLock(pack);
                    break;
                case 3028:
                    // 服务器返回急募通告是否合法
                    new NetRceceiveGuildAble(pack);
                    break;
                case 3130:
                    // 服务器返回验证工会名字
                    new NetRceceiveGuildReName(pack);
                    break;
                case 3030:
                    // 服务器返回验证工会名字是否合法
                    new NetRceceiveGuildNewName(pack);
                    break;
                case 3112:
                    // 服务器返回公会条款发生变化
                    new NetRceceiveGuildTermResult(pack);
                    break;
                case 3010:
                    // 服务器返回公会条款发生变化
                    new NetRceceiveGuildTerm(pack);
                    break;
                case 3124:
                    // 服务器返回公会图标发生变化
                    new NetReceiveGuildIconResult(pack);
                    break;
                case 3020:
                    // 服务器返回公会图标发生变化
                    new NetReceiveGuildIcon(pack);
                    break;
                case 3322:
                    // 服务器返回公会日志
                    new NetReceiveGuildLogBook(pack);
                    break;
                case 7704:
                    // 服务器返回系统公会周广播
                    new NetReceiveGuildPropaganda(pack);
                    break;
                case 7702:
                    // 服务器返回公会广播结果
                    new NetReceiveGuildPropagandaResult(pack);
                    break;
                // 7716 has no statements of its own and falls through to 7718, so both identifiers
                // build NetReceiveRaidPropaganda.
                case 7716://服务器返回团队周广播
                case 7718:
                    new NetReceiveRaidPropaganda(pack);
                    break;
                case 7608:
                    // 服务器返回pve战斗结果
                    new NetReceivePveFightReward(pack);
                    break;
                case 7606:
                    // 服务器返回进入相同pve战斗
                    new NetReceivePveInto(pack);
                    break;
                case 7602:
                    // 服务器返回枪神PVE数据
                    new NetReceivePveData(pack);
                    break;
                case 7642:
                    // 服务器返回服务器配置
                    new NetReceiveUpdateServerValue(pack);
                    break;
                case 7610:
                    // 服务器返回PVE奖励
                    new NetReceivePveReward(pack);
                    break;
                case 11002:
                    // 服务器返回遗产列表
                    new NetReceiveRankListDay(pack);
                    break;
                case 11008:
                    // 服务器返回奖励列表
                    new NetReceiveRankListGrid(pack);
                    break;
                case 11006:
                    // 服务器返回竞技场列表
                    new NetReceiveRankListSports(pack);
                    break;
                case 11016:
                    // 服务器返回战力列表
                    new NetReceiveRankListConsume(pack);
                    break;
                case 7668:
                    // 服务器返回其他玩家数据
                    new NetReceiveGetOtherPlayerData(pack);
                    break;
                case 7672:
                    // 服务器返回系统公告
                    new NetReceiveAnnouncement(pack);
                    break;
                case 7438:
                    // 服务器返回读物品到背包
                    new NetReceiveGetGoodItem(pack);
                    break;
                case 7298:
                    // 服务器返回小礼包首次购买
                    new NetReveiveSamllBagGoad(pack);
                    break;
                case 7682:
                    // 服务器返回公共频道消息
                    new NetReceivePublicChat(pack);
                    break;
                case 7694:
                    // 服务器返回世界频道消息
                    new NetReceiveHornChat(pack);
                    break;
                case 7698:
                    // 服务器返回钻石世界频道消息
                    new NetReceiveHornChatDiamond(pack);
                    break;
                case 7684:
                    // 服务器返回公会频道消息
                    new NetReceiveTeamChat(pack);
                    break;
                // 7688 builds two message objects from the same pack, NetReceiveNewPublicChat
                // first and then NetReceivePublicChatMessage. Both are constructed before
                // OnReceiveSocketFinish removes the packet's bytes.
                case 7688:
                    // 服务器返回公会频道消息
                    new NetReceiveNewPublicChat(pack);
                    new NetReceivePublicChatMessage(pack);
                    break;
                case 7696:
                    // 服务器返回世界频道消息
                    new NetReceiveHornChatMessage(pack);
                    break;
                case 7700:
                    // 服务器返回钻石世界频道消息
                    new NetReceiveHornChatDiamondMessage(pack);
                    break;
                // 7690 likewise builds two objects from the same pack, NetReceiveTeamChatMessage
                // before NetReceiveNewTeamChat.
                case 7690:
                    // 服务器返回公会频道消息
                    new NetReceiveTeamChatMessage(pack);
                    new NetReceiveNewTeamChat(pack);
                    break;
                case 7692:
                    // 服务器返回私聊频道消息
                    new NetReceivePerChatMessage(pack);
                    break;
                case 7024://返回玩家ip 端口
                    new NetReceivePhoton(pack);
                    break;
                case 6014://服务器走入好友
                    new NetReceiveInviteFriend(pack);
                    break;
                case 6122://服务器返回走入好友结果
                    new NetReceiveInviteFriendState(pack);
                    break;
                case 7740://服务器增加了活动 
                    new NetReceiveAddActivity(pack);
                    break;
                case 7742://服务器减少活动 
                    new NetReceiveRemoveActivity(pack);
                    break;
                case 7750://服务器返回可否领取基金 
                    new NetReceiveActivityShow(pack);
                    break;
                case 7034://服务器返回是否充值开服活动 
                    new NetReceiveActivityRecharge(pack);
                    break;
                case 7752://服务器返回活动奖励列表数据 
                    new NetReceiveActivityRewardData(pack);
                    break;
                case 7754://服务器返回是否有活动数据 
                    new NetReceiveActivityDataResult(pack);
                    break;
                case 7764://服务器返回是否领取活动奖励 
                    new NetReceiveActivityRewardGetResult(pack);
                    break;
                case 7762://服务器返回活动进度数据
                    new NetReceiveActivityRewardProgress(pack);
                    break;
                case 7462://服务器返回是否有签到活动
                    new NetReceiveActivityDailyInfo(pack);
                    break;
                case 7464://服务器返回签到结果
                    new NetReceiveActivityDailyMsg(pack);
                    break;
                case 7036://服务器返回玩家VIP等级
                    new NetReceivePlayerVIPLv(pack);
                    break;
                case 7038://服务器返回玩家月卡时间
                    new NetReceiveMonthCard(pack);
                    break;
                case 7040://服务器返回开启VIP返回
                    new NetReceiveVipActivation(pack);
                    break;
                case 7046://服务器返回背包解锁
                    new NetReceivePlayerPackageUnlock(pack);
                    break;
                case 7012://服务器返回玩家改名结果
                    new NetReceiveActivationCode(pack);
                    break;
                case 5002://服务器返回我请求的契约赛队伍数据 
                    new NetReceiveQualifyingTeam(pack);
                    break;

                case 5004://服务器返回删除请求组队 
                    new NetReceiveRemoveQualifyingTeam(pack);
                    break;
                case 5006://服务器返回匹配契约赛组队返回匹配单人是否成功 
                    new NetReceiveMatchQualifyingPerson(pack);
                    break;
                case 5012://服务器返回匹配契约赛组队返回匹配队伍聊天信息 
                    new NetReceiveQualifyingChatTeam(pack);
                    break;
                case 12212://服务器返回天勤赛组队返回匹配队伍聊天信息 
                    new NetReceiveTeamQualifyingChatTeam(pack);
                    break;
                case 12128://服务器返回快速加入房间
                      new NetReceiveQTeamRankList(pack);
                    break;
                case 5014://服务器返回匹配契约赛组队返回匹配队伍是否成功 
                    new NetReceiveMatchQualifyingTeam(pack);
                    break;
                case 5016://服务器返回匹配契约赛组队 准备时间
                    new NetReceiveQualifyingReadyTime(pack);
                    break;
                case 8942://国服首冲返回
                    new NetReceiveInviteFriendCn(pack);
                    break;
                case 5008://服务器返回匹配契约赛  准备下线信息
                    new NetReceiveReadyMsg(pack);
                    break;
                case 5010://服务器返回匹配契约赛 返回队伍未准备成离线 
                    new NetReceiveNotReadyMsgTeam(pack);
                    break;
                case 5302://服务器返回契约赛组队 获取逃跑时间 
                    new NetReceiveQualifyingEscapeTime(pack);
                    break;
                case 5304://服务器返回玩家竞技场状态
                    new NetReceiveQualifyingPlayerState(pack);
                    break;
                case 5306://服务器返回玩家下线时匹配信息
                    new NetReceiveOfflineRemindEnterQualifyingGame(pack);
                    break;
                case 5220://服务器返回契约赛进入对战中  
                    new NetReceiveQualifyingEnterFight(pack);
                    break;
                case 5352://服务器返回契约赛下线玩家
                    new NetReceiveOfflineRemindSelectEnterResult(pack);
                    break;
                case 5400://服务器返回荣誉商店数据
                    new NetReceiveHonorShopData(pack);
                    break;
                case 5402://服务器返回荣誉商店兑换
                    new NetReceiveHonorShopBuy(pack);
                    break;
                case 5404://服务器返回荣誉商店刷新
                    new NetReceiveHonorShopRefresh(pack);
                    break;

                case 5102://服务器返回创建契约赛队伍是否成功 自己ID  队伍名字 
                    new NetReveiveCreateQualyfingTeam(pack);
                    break;
                case 5104://服务器返回玩家离开契约赛队伍是否成功
                    new NetReceiveLeaveQualifyingLeftTeam(pack);
                    break;
                case 5106://服务器返回队长是否成功踢出契约赛队员
                    new NetReceiveKickQualifyingTeam(pack);
                    break;

                case 5108://服务器返回契约赛组队 队员是否准备
                    new NetReceiveReadyQualifyingTeam(pack);
                    break;
                case 5110://服务器返回契约赛组队 队员是否取消准备
                    new NetReceiveNotReadyQualifyingTeam(pack);
                    break;
                case 5112://服务器返回契约赛队长是否匹配
                    new NetReceiveQualifyingMatchTeam(pack);
                    break;
                case 5114://服务器返回契约赛组队 队员聊天
                    new NetReceiveChatQualifyingTeam(pack);
                    break;
                case 5116://服务器返回契约赛队长邀请玩家是否成功 邀请方
                    new NetReceiveInviteQualifyingTeam(pack);
                    break;
                case 5310://返回契约赛一周荣誉数据
                    new NetReceiveQualifyingWeekHonorData(pack);
                    break;
                case 5018://服务器返回契约赛被玩家拒绝邀请
                    new NetReceiveQualifyingBeRefusedInvite(pack);
                    break;
                case 5020://服务器返回契约赛匹配信息 
                    new NetReceiveQualifyingMatchInfo(pack);
                    break;
                case 5022://服务器返回契约赛匹配超时
                    new NetReceiveQualifyingMatchTimeOut(pack);
                    break;
                case 5118://服务器返回契约赛同意被邀请入队
                    new NetReceiveAcceptedInviteQualifyingTeam(pack);
                    break;
                case 5120://服务器返回契约赛取消匹配是否成功 
                    new NetReceiveQualifyingCancleMatch(pack);
                    break;
                case 5308://服务器返回积分信息
                    new NetReceiveQualifyingScoreData(pack);
                    break;
                case 5222://服务器返回契约赛, 爆头一次
                    new NetReceiveQualifyingHeadShot(pack);
                    break;
                case 5224://服务器返回契约赛战局结束
                    new NetRecevieQualifyingFinishResult(pack);
                    break;
                case 5300://服务器返回 契约赛游戏数据
                    new NetReceiveQualifyingGameData(pack);
                    break;
                case 5312://服务器返回 契约赛游戏数据
                    new NetReceiveTeamQualifyingGameData(pack);
                    break;
                case 5552://服务器返回 请求契约赛玩家信息
                    new NetReceiveQualifyingPlayerInfo(pack);
                    break;

                case 6104://服务器返回  加入房间
                    new NetReceiveJoinRoom(pack);
                    break;
                case 6002://服务器返回  房间频道列表
                    new NetReceiveRefreshChanel(pack);
                    break;
                case 6004://服务器返回  房间号列表
                    new NetReceiveRefreshRoom(pack);
                    break;
                case 7480://服务器返回  空投数量
                    new NetReceivePlayerParadropNum(pack);
                    break;
                case 7058://服务器返回  空投数量
                    new NetReceiveFightResultRemain(pack);
                    break;
                case 7474://服务器返回 空投列表
                    new NetReceiveParadropData(pack);
                    break;
                case 7476://服务器返回清空奖励
                    new NetReceiveCleanParadrop(pack);
                    break;
                case 7478://服务器返回奖励
                    new NetReceiveGetParadropData(pack);
                    break;
                case 6120://服务器返回 游戏开始
                    new NetReceiveStarGame(pack);
                    break;
                case 6116://服务器返回  准备
                    new NetReceiveSetReady(pack);
                    break;
                case 6118://服务器返回 取消准备
                    new NetReceiveSetCancel(pack);
                    break;
                case 6008://服务器返回 添加用户到游戏房间
                    new NetReceiveAddUserByRoom(pack);
                    break;
                case 6010://服务器返回  房间删除玩家
                    new NetReceiveDelUserByRoom(pack);
                    break;
                case 6012://服务器返回房间更改玩家
                    new NetReceiveChangeUserByRoom(pack);
                    break;
                case 6016://服务器返回  玩家聊天
                    new NetReceiveChatByRoom(pack);
                    break;
                case 6124://服务器返回 玩家跑到前台
                    new NetReceivePlayerChat(pack);
                    break;
                case 6018://服务器返回 房间更改
                    new NetReceiveRoomInfoChange(pack);
                    break;
                case 6020://服务器返回俄罗斯轮盘倒计时
                    new NetReceiveCountDown(pack);
                    break;
                case 6022://服务器返回战局结算
                    new NetReceiveFightInfoReturn(pack);
                    break;
                case 6024://服务器返回  匹配超时
                    new NetReceiveMatchTimeOut(pack);
                    break;
                case 6026://服务器返回  房间剔除
                    new NetReceiveMatchRoomBeKicked(pack);
                    break;
                case 8882://服务器返回领取签到
                    new NetReceiveGetCheckLandingPrize(pack);
                    break;
                case 6028://服务器返回  机器人人数
                    new NetReceiveRobotList(pack);
                    break;
                case 6130://服务器返回 取消开始游戏
                    new NetReceiveCancelStartGame(pack);
                    break;
                case 7832://服务器返回被禁言数据
                    new NetReceivePlayerGag(pack);
                    break;
                case 7884://服务器返回聊天公会等级限制
                    new NetReceiveChatLevelLimit(pack);
                    break;
                // A Photon disconnect notice from the server only constructs its message. This
                // receiver's ping and send stamp are not touched, unlike the socket disconnect
                // path through OnDisconnectCallback.
                case 2114://服务器返回 服务器photon发来的掉线通知
                    new NetReceivePhotonDisconnect(pack);
                    break;
                case 6132://服务器返回  修改地图
                    new NetReceiveSetModelMap(pack);
                    break;
                case 6134://服务器返回 设置平衡
                    new NetReceiveSetBalance(pack);
                    break;
                case 6136://服务器返回更改战队
                    new NetReceiveChangeTroops(pack);
                    break;
                case 6138://服务器返回 一键进房
                    new NetReceiveQuickJoinRoom(pack);
                    break;
                case 10002://服务器返回投票踢人数据
                    new NetReceiveStartKickSomeoneData(pack);
                    break;
                case 10004://服务器返回参与踢人数据
                    new NetReceiveParticipateKickSomeoneData(pack);
                    break;
                case 10006://服务器返回 自己被踢
                    new NetReceiveSelfBeKick(pack);
                    break;
                case 10008://服务器返回 看着被踢
                    new NetReceiveKeepOffBeKick(pack);
                    break;

                case 10102://服务器返回发起踢人
                    new NetReceiveStartKickSomeone(pack);
                    break;
                case 10104://服务器返回参与踢人
                    new NetReceiveParticipateKickSomeone(pack);
                    break;
                case 7306://服务器返回VIP碎片兑换数量
                    new NetReceiveVIPExp(pack);
                    break;
                case 6140://服务器返回 是否过了匹配时间
                    new NetReceiveIsMatchingEnter(pack);
                    break;
                case 6202://服务器返回 确认进入倒计时
                    new NetReceiveEnterMatching(pack);
                    break;
                case 6204://服务器返回玩家是否确认
                    new NetReceiveLeaveMatching(pack);
                    break;
                case 6222://服务器返回匹配到房间列表
                    new NetReceiveMatching(pack);
                    break;
                case 6226://服务器返回匹配到房间列表
                    new NetReceiveMatching8(pack);
                    break;
                case 7572://服务器返回 玩家单个任务完成
                    new NetReceiveSingleMissionComplete(pack);
                    break;
                case 7578://服务器返回所有任务完成奖励
                    new NetReceiveBestFall(pack);
                    break;
                case 7122://服务器返回 无人机强化是否成功
                    new NetReceiveUavStrengthen(pack);
                    break;
                case 7124://服务器返回 无人机进阶是否成功
                    new NetReceiveUavAdvanced(pack);
                    break;
                case 7130://服务器返回无人机改造
                    new NetReceiveUavRemodel(pack);
                    break;
                case 7126://服务器返回 物品移除
                    new NetReceiveItemRemove(pack);
                    break;
                case 7570://服务器返回 解锁任务
                    new NetReceiveUnlockMission(pack);
                    break;
                case 6224://服务器返回匹配取消返回
                    new NetReceiveUnMatching(pack);
                    break;
                case 7042://服务器返回装备强化是否成功
                    new NetReveiveExchangeClickGold(pack);
                    break;
                case 7044://服务器返回装备强化信息
                    new NetReceiveExchangeClickGoldInfo(pack);
                    break;
                // 7436 falls through to 7442, so both build NetReceiveRanageByFire.
                case 7436:
                case 7442://服务器返回 抽奖结果    HC 可增加RC
                    new NetReceiveRanageByFire(pack);
                    break;
                case 7430://服务器返回 抽奖次数
                    new NetReceiveGashponLuckData(pack);
                    break;
                case 7294://服务器返回 抽奖次数
                    new NetReceiveGashponSelectList(pack);
                    break;
                case 7434://服务器返回 抽奖数据
                    new NetReceiveRanageServerData(pack);
                    break;
                case 7440://服务器返回 抽奖数据新
                    new NetReceiveRanageServerDataNew(pack);
                    break;
                case 11004://信息获取
                    new NetReceivePlayerfightInfo(pack);
                    break;
                case 7444://服务器返回 抽奖次数
                    new NetReceiveRanageServerLuckCount(pack);
                    break;
                case 7446://服务器返回 水果机
                    new NetReceiveSlotMachineInfo(pack);
                    break;
                case 7448://服务器返回 进入水果机界面
                    new NetReceiveSlotMachine(pack);
                    break;
                case 11010://服务器返回契约赛 排名数据
                    new NetReceiveQualifyingRankData(pack);
                    break;
                case 11012://服务器返回契约赛 排名数据
                    new NetReveivePlayerQualifyingFightInfo(pack);
                    break;
                case 7014://服务器返回玩家改名
                    new NetReceivePlayerChangeName(pack);
                    break;
                case 11014://服务器返回契约赛排名平过
                    new NetReceiveClearPlayerQualifyingTaoPao(pack);
                    break;
                case 7228://服务器返回道具使用
                    new NetReceiveUseItemData(pack);
                    break;
                case 7230://服务器返回道具使用
                    new NetReceiveUseItemExData(pack);
                    break;
                case 7236://服务器返回空投解锁
                    new NetReceiveUavSkillUnlock(pack);
                    break;
                case 7238://服务器返回设置空投技能
                    new NetReceiveUavSkillSetting(pack);
                    break;
                case 8812://服务器返回获取积分对应物品
                    new NetReceiveGetTaskScore(pack);
                    break;
                #endregion
                #region 契约赛队队伍
                case 12002://服务器返回我的契约赛玩家数据
                    new NetReceiveQualifyingTeamPersonal(pack);
                    break;
                case 12004://服务器返回申请加入契约赛队伍玩家信息
                    new NetReceiveApplyQualifyingTeamPlayerInfo(pack);
                    break;
                case 12006://服务器返回邀请加入契约赛队伍玩家信息
                    new NetReceiveInviteQualifyingTeamPlayerInfo(pack);
                    break;
                case 12102://服务器返回创建契约赛队伍是否成功
                    new NetReceiveCreateQualifyingTeam(pack);
                    break;
                case 12104://服务器返回解散契约赛队伍
                    new NetReceiveDisbandQualifyingTeam(pack);
                    break;
                case 12106://服务器返玩家加入契约赛队伍是否成功 自己进入队伍
                    new NetReceiveQualifyingTeamJoin(pack);
                    break;
                case 12108://服务器返回玩家退出契约赛队伍
                    new NetReceiveQualifyingTeamQuit(pack);
                    break;
                case 12110://服务器返回契约赛队长踢出队伍
                    new NetReceiveQualifyingTeamkick(pack);
                    break;
                case 12112://服务器返回队伍荣誉变动
                    new NetReceiveQualifyingTeamHonor(pack);
                    break;
                case 12114://服务器返回队伍名字变动
                    new NetReceiveQualifyingTeamName(pack);
                    break;
                case 12116://服务器返回玩家申请加入契约赛队伍是否成功
                    new NetReceiveApplyQualifyingTeamJoin(pack);
                    break;
                case 12118://服务器返回玩家同意玩家加入契约赛队伍是否成功 出让方 与接受方共用此协议
                    new NetReceiveAcceptQualifyingTeamJoin(pack);
                    break;
                case 12120://服务器返回玩家拒绝玩家加入契约赛队伍是否成功
                    new NetReceiveDenyQualifyingTeamJoin(pack);
                    break;
                case 12122://服务器返回玩家邀请玩家加入契约赛队伍是否成功
                    new NetReceiveInvitePlayerJoinTeam(pack);
                    break;
                case 12124://服务器返回搜索契约赛队伍结果
                    new NetReceiveSearchQualifyingTeam(pack);
                    break;
                case 12126://服务器返回推荐契约赛队伍
                    new NetReceiveRecommendQTeam(pack);
                    break;
                case 12010://服务器返回有玩家离开 移除邀请玩家列表
                    new NetReceivePlayerLeaveInviteList(pack);
                    break;
                case 12008://服务器返回有玩家离开 移除玩家队伍
                    new NetReceivePlayerLeaveTeam(pack);
                    break;
                case 7834://服务器返回 6元充值是否可领取
                    new NetReceiveAbleRecharge(pack);
                    break;
                case 7842://服务器返回是否首次开VR
                    new NetReceiveIsPlayerActiveVR(pack);
                    break;
                case 7844://服务器返回是否首次开VR奖励
                    new NetReceivePlayerActiveVR(pack);
                    break;
                case 12200://服务器返回天勤房间信息
                    new NetReceiveQTeamRoomInfo(pack);
                    break;
                case 12204://服务器返回天勤离开房间信息
                    new NetReceiveQTeamLeaveRoomInfo(pack);
                    break;
                case 12206://服务器返回天勤战斗信息
                    new NetReceiveQTeamFightInfo(pack);
                    break;
                case 12208://服务器返回天勤邀请房间信息
                    new NetReceiveQTeamInviteRoomInfo(pack);
                    break; 
                case 12210://服务器返回天勤预备状态信息
                    new NetReceiveQTeamRoomReady(pack);
                    break;
                case 12302://天勤服务器返回创建房间信息
                    new NetReceiveQTeamCreateRoom(pack);
                    break;
                case 12304://服务器返回天勤进入房间
                    new NetReceiveQTeamEnterRoom(pack);
                    break;
                case 12306://服务器返回天勤离开房间
                    new NetReceiveQTeamLeaveRoom(pack);
                    break;
                case 12308://服务器返回天勤房间踢人
                    new NetReceiveQTeamKickPlayer(pack);
                    break;
                case 12310://服务器返回邀请玩家天勤身份玩家
                    new NetReceivePlayerInviteQTeam(pack);
                    break;
                case 12312://服务器返回玩家预备状态
                    new NetReceivePlayerQTeamReady(pack);
                    break;
                case 12314://服务器返回玩家取消预备状态
                    new NetReceivePlayerQTeamCancelReady(pack);
                    break;
                case 12316://服务器返回玩家开始战斗
                    new NetReceivePlayerStartQTeam(pack);
                    break;
                case 12318://服务器返回天勤匹配模式回复
                    new NetReceiveQTeamSetMode(pack);
                    break;
                case 7470://服务器返回天勤是否可以开始战斗
                    new NetReceiveQTeamGetPlayerStart(pack);
                    break;
                case 7472://服务器返回天勤回血回金钱
                    new NetReceiveFightResultDoubltRew(pack);
                    break;
                case 7250://服务器返回礼包数据
                    new NetReceiveShopGiftData(pack);
                    break;
                case 7048://服务器返回问卷调查情况
                    new NetReceiveGetQuestionInfo(pack);
                    break;
                case 7050://服务器返回问题回复成功
                    new NetReceiveQuestionAnswer(pack);
                    break;
                case 7052://服务器返回问卷调查领取奖励
                    new NetReceiveQuestionGetReward(pack);
                    break;
                case 7516://服务器返回领取充值累计任务
                    new NetReceiveChargeTaskCzilGet(pack);
                    break;
                case 7054://服务器返回游戏创建天数
                    new NetReceiveGameCreateDays(pack);
                    break;
                case 7208:
                    //服务器返回头像购买结果 
                    new NetReveiveBuyPortrait(pack);
                    break;
                case 7060:
                    //服务器返回市场数据
                    new NetReceiveMarketInfo(pack);
                    break;
                case 7062:
                    //服务器返回钻石购买成功
                    new NetReceiveGetMarketRmbItem(pack);
                    break;
                case 7064:
                    //服务器返回直购钻石道具成功
                    new NetReceiveBuyDiamond(pack);
                    break;
                case 7846:
                    //服务器返回因为破坏规则被锁主界面
                    new NetReveiveTacticsOnOff(pack);
                    break;
                case 7854:
                    //服务器返回分享奖励是否可领取
                    new NetReveiveShareOnOff(pack);
                    break;
                case 7850:
                    //服务器返回twitch分享消息
                    new NetReceiveTwitch(pack);
                    break;
                case 7908:
                    //服务器返回神秘商店购表数据
                    new NetReceiveGashapon(pack);
                    break;
                case 7864:
                    //服务器返回google推完成
                    new NetReceiveGooglePlay(pack);
                    break;
                case 14002:
                    //服务器返回总决赛列表数据
                    new NetReceiveESportsMatchInfos(pack);
                    break;
                case 14006:
                    //服务器返回电子竞技奖励配置
                    new NetReceiveESportsMatchDetail(pack);
                    break;
                case 14004:
                    //服务器返回 总决赛规则
                    new NetReceiveGetESMatchRule(pack);
                    break;
                case 14010:
                    //服务器返回 是否成功参加总决赛
                    new NetReceiveApplyESports(pack);
                    break;
                case 14012:
                    //服务器返回 回复玩家退赛结果
                    new NetReceiveESWithdraw(pack);
                    break;
                case 14100:
                    //服务器返回 玩家当前积分
                    new NetReceiveESportsCurrScore(pack);
                    break;
                case 14102:
                    //服务器返回 购买积分是否成功
                    new NetReceiveESportsBuyScore(pack);
                    break;
                case 14106:
                    //服务器返回 查看总决赛战力排名
                    new NetReceiveESportsBattleInfo(pack);
                    break;
                case 14024:
                    //服务器返回 开始今天比赛
                    new NetReceiveESStartMatch(pack);
                    break;
                case 14040:
                    //服务器返回 总决赛获取奖励参评人数、天排名
                    new NetReceiveESRank(pack);
                    break;
                case 14014:
                    //服务器返回 创建者进入总决赛
                    new NetReceiveESInto(pack);
                    break;
                case 14034:
                    //服务器返回 回复结算奖励
                    new NetReceiveESGetReward(pack);
                    break;
                case 7232:
                    //服务器返回 总决赛代币兑换枪神币
                    new NetReceiveESConvertReward(pack);
                    break;
                case 14016:
                    //服务器返回 计算比赛时间
                    new NetReceiveESMatchTime(pack);
                    break;
                case 14060:
                    //服务器返回 开始总决赛对战
                    new NetReceiveESBeginBattle(pack);
                    break;
                case 14028:
                    //服务器返回 今天总决赛房间详情
                    new NetReceiveESRoomInfo(pack);
                    break;
                case 14030:
                    //服务器返回 今天总决赛开始比赛完成详情
                    new NetReceiveESStartFight(pack);
                    break;
                case 7706:
                    //服务器返回 被禁言
                    new NetReceiveChatB(pack);
                    break;
                case 7708:
                    //服务器返回 聊天
                    new NetReceiveChat(pack);
                    break;
                case 14022:
                    //服务器返回 更新货币
                    new NetReceiveESCoin(pack);
                    break;
                case 7852:
                    //服务器返回 真人互动中裁判锁回复
                    new NetReceiveJudgeLock(pack);
                    break;
                case 7870:
                    //服务器返回 GVG国际服开关
                    new NetReceiveGVGInternationOnoff(pack);
                    break;
                case 7856:
                    //服务器返回 判断自己是否是裁判
                    new NetReceiveIsJudge(pack);
                    break;
                case 6144:
                    //服务器返回 裁判锁人回复
                    new NetReceiveJudgeFindPlayer(pack);
                    break;
                case 6146:
                    //服务器返回裁判锁房回复
                    new NetReceiveJudgeFindRoom(pack);
                    break;
                case 6148:
                    //服务器返回裁判换模式、地图回复
                    new NetReceiveJudgeModeMap(pack);
                    break;
                case 14036:
                    //服务器返回 查看已完成总决赛人数回复
                    new NetReceiveESGetApplyNum(pack);
                    break;
                case 14038:
                    //服务器返回 冬休公告
                    new NetReceiveESAnnouncement(pack);
                    break;
                case 7714:
                    //服务器返回 离开公会公告
                    new NetReceiveMarqueeAnnouncement(pack);
                    break;
                case 7756:
                    //服务器返回 活动
                    new NetReceiveMarqueeServer(pack);
                    break;
                case 7016:
                    //服务器返回 活动时候
                    new NetReceiveBattleResultRewardAnnouncement(pack);
                    break;
                case 14050:
                    //服务器返回 活动时候
                    new NetReceiveUnFinishMatch(pack);
                    break;
                case 14052:
                    //服务器返回 冬休更改状态
                    new NetReceiveESMatchCancel(pack);
                    break;
                case 14054:
                    //服务器返回 冬休更改状态
                    new NetReceiveESBattleRank(pack);
                    break;
                #endregion
                #region 电子竞技场
                case 15002:
                    //服务器返回 裁判锁人回复
                    new NetReceivePhotonServer(pack);
                    break;
                case 7860:
                    //服务器返回 裁判锁人回复
                    new NetReceiveFightCount(pack);
                    break;
                case 14110:
                    //服务器返回 发送裁判锁列表
                    new NetReceiveESToJudg(pack);
                    break;
                case 7878:
                    //服务器返回 国服共享官方标志
                    new NetReceiveCountryFlagId(pack);
                    break;
                case 14068:
                    //服务器返回 开服匹配时间
                    new NetReceiveESNextMatchTime(pack);
                    break;
                case 14404:
                    //服务器返回 当日赛报数据
                    new NetReceiveESGetTodayIncome(pack);
                    break;
                case 14402:
                    //服务器返回 当天可参赛比赛列表
                    new NetReceiveESGetTodayIncomeList(pack);
                    break;
                case 14162:
                    //服务器返回 当天可参赛比赛列表
                    new NetReceiveShortTimeMatchList(pack);
                    break;
                case 14164:
                    //服务器返回 当天可参赛比赛列表
                    new NetReceiveOneselfMatchList(pack);
                    break;
                case 14070:
                    //服务器返回 当天可参赛比赛列表
                    new NetReceiveGetPlayerInfoListByMatch(pack);
                    break;
                case 14072:
                    //服务器返回 当天可参赛比赛列表
                    new NetReceiveGetOneselfInfotByMatch(pack);
                    break;
                // 14300 and 14312 have cases but no handlers, so both are dropped here rather than
                // forwarded.
                case 14300://电竞排位卡轮奖励状态
                    break;
                case 14312://电竞排位卡关闭返回 关闭轮盘显示排位图标
                    break;
                #endregion
                #region 中心服务器
                #region 挑战本
                #region 挑战本------ 小队模式
                case 7234:
                    //服务器返回 周冠升降
                    new NetReceiveRaidReborn(pack);
                    break;
                case 16204:
                    //服务器返回 抽天空投价格
                    new NetReceiveGetRaidTCPrices(pack);
                    break;
                case 16202:
                    //服务器返回 挑战本列表
                    new NetReceiveRaidOpenTC(pack);
                    break;
                case 16206:
                    //服务器返回 玩家挑战本信息
                    new NetReceivePveSigleTC(pack);
                    break;
                case 16208:
                    //服务器返回 玩家挑战本扫荡处理结果
                    new NetReceiveFreeMopUp(pack);
                    break;
                case 16210:
                    //服务器返回 玩家挑战本购买免费次数结果
                    new NetReceiveFreeCount(pack);
                    break;
                #endregion
                #region 挑战本------ 组队模式
                case 16002:
                    //服务器返回 收到组队消息
                    new NetReceiveRaidList(pack);
                    break;
                case 16212:
                    //服务器返回 收到扫荡消息
                    new NetReceiveRaidBuyChallengeTimes(pack);
                    break;
                #endregion
                #endregion
                #region 周冠光
                case 16004:
                    //服务器返回 周冠体力状态
                    new NetReceiveRaidLevel(pack);
                    break;
                case 16006:
                    //服务器返回 周冠晋级奖励订阅
                    new NetReceiveRaidPassLevel(pack);
                    break;
                case 16008:
                    //服务器返回 组队匹配公告
                    new NetReceiveRaidTcRadio(pack);
                    break;
                case 16132:
                    //服务器返回 开始战斗界面
                    new NetReceiveRaidStartFight(pack);
                    break;
                case 16106:
                    //服务器返回 组队房间返回本本体
                    new NetReceiveRaidRoomInfo(pack);
                    break;
                case 16102:
                    //服务器返回 周冠队伍本体
                    new NetReceiveRaidTeamInfo(pack);
                    break;
                case 16104:
                    //服务器返回 周冠队伍邀请本体
                    new NetReceiveRaidInvitationInfo(pack);
                    break;
                case 16108:
                    //服务器返回 周冠队伍已经进入房间
                    new NetReceiveRaidEnterFight(pack);
                    break;
                case 16110:
                    //服务器返回 周冠队伍开始战斗踢人
                    new NetReceiveRaidKicking(pack);
                    break;
                case 16122:
                    //服务器返回 周冠队伍开始战斗踢人
                    new NetReceiveCreateRaidTeam(pack);
                    break;
                case 16124:
                    //服务器返回 周冠队伍进入队伍
                    new NetReceiveRaidEnterTeam(pack);
                    break;
                case 16126:
                    //服务器返回 周冠队伍离开队伍
                    new NetReceiveLeaveRaidTeam(pack);
                    break;
                case 16130:
                    //服务器返回 周冠开始战斗
                    new NetReceiveRaidTeamStartFight(pack);
                    break;
                // 16128 is dropped without a handler.
                case 16128:
                    //服务器返回 周冠修改组队模式
                    break;
                case 16134:
                    //服务器返回 周冠取消组队开始战斗
                    new NetReceiveCancelFight(pack);
                    break;
                case 16220:
                    //服务器返回 周冠组队
                    new NetReceiveRaidChatTeam(pack);
                    break;
                #endregion
                #endregion
                case 7128://无人机制作表

                    new NetReceiveUavMake(pack);
                    break;
                case 7132://无人机制作表

                    new NetReceiveUavSynthesis(pack);
                    break;
                case 7134://无人机制作表

                    new NetReceiveUavSpecialRefresh(pack);
                    break;
                case 7136://无人机制作表

                    new NetReceiveUavSpecialReplace(pack);
                    break;


                case 7418:
                    //商店免费刷新商品界面
                    new NetReceiveClearDailyShopListInit(pack);
                     break;
                case 7420:
                    //商店免费刷新商品界面
                    new NetReceiveShopDailyData(pack);
                     break;
                     #region 军备抽
                         case 7892:
                         //返回军备抽数据
                         new NetReceiveLuckJunbeiMaterial(pack);
                         break;
                     case 7890:
                         //返回军备抽结果
                         new NetReceiveLuckMaterialRefresh(pack);
                         break;
                     case 7896:
                         //返回军备抽刷新
                         new NetReceiveJunBeiLuckRefresh(pack);
                         break;
                     case 7894:
                         //返回军备抽组合目录
                         new NetReceiveJunBeiLuckCatalog(pack);
                         break;
                     case 7426:
                         //返回军备抽组合目录
                         new NetReceiveDailyShopRefreshTime(pack);
                         break;
                     #endregion
                     #region 互动比赛
                     // Although the type name mentions UDP, this packet arrives on the TCP stream
                     // and is dispatched like the others.
                     case 7056:
                         //互动比赛UDP消息
                         new NetReceiveUdpProtocol(pack);
                         break;
                     #endregion
                #region GVG
                case 6150:
                    //没有结算结果返回
                    new NetReceiveBattleResultInfo(pack);
                    break;
                case 3482:
                    //没有数据返回
                    new NetReceiveGVGInfo(pack);
                    break;
                case 3402:
                    //没有数据返回
                    new NetReceiveGVGTeamInfo(pack);
                    break;
                case 3486:
                    //返回列表数据
                    new NetReceiveGetGVGListInfo(pack);
                    break;
                case 3488:
                    //返回成员数据
                    new NetReceiveGetGvGMemberInfo(pack);
                    break;
                case 17118:
                    //返回玩家国际服战力数据
                    new NetReceiveGetGvGInterMemberInfo(pack);
                    break;
                case 3404:
                    //有玩家离开返回
                    new NetReceiveGVGPlayerLeave(pack);
                    break;
                case 3406:
                    //有玩家邀请你加入队伍
                    new NetReceiveGVGInvite(pack);
                    break;
                case 3408:
                    //返回房间信息
                    new NetReceiveGVGRoomInfo(pack);
                    break;
                case 3410:
                    //返回结果信息
                    new NetReceiveGVGBattleInfo(pack);
                    break;
                case 3416:
                    new NetReceiveGvGMatchTimeOut(pack);
                    break;
                case 3418:
                    new NetReceiveGvGOpenLevel(pack);
                    break;
                case 3442:
                    //创建队伍返回
                    new NetReceiveGVGCreateTeam(pack);
                    break;
                case 3444:
                    //进入队伍返回
                    new NetReceiveGVGEnterTeam(pack);
                    break;
                case 3446:
                    //离开队伍返回
                    new NetReceiveGVGLeaveTeam(pack);
                    break;
                case 3448:
                    //踢人返回
                    new NetReceiveGVGKickTeam(pack);
                    break;
                case 3450:
                    //改变准备状态返回
                    new NetReceiveGVGReadyTeam(pack);
                    break;
                case 3452:
                    //邀请玩家加入返回
                    new NetReceiveGVGInvitePlayer(pack);
                    break;
                case 3454:
                    //开始匹配返回
                    new NetReceiveGVGStartMatch(pack);
                    break;
                case 3456:
                    //匹配超时未匹配返回
                    new NetReceiveGVGNoMatch(pack);
                    break;
                case 3458:
                    //国际服开始匹配返回
                    new NetReceiveGVGInternationStartMatch(pack);
                    break;
                case 3460:
                    //请求国际服匹配状态返回 
                    new NetReceiveGVGInternationState(pack);
                    break;
                case 17102:
                    //国际服匹配超时未匹配返回
                    new NetReceiveGVGInternationNoMatch(pack);
                    break;
                case 17104:
                    //国际服匹配到对手返回
                    new NetReceiveGVGInternationMacthList(pack);
                    break;
                case 17106:
                    //国际服跳进房间战斗返回
                    new NetReceiveGVGInternationEnterBattle(pack);
                    break;
                case 3412:
                    //队伍聊天返回
                    new NetReceiveGVGChat(pack);
                    break;
                case 3490:
                    //领取记录返回
                    new NetReceiveGVGRecord(pack);
                    break;
                case 3492:
                    //数据列表返回
                    new NetReceiveGVGTeamList(pack);
                    break;
                case 3494:
                    //领取奖励返回
                    new NetReceiveGVGRewards(pack);
                    break;
                case 3496:
                    //GVG列表返回
                    new NetReceiveGVGRankList(pack);
                    break;
                case 17120:
                    //国际服GVG列表返回
                    new NetReceiveGVGInternationRankList(pack);
                    break;
                case 3414:
                    //gvg分数修改
                    new NetReceiveGVGScoreChange(pack);
                    break;
                #endregion
                #region 神秘商店

                case 7902:
                    //商店离开界面
                    new NetReceiveShopListMenu(pack);
                    break;
                case 7900:
                    //进入界面
                    new NetReceiveShopListClear(pack);
                    break;
                case 7904:
                    //领奖
                    new NetReceiveShopListGoods(pack);
                    break;
                #endregion
                case 7862://服务器返回 客服网页按钮显示
                    new NetReceiveWebBtnShow(pack);
                    break;
                case 7674://服务器返回 最大金币值
                    new NetReceiveMaxGoldTip(pack);
                    break;
                case 7582://服务器返回 分享奖励结果
                    new NetReceiveShareByPlayerID(pack);
                    break;
                case 7906://服务器返回 分享是否开启
                    new NetReceiveIsOpenShare(pack);
                    break;
                case 7916://服务器返回 芝麻是否显示
                    new NetReceiveIsShow18Add(pack);
                    break;
                case 7918://服务器返回服务器开服锁
                    new NetReceiveServiceSwitch(pack);
                    break;
                case 6228://服务器返回多人联动给队员反馈数据
                    new NetReceiveTeamByRoom(pack);
					break;
                case 7068://裁判系统
                    new NetReceiveNewVideo(pack);
                    break;
                #region 真人互动
                case 6110://服务器返回 设置房间密码指令的返回
                    new NetReceiveSetdPassword(pack);
					break;
                case 6162://服务器返回 裁判身份转移给队员，返回给队员
                    new NetReceiveChangeJudge(pack);
					break;
                case 6164://服务器返回 裁判身份转移给队员，发送给管理者
                    new NetReceiveChangeSucceeds(pack);
					break;
                case 7450://服务器返回改变点数
                    new NetReceiveGashaponNumChange(pack);
                    break;
                // As with 7830, a kick by a judge is handled only by its message object; the
                // connection is not closed here.
                case 7888://服务器返回被裁判踢下线
                    new NetReceiveJudgetToBanAccount(pack);
                    break;
                case 7588://服务器返回者那一方读出的分享id
                    new NetReceiveGetShardOneselfID(pack);
                    break;
                case 7586://服务器返回分享一方的id
                    new NetReceiveGetShareID(pack);
                    break;
                case 7828://服务器返回账号解除禁锢
                    new NetReceivePlayerDeblocking(pack);
                    break;
                case 7494://服务器返回领取裁判红包
                    new NetReceiveRedPacket(pack);
                    break;
                case 7498://服务器返回领取裁判红包结果
                    new NetReceiveOpenPacket(pack);
                    break;
                case 7500://服务器返回领红包详情
                    new NetReceiveGetRedPacket(pack);
                    break;
                #endregion
                // Every identifier without a case above goes to mulit.Option with the same pack
                // and length. The call still runs inside OnReceiveSocketFinish's try block, so its
                // exceptions are logged and the packet's bytes are still removed.
                default:
                    mulit.Option(pack, uid, length);
                    break;

            }
        }
    }
}
