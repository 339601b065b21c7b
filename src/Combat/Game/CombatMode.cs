/*
 * Base class for game modes. The constructor takes the single Photon event callback, and each
 * incoming event code is routed to a virtual handler that subclasses override for round start,
 * round end, game over and similar events. Init runs the player-data hook and then the timeline
 * hook, CombatManager calls OnUpdate every frame, and Clear releases the callback and the mode
 * notifications. Movement packets are copied into a pooled CombatStream and passed to the
 * controller whose view ID they carry.
 */
using UnityEngine;

using Combat.Controller;
using ExitGames.Client.Photon;

using Fighting;

namespace Combat.Game
{
    public abstract class CombatMode : CombatModeTimer
    {
        public CombatMode()
            : base()
        {
            // Uses assignment, not +=, so the most recently constructed mode replaces any earlier
            // handler.
            PhotonEventCall.onEventCall = OnEventCall;
        }

        /// <summary>
        /// 初始化人物属性
        /// </summary>
        public virtual void InitFirstPlayerData()
        {
        }
        /// <summary>
        /// 初始化时间轴
        /// </summary>
        public virtual void InitModelEvent()
        {

        }

        public virtual void Init()
        {


            // Player data is set up before the timeline events.
            InitFirstPlayerData();
            InitModelEvent();
        }


        public virtual void Clear()
        {
            // Undoes the constructor's hook and calls CleanUpAll on the shared ModeNotify channel,
            // which CombatManager also subscribes to.
            PhotonEventCall.onEventCall = null;
            ModeNotify.CleanUpAll();
        }


        /// <summary>
        /// 进入战场发送请求
        /// </summary>
        public virtual void Send_EnterBattle()
        {
        }


        /// <summary>
        /// Both requests send only the code, with no payload.
        /// </summary>
        public virtual void Send_GetRpcCache()
        {
            CustomEventManager.SendToServer((byte)PhotonNetS.GetRpcCache);
        }

        public virtual void Send_Ready()
        {
            CustomEventManager.SendToServer((byte)PhotonNetS.Ready);
        }


        void OnEventCall(byte code, object[] data)
        {
            // Casts the raw byte code to PhotonNetR; codes without a case below are ignored.
            OnEventCall((PhotonNetR)code, data);
        }

        protected virtual void OnEventCall(PhotonNetR code, object[] data)
        {
            switch (code)
            {
                case PhotonNetR.GetPlayerData:
                    OnEnterBattleParsePlayerData(data);
                    break;
                case PhotonNetR.Ready_R:
                    OnGameStateAndGameProgerss(data);
                    break;
                case PhotonNetR.WaitForRoundStart:
                    WaitForRoundStart(data);
                    break;
                case PhotonNetR.RoundStart:
                    RoundStart(data);
                    break;
                case PhotonNetR.RoundFinish:
                    RoundEnd(data);
                    break;
                case PhotonNetR.GameOver:
                    GameOver(data);
                    break;
                case PhotonNetR.DisConnect://玩家A断线，ERROR_DISCONNECTED
                    // A disconnect notice from the server shows a localised tip and then leaves
                    // the room.
                    string notify = LanguageManager.GetText("FIGHT_TIP_MODE_1");
                    TipExpand.AddTipMsg(this,
                        TipType.DEFAULT,
                        new object[] { notify },
                        null,
                        null);
                    LeaveRoom();
                    break;
                case PhotonNetR.OnPlayerJoinedRoom:
                    OnPlayerJoinedRoom(data);
                    break;
                case PhotonNetR.DrawLine:
                    DrawLines(data);
                    break;
                case PhotonNetR.RPCMove:
                    // The stream comes from a pool and is released in finally, so it is returned
                    // even when parsing throws; the exception is only logged, so one bad packet
                    // does not break event handling.
                    CombatStream stream = CombatStream.New();
                    try
                    {
                        OnPlayerRealtimeSynchronization(ref data, stream);
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogException(e);
                    }
                    finally
                    {
                        CombatStream.Release(stream);
                    }
                    break;
            }
        }
        //協議字段解析測試
        private void DrawLines(object[] data)
        {
            // Each element is a byte array that holds the x, y and z floats one after another, and
            // the offset carries across the three reads. The decoded points go out as a "Test"
            // broadcast.
            Vector3[] points = new Vector3[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                Vector3 v3 = new Vector3();
                byte[] b = (byte[])data[i];
                int offset = 0;
                ExitGames.Client.Photon.Protocol.Deserialize(out v3.x, b, ref offset);
                ExitGames.Client.Photon.Protocol.Deserialize(out v3.y, b, ref offset);
                ExitGames.Client.Photon.Protocol.Deserialize(out v3.z, b, ref offset);
                points[i] = v3;
            }
            Broadcast.BroadcastMsg.Instance.Broadcast<Vector3[]>("Test", points);
        }

