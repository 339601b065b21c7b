/*
 * Runs a networked battle scene as a singleton component. Awake records the pre-fight state, adds
 * helper components and picks the game mode from the last room data. The Start coroutine then
 * waits a frame and builds pools, spawn points, viewers, HP bars and the fight UI before it
 * initialises the mode. Each frame, Update drives the shared CombatOther helper and the mode,
 * while a background coroutine pings the server every four seconds when online. Photon callbacks
 * handle disconnects, helpers map owner IDs to spawn points and find the controller being watched,
 * and OnDestroy stops the coroutines and clears the helpers and mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Game;
using Fighting;
using Combat.Drop;
using Broadcast;
using CSUI.Core;
using Lean.Touch;
using Combat;
using ExitGames.Client.Photon;

namespace Combat
{
    public partial class CombatManager :Photon.MonoBehaviour
    {
        /// <summary>
        /// Set in Awake to the most recent instance and read through Inst by other combat code.
        /// </summary>
        private static CombatManager mInst;
        private CombatAudio _audiolst;
        private WinFightUIManager _ui;
        /// <summary>
        /// Stays null when the last room data has no game mode; Start, Update and OnDestroy each
        /// check for that.
        /// </summary>
        private Combat.Game.CombatMode _model;
        private Combat.Drop.DropManager _dropMgr;
        private Combat.Controller.CombatTriggerEvent _trigger;
        private Combat.Controller.CombatViewerManager _viewer;
        private Combat.Other.CombatOther _other;

        public static CombatManager Inst
        {
            get { return mInst; }
        }
        public CombatAudio audiolst
        {
            get { return _audiolst; }
        }
        public Combat.Drop.DropManager dropMgr
        {
            get { return _dropMgr; }
        }
        public Combat.Controller.CombatViewerManager viewer
        {
            get { return _viewer; }
        }
        public Combat.Game.CombatMode mode
        {
            get { return _model; }
        }
        public WinFightUIManager ui
        {
            get { return _ui; }
        }
        public Combat.Other.CombatOther other
        {
            get { return _other; }
        }

        /// <summary>
        /// Forwards to the FightPlayerDataManager singleton instead of storing a reference here.
        /// </summary>
        public FightPlayerDataManager DataMgr
        {
            get { return FightPlayerDataManager.Inst ; }
        }

        /// <summary>
        /// Created along with the component but only set up later, in CoStart, through Init.
        /// </summary>
        private Combat.Other.HpUIManager _hpMgr = new Combat.Other.HpUIManager();

        public void OnConnectionFail(DisconnectCause cause)
        {
            // Makes sure an audio listener exists, then detaches the stored listener from its
            // parent so it no longer moves with that parent or is destroyed along with it.
            CombatAudio.CreateAudioListen();
            if (audiolst != null)
            {
                audiolst.transform.parent = null;
            }
            // The tip is the localised timeout text followed by the numeric disconnect cause; for
            // example, a cause with value 5 appends "5".
            string strTip = LanguageManager.GetText(LanguageKey.FIGHT_TIP_SERVER_TIMEOUT) + string.Format("{0}", (int)cause);
            TipExpand.AddTipMsg(this,
                 TipType.DEFAULT,
                 new object[] { strTip },
                 null,
                 null);

            LeaveRoom();
            // The exception is thrown and caught at once so that the cause is written to the
            // console log with a stack trace; the finally block then pushes the log to the web log
            // server in either case.
            try
            {
                throw new System.InvalidOperationException(string.Format("Photon DisconnectCause :{0}", cause));
            }
            catch (System.Exception e)
            {
                Brivabex.Console.Log("OnConnectionFail Exception:" + e);
            }
            finally
            {
                Brivabex.Console.ToWebLogServer();
            }
        }

        public void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
        {
            // Removes the leaving player's HP bar by Photon player ID and tells mode listeners to
            // remove that player as a viewer.
            other.hpMgr.Remove(otherPlayer.ID);
            ModeNotify.Broadcastmsg<int>(ModeEvent.REMOVE_VIEWER, otherPlayer.ID);
        }

        public void OnLeftRoom()
        {
        }

        #region 加载游戏场景

        /// <summary>
        /// Static so it can be called without an instance; nothing happens when GameRunningData has
        /// no instance.
        /// </summary>
        public static void LeftRoom()
        {
            if (GameRunningData.Instance != null)
            {
                GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
            }
        }
        #endregion

        protected virtual void Awake()
        {

            // Unity runs this Awake before the Start methods of objects already in the scene, so
            // Inst is set when their Start code runs.
            mInst = this;
            DataMgr.ClearPlayerList();
            // Snapshots the player's experience and level as they were before the fight begins.
            GameProData.Inst().player.me.fightBeforeExp = GameProData.Inst().player.me.exp;
            GameProData.Inst().player.me.fightBeforeLv = GameProData.Inst().player.me.level;
            // These static lists outlive the scene, so entries from a previous battle are emptied
            // here.
            BasicController.allPlayer.Clear();

            Combat.SkinMgr.AimController.Inst.lst.Clear();
            // TimerSystem and LeanTouch are attached to this same object, so they are destroyed
            // together with it.
            gameObject.AddComponent<TimerSystem>();
            gameObject.AddComponent<LeanTouch>();
            _audiolst = CombatAudio.CreateAudioListen();
            _dropMgr = gameObject.AddComponent<Combat.Drop.DropManager>();
            _viewer = gameObject.AddComponent<Combat.Controller.CombatViewerManager>();

            // The mode comes from the room data saved by PhotonTool; without that data no mode is
            // created.
            if (PhotonTool.lastRoomData != null && PhotonTool.lastRoomData.gameMode != null)
            {
                _model = Combat.Game.CombatModeFactory.Select(PhotonTool.lastRoomData.gameMode);
            }
            _trigger = new Combat.Controller.CombatTriggerEvent();
            _other = new Combat.Other.CombatOther();
            // When the first player spawns, GamePlayerFirstReborn ends the loading screen.
            ModeNotify.Add<Camera>(ModeEvent.GAME_PLAYER_FIRST_BORN, GamePlayerFirstReborn);

        }

        private void LaterInit()
        {
            _model.Init();
        }


        protected virtual void Start()
        {
            StartCoroutine(CoStart());
        }

        IEnumerator CoStart()
        {

            Brivabex.Console.Log("PhotonLog :" + PhotonTool.lastRoomData);
            // Waits one frame, then sets up pools, spawn points, triggers, the viewer, HP bars and
            // the fight window in that order, and finally CombatOther; _ui is read back after
            // ShowWindow opens the window.
            yield return 0;
            InitPool();
            InitPlayerPoint();
            _trigger.InitEvent();
            _viewer.Init();
            _hpMgr.Init();
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winFightUIManage, null);
            _ui = (WinFightUIManager)CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.winFightUIManage);
            _other.Init();
            if (_model != null)
            {
                // PUN resumes dispatching incoming messages and is told the new scene is loaded
                // before the mode starts, so queued network events reach the handler that the mode
                // registered in its constructor.
                PhotonNetwork.isMessageQueueRunning = true;
                PhotonNetwork.networkingPeer.NewSceneLoaded();
                PhotonNetwork.networkingPeer.SetLevelInPropsIfSynced(SceneManagerHelper.ActiveSceneName);

                _model.Init();
            }

            // Started by name; OnDestroy stops it together with every other coroutine on this
            // component.
            StartCoroutine("Loop");

            // When a judge mode is set, the loading screen ends here at once through the viewer's
            // camera instead of waiting for the first-spawn event.
            if (Data.JudgePlayer.Inst.mode != JudgeType.None)
            {
                GamePlayerFirstReborn(viewer.targetViewer.camera);
            }
        }

        protected virtual void Update()
        {
            if (_other != null)
            {
                // In first-person view CombatOther gets its judge update instead of the normal
                // one; the mode is updated every frame in either case.
                if (CombatViewerManager.Instance != null && CombatViewerManager.Instance.ViewType == Combat.Enum.ViewerType.First)
                {
                    _other.OnUpdateForJudgeFirst();
                }
                else
                {
                    _other.OnUpdate();
                }
            }
            if (_model != null)
            {
                mode.OnUpdate();
            }
        }

        protected virtual void OnDestroy()
        {
            // Stopping coroutines first keeps Loop from pinging after teardown; clearing the mode
            // removes its Photon event handler and calls the mode notification cleanup.
            StopAllCoroutines();
            if (_other != null)
            {
                _other.Clear();
            }
            if (_model != null)
            {
                _model.Clear();
            }
        }

        IEnumerator Loop()
        {
            Brivabex.Console.Log("PhotonLog Loop :" + PhotonTool.lastRoomData.offline);
            // In an offline room this waits one frame and then keeps looping without sending
            // anything, because the ping below is skipped while offline.
            if (PhotonTool.lastRoomData.offline)
            {
                yield return 1;
            }
            while (this.enabled)
            {
                // Sends one ping to the server every four seconds for as long as this component
                // stays enabled.
                yield return new WaitForSeconds(4f);
                if (!PhotonTool.lastRoomData.offline)
                {
                    Brivabex.Console.Log("PhotonLog Game.PhotonNetS.Ping");
                    PhotonEventCall.SendToServer((byte)PhotonNetS.Ping);
                }
            }
        }

        public void StartJudgeViewer()
        {
            // Moves the PVP HUD to its dead-player state and clears it.
            ui.pvp.OnSelfDie();
            ui.pvp.Clear();
        }

        /// <summary>
        /// The camera argument is not used; the method only ends the loading screen.
        /// </summary>
        void GamePlayerFirstReborn(Camera camera)
        {
            LoadingScenceProgressManager.FinishLoadingScence();
        }

        //返回对应玩家，出生位置
        public Combat.Other.PlayerPoint.Point GetPoint(int ownerID, FightTeam team)
        {
            // Any team other than TeamA uses the team B list. The absolute owner ID modulo the
            // list size picks the point: for example, ownerID -7 with three team A points gives 7
            // % 3 = 1, so teama[1]. The same ID always maps to the same point, and an empty list
            // returns null.
            int index = 0;
            if (team == FightTeam.TeamA)
            {
                if (points.teama.Count > 0)
                {
                    index = Mathf.Abs(ownerID) % points.teama.Count;
                    return points.teama[index];
                }
                else
                    return null;
            }
            else
            {
                if (points.teamb.Count > 0)
                {
                    index = Mathf.Abs(ownerID) % points.teamb.Count;
                    return points.teamb[index];
                }
                else
                    return null;
            }


        }


        /// <summary>
        /// Filled by InitPlayerPoint during CoStart and read by GetPoint.
        /// </summary>
        Combat.Other.PlayerPoint points = new Combat.Other.PlayerPoint();
        void InitPlayerPoint()
        {
            // Without the spawn-point root object both lists stay empty, and GetPoint then returns
            // null.
            GameObject go = GameObject.Find(BattleNormalConst.RoomSpawnPointsMother);
            if (go == null)
            {
                return;
            }
            BattleSpawnPoint[] bsps = go.GetComponentsInChildren<BattleSpawnPoint>();

            for (int i = 0; i < bsps.Length; i++)
            {
               // Every spawn point not marked as team A is added to team B.
               if (bsps[i].targetTeam == BattleSpawnPoint.Team.A)
                {
                    points.teama.Add(new Combat.Other.PlayerPoint.Point(bsps[i].transform));
                }
                else
                    points.teamb.Add(new Combat.Other.PlayerPoint.Point(bsps[i].transform));

            }
        }

        public void InitPool()
        {
            // Pooled objects are created at (2000, 2000, 2000), away from the origin.
            Vector3 disableV = 2000f * Vector3.one;
            // Pre-creates 20 of each bullet, 15 penxue_red_new effects and 10 smoke_hit effects so
            // the pool holds them before the fight.
            for (int i = 0; i < 20; i++)
            {
                Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "bullet1", disableV, Quaternion.identity);
            }
            for (int i = 0; i < 20; i++)
            {
                Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "bullet2", disableV, Quaternion.identity);
            }

            for (int i = 0; i < 15; ++i)
            {
                Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "penxue_red_new", disableV, Quaternion.identity);
            }

            for (int i = 0; i < 10; ++i)
            {
                Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "smoke_hit", disableV, Quaternion.identity);
            }
            //提前实例化，避免使用pool时第一发子弹的影响
            Pool.Inst.Destroygo(Pool.Inst.Instantiatego(Pool.PrefabType.MUZZLE, "muzzle_pistols", disableV, Quaternion.identity));
            // Each muzzle prefab is created and passed straight back to the pool through
            // Destroygo.
            Pool.Inst.Destroygo(Pool.Inst.Instantiatego(Pool.PrefabType.MUZZLE, "muzzle_silencer", disableV, Quaternion.identity));
            Pool.Inst.Destroygo(Pool.Inst.Instantiatego(Pool.PrefabType.MUZZLE, "muzzle_rifles", disableV, Quaternion.identity));
            Pool.Inst.Destroygo(Pool.Inst.Instantiatego(Pool.PrefabType.MUZZLE, "muzzle_heavy", disableV, Quaternion.identity));
            Pool.Inst.Destroygo(Pool.Inst.Instantiatego(Pool.PrefabType.MUZZLE, "muzzle_t", disableV, Quaternion.identity));
        }

        //获取当前Ctrl
        public BasicController GetCurCtrlTarget()
        {
            BasicController ctrl = null;
            // View type 0 or Default uses CombatTool.firstFightCtrl; any other view type uses the
            // viewer's current target.
            if ((CombatViewerManager.Instance.ViewType == 0)
                || (CombatViewerManager.Instance.ViewType == Combat.Enum.ViewerType.Default))
            {
                ctrl = CombatTool.firstFightCtrl;
            }
            else
            {
                ctrl = CombatViewerManager.Instance.targert;
            }
            return ctrl;
        }
        //获取当前Ctrl
        public FightController GetCurFightCtrlTarget()
        {
            FightController ctrl = null;
            // Returns null both when there is no current controller and when that controller is
            // not a FightController.
            BasicController bc = GetCurCtrlTarget();
            if (bc!=null)
            {
                ctrl = bc as FightController;
            }
            return ctrl;
        }

    }
}