        /// <summary>
        /// 处理接收到的RPC参数
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnPlayerRealtimeSynchronization(ref object[] data, CombatStream stream)
        {
            if (data == null || data[0] == null)
                return;
            // The whole packet is written into the stream, and its first value is read back as the
            // view ID. The matching controller receives the stream through OnRecieveRPC, and
            // packets whose ID has no controller are dropped.
            byte[] buffer = data[0] as byte[];
            stream.Stream.Write(buffer, 0, buffer.Length);
            int viewID = stream.ReceiveByte();
            BasicController ctrl = BasicController.Get(viewID);
            if (ctrl != null)
            {
                ctrl.notify.broadcast<CombatStream>((ushort)PlayerNotify.OnRecieveRPC, stream);
            }
        }

       
        //第一次从房间拿数据
        protected virtual void OnEnterBattleParsePlayerData(object[] data)
        {
            // The base class only marks on the shared round state that player data has arrived.
            PhotonTool.round.receivePlayerDataComplete = true;
        }

        internal virtual void OnUpdate()
        {

        }

        /// <summary>
        /// 准备开始
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnGameStateAndGameProgerss(object[] data)
        {
            
        }

        protected virtual void WaitForRoundStart(object[] data)
        {
        }
        protected virtual void RoundStart(object[] data)
        {

        }
        protected virtual void RoundEnd(object[] data)
        {
        }
        protected virtual void GameOver(object[] data)
        {
        }


        protected virtual void RefreshTeam(object[] data)
        {
        }

        protected virtual void OnPlayerJoinedRoom(object[] data)
        {
            // Expects the joining player's name as the first element and broadcasts it on the
            // reconnect event with true.
            if (data == null || data.Length < 1|| data[0]==null)
                return;
            string name = (string)data[0];
            //玩家加入房间，推送广播
            EventNotify.Broadcastmsg<string,bool>((ushort)(UiEvent.PlayerReconnect), name, true);
        }
        protected virtual void OnPlayerLeaveRoom(int ownerID)
        {
            // A player missing from the cache only triggers the team refresh. A cached player is
            // first announced on the reconnect event with false, then removed, and their
            // controller's uav is cleared.
            Fighting.FightPlayerData fpData= CombatTool.playerCache.GetPlayer(ownerID);
            if (fpData != null)
            {
                EventNotify.Broadcastmsg<string, bool>((ushort)(UiEvent.PlayerReconnect),
                    fpData.playerName, false);//告知玩家掉线了
                CombatTool.playerCache.RemoveFromPlayerList(ownerID);//移除该玩家数据
                BasicController ctrl = BasicController.Get(ownerID);
                if (ctrl != null && ctrl.uav != null)
                    ctrl.uav.Clear();
            }
            EventNotify.Broadcastmsg((ushort)(UiEvent.TEAM_CLEARUP));//其余显示了人物信息的界面刷新
        }

    }
}
