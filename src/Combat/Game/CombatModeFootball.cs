/*
 * Runs the client side of a networked football round on top of the base athletic mode. Local
 * trigger hits on doors, speed pads and the ball become requests sent to the server through
 * PhotonEventCall. Server replies arrive in OnEventCall, which moves the ball, changes the holder
 * and scores, and switches State between Waiting, Playing and Joined. curOwner and preOwner track
 * the ball holder, with -1 meaning nobody, and the ball and its effects are shared objects fetched
 * from sceneMgr. Init has to run first, because it wires sceneMgr, its trigger callback and the
 * spawn points that later steps read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Fighting;

using Combat.Data;
using Combat.Enum;
using Combat.Controller;
using FightController = Combat.Controller.FightController;

namespace Combat.Game {

    public class CombatModeFootball : CombatModeAthSa {
        
        /// <summary>
        /// The server also sends these as raw bytes, read in OnReceiveBallState, so the numbers
        /// must stay 0 for playing, 1 for a scored goal and 2 for waiting.
        /// </summary>
        public enum State : byte {
            Playing = 0,            // 玩耍中
            Joined = 1,             // 进球
            Waiting = 2,            // 等待中
        }

        /// <summary>
        /// Both are the first child of a trigger (index 3 and 2). EnterBattleInitPlayerData turns
        /// them to face by the local player's team.
        /// </summary>
        private Transform accelerateAEff;
        private Transform accelerateBEff;
        public CombatModeFootballSceneMgr sceneMgr;

        /// <summary>
        /// Filled by the curOwner setter. After a shot it holds the shooter, which lets a rolling
        /// ball credit a goal. The player reset sets it back to -1.
        /// </summary>
        public int preOwner;             // 前一任持有者
        private int mCurOwner = -1;

        public int curOwner {           // 当前持球人
            get {
                return this.mCurOwner;
            }
            // The old holder is copied only on a real change. For example, going from 5 to -1
            // leaves preOwner at 5, and setting -1 again keeps preOwner at 5 instead of
            // overwriting it with -1.
            set {
                if (this.mCurOwner != value) {
                    this.preOwner = this.mCurOwner;
                }
                this.mCurOwner = value;
            }
        }

        /// <summary>
        /// Starts as Waiting, so OnTriggerSceneObj ignores every hit until the server sends a start
        /// or a state.
        /// </summary>
        private State state = State.Waiting;

        /// <summary>
        /// Spawn points sorted by local z in Init. InstantiateFirstPlayer reads indices 0 to 3.
        /// </summary>
        SceneRandomPoint[] points = new SceneRandomPoint[0];

        public override void Init() {
            // The scene must hold an object named "__SceneManager" with this component.
            // OnTriggerSceneObj is handed over so every trigger, and the ball created later,
            // report back here.
            sceneMgr = GameObject.Find("__SceneManager").GetComponent<CombatModeFootballSceneMgr>();
            sceneMgr.Init(OnTriggerSceneObj);

            points = GameObject.FindObjectsOfType<SceneRandomPoint>();
            // Exchange loop that leaves the array in ascending local z. For z values [3,1,2], i=1
            // swaps to [1,3,2] and i=2 swaps to [1,2,3].
            for (int i = 0; i < points.Length; i++) {
                for (int j = 0; j < points.Length; j++) {
                    if (points[i].transform.localPosition.z < points[j].transform.localPosition.z) {
                        SceneRandomPoint temp = points[i];
                        points[i] = points[j];
                        points[j] = temp;
                    }
                }
            }

            for (int i = 0; i < points.Length; i++) {
                Debug.Log(points[i].transform.localPosition.z);
            }
            
            // The base init runs only after sceneMgr and the sorted points are ready.
            base.Init();

            // Fixed trigger indices: entry 3 and entry 2 must each have a child effect at index 0.
            accelerateAEff = sceneMgr.triggers[3].transform.GetChild(0);
            accelerateBEff = sceneMgr.triggers[2].transform.GetChild(0);
        }

        /// <summary>
        /// Puts a free ball back at world (0,2,0) with unit scale, an enabled collider and no
        /// parent, so it is no longer stuck to a holder.
        /// </summary>
        private void FootballInitialize() {
            SceneFootballTrigger football = sceneMgr.GetFootball();
            football.transform.SetParent(null);
            football.transform.position = new Vector3(0f, 2f, 0f);
            football.transform.localScale = Vector3.one;
            football.collider.enabled = true;
            football.gameObject.SetActive(true);
            football.AddForce(-2, football.transform.position, Vector3.zero);   // 删除玩家时引用到玩家位置会异常
        }

        /// <summary>
        /// Reacts only while Playing. It has two paths: the ball itself entering a door, or the
        /// local player's own collider touching a pad, the ball or a door.
        /// </summary>
        public void OnTriggerSceneObj(PhysicsTrigger type, SceneObjectTrigger sender, Collider other) {
            if (state != State.Playing) {
                return;
            }
            
            BasicController first = CombatTool.first;
            FightPlayerData player = null;

            // identify strings must match the names set on the scene triggers.
            bool isDoorA = sender.identify.Equals("DoorTeamA");
            bool isDoorB = sender.identify.Equals("DoorTeamB");
            
            if (other.name.Equals("Football") && (isDoorA || isDoorB)) {
                // A rolling-ball goal counts only when nobody holds the ball and the local player
                // was the last holder. Every client learns preOwner from server events, so only
                // the last holder's client sends the goal.
                if (curOwner != -1) {
                    return;
                }
                if (preOwner != first.ID) {
                    return;
                }
                
                player = CombatTool.playerCache.GetPlayer(preOwner);
                if (player != null) {
                    // The team sent is the door's own label, and it is sent only when the last
                    // holder is not on that team. A ball a player puts into their own team's door
                    // is ignored.
                    if (isDoorA && player.team != FightTeam.TeamA) {
                        SendBallJoined(FightTeam.TeamA);
                    }
                    if (isDoorB && player.team != FightTeam.TeamB) {
                        SendBallJoined(FightTeam.TeamB);
                    }
                }
            } else {
                // From here on, only collisions with the local player's transform matter.
                if (other != null && first != null && other.transform == first.self) {
                    player = CombatTool.playerCache.GetPlayer(first.ID);
                    if (type == PhysicsTrigger.Enter) {
                        if (sender.identify.Equals("AccelerateA") || sender.identify.Equals("AccelerateB")) {
                            // The pad bonus is sceneMgr.speedAddtion, 1.2 unless changed in the
                            // inspector. Leaving the pad sets it back to 0.
                            CombatTool.firstAddition.spellSpAdd = sceneMgr.speedAddtion;
                        } else if (sender.identify.Equals("football")) {
                            // Dead players never request the ball, and neither does a player for
                            // whom the ball's IsMeSheet check is true. The holder changes only
                            // when the server answers with Receive_Ball_Get.
                            if (!player.isDead && !(sender as SceneFootballTrigger).IsMeSheet(player.ownerID)) {
                                SendBallGet();
                            }
                        } else if (curOwner == first.ID) {
                            if (isDoorA && player.team == FightTeam.TeamB) {
                                SendBallJoined(FightTeam.TeamA);
                            } else if (isDoorB && player.team == FightTeam.TeamA) {
                                SendBallJoined(FightTeam.TeamB);
                            }
                        }
                    } else if (type == PhysicsTrigger.Exit) {
                        if (sender.identify.Equals("AccelerateA") || sender.identify.Equals("AccelerateB")) {
                            CombatTool.firstAddition.spellSpAdd = 0f;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every event except RPCMove is logged. The base handler runs first, then the football
        /// handlers.
        /// </summary>
        protected override void OnEventCall(PhotonNetR code, object[] data) {
            if (code != PhotonNetR.RPCMove) {
                Debug.Log(string.Format("[ OnEventCall >> {0}, {1} ]", code, data.ToLog()));
            }
            
            base.OnEventCall(code, data);
            
            switch (code) {
            case PhotonNetR.Receive_Ball_Start:
                OnReceiveBallStart(data);
                // The state is assigned after each handler returns, so OnReceiveBallStart,
                // OnReceiveBallJoined and OnReceiveBallWaitStart still see the previous state.
                // Ball_STATE sets the state inside its handler, while Get, Shoot and Replace leave
                // it unchanged.
                state = State.Playing;
                break;
            case PhotonNetR.Receive_Ball_Join:
                OnReceiveBallJoined(data);
                state = State.Joined;
                break;
            case PhotonNetR.Receive_Ball_Get:
                OnReceiveBallGet(data);
                break;
            case PhotonNetR.Receive_Ball_WaitStart:
                OnReceiveBallWaitStart(data);
                state = State.Waiting;
                break;
            case PhotonNetR.Receive_Ball_STATE:
                OnReceiveBallState(data);
                break;
            case PhotonNetR.Receive_Ball_Shoot:
                OnReceiveBallShoot(data);
                break;
            case PhotonNetR.Receive_Ball_Replace:
                OnReceiveBallReplace(data);
                break;
            }
        }
                                                    
        /// <summary>
        /// 初始化玩家信息
        /// </summary>
        /// <param name="data"></param>
        protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index) {
            // Reads two extra per-player fields after the base has consumed its own.
            bool result = base.EnterBattleInitPlayerData(ownerID, data, ref index);
            
            int start = index;
            // index moves past both fields even for ownerID -1, so the next player's fields stay
            // aligned. If the base leaves index at 10, score comes from data[10], assists from
            // data[11], and index ends at 12.
            index += 2;
            
            if (ownerID == -1) {
                return result;
            }
            
            // A null entry is stored as -1.
            int score = (data[start] != null ? (int)data[start] : -1);
            int assists = (data[start + 1] != null ? (int)data[start + 1] : -1);
            
            FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(ownerID);
            player.score = score;
            player.assists = assists;

            if (ownerID == base.ownerID) {
                // Only for the local player: both pad effects get 0° yaw for TeamA and 180°
                // otherwise.
                accelerateAEff.localEulerAngles = Vector3.up * (player.team == FightTeam.TeamA ? 0f : 180f);
                accelerateBEff.localEulerAngles = Vector3.up * (player.team == FightTeam.TeamA ? 0f : 180f);
            }
            
            return result;
        }

        /// <summary>
        /// 玩家死亡
        /// </summary>
        /// <param name="hurter"></param>
        /// <param name="killer"></param>
        protected override void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer) {
            base.OnPlayerDieByOwnerID(hurter, killer);
            // After the base death handling, the ball is told which player died.
            sceneMgr.GetFootball().OnDie(hurter.ownerID);
        }

        protected override void GameOver(object[] data) {
            base.GameOver(data);
        }

        protected override List<int> GetWponPackgeByCustom() {
            List<int> list = PlayerWponPackge.GetWponPackgeByIndex();
            return base.GetWponPackgeByCustom();
        }

        /// <summary>
        /// 计算战斗中玩家分数
        /// </summary>
        /// <param name="hurter"></param>
        /// <param name="killer"></param>
        protected override void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer) {
            // Kills between teammates change no score. Otherwise the killer gains one kill and one
            // point, the rank is broadcast, and the base round data is updated.
            if (hurter.team == killer.team) {
                return;
            }

            FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);

            player = FightPlayerDataManager.Inst.GetPlayer(killer.ownerID);
            player.killNum++;
            player.score++;

            EventNotify.Broadcastmsg<int>((ushort)EventDefine.upFightData, GetPlayerACERank());

            CalculateAthRoundData(hurter, killer);
        }

        /// <summary>
        /// Replaces the base per-frame update with no work.
        /// </summary>
        internal override void OnUpdate() {
        }

        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect) {
            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect);

            // 玩家持球人重生时，把球体显示加载到玩家ID身上
            if (ownerID == curOwner && ownerID != base.ownerID) {
                SceneFootballTrigger football = sceneMgr.GetFootball();
                // Re-parents only when the ball is not already under that player's root. This
                // avoids resetting its position and hold state twice.
                if (football.transform.root != BasicController.Get(ownerID).self) {
                    football.transform.SetParent(BasicController.Get(ownerID).self);
                    football.transform.localPosition = new Vector3(0f, 2f, 0f);
                    football.OnHold( curOwner );
                    football.gameObject.SetActive( true );
                }
            }
        }

        protected override BasicController InstantiateFirstPlayer(int ownerID, FightTeam team, Combat.Other.PlayerPoint.Point point) {
            if (state == State.Playing) {
                // Range(0, n) % 2 gives 0 or 1, and TeamB adds 2. TeamA therefore spawns at
                // z-sorted points 0 or 1 and TeamB at 2 or 3, which needs at least four points.
                // Outside Playing, the given point is used unchanged.
                int sid = UnityEngine.Random.Range(0, points.Length) % 2 + (team == FightTeam.TeamA ? 0 : 2);     //0，1 -- 红 2,3 -- 蓝
                SceneRandomPoint samplePoint = points[sid];

                point = new Combat.Other.PlayerPoint.Point();
                point.point = samplePoint.transform.position;
                point.rotation = samplePoint.transform.rotation;
            }
            return base.InstantiateFirstPlayer(ownerID, team, point);
        }

        protected virtual void OnReceiveBallStart(object[] data) {
            // data[0] is in seconds. The timer takes milliseconds, so 300 becomes 300000.
            PhotonTool.round.roundTime = (int)data[0];
            WaitTimerFinish();
            RoundTimerStart(PhotonTool.round.roundTime * 1000);
            // Unpauses both movement and logic for the local controller, but only movement for
            // every controller in allPlayer, each of which must be a FightController.
            if (ctrl != null) {
                ctrl.moveMgr.pause = false;
                ctrl.logicMgr.pause = false;
            }

            List<BasicController> others = BasicController.allPlayer;
            for (int i = 0; i < others.Count; i++) {
                if (others[i] != null) {
                    (others[i] as FightController).moveMgr.pause = false;
                }
            }

            // Plays clip index 2 from sceneMgr.
            sceneMgr.PlayerWhistleAudio(true);
        }

        #region 持有球逻辑

        /// <summary>
        /// 发送拿到球
        /// </summary>
        protected virtual void SendBallGet() {
            // Sends only the local position and a byte 1. The server's reply decides who, if
            // anyone, gets the ball.
            Vector3 position = ctrl.position;
            byte[] pkg1 = PhotonResolve.Serialize( position );
            object[] data = { pkg1, (byte)1 };
            PhotonEventCall.SendToServer((byte)PhotonNetS.SEND_Ball_Get, data);
        }

        /// <summary>
        /// 接收拿到球
        /// </summary>
        protected virtual void OnReceiveBallGet(object[] data) {
            int owner = (int)data[0];
            SceneFootballTrigger football = sceneMgr.GetFootball();

            // Owner -1 means the ball was dropped at the position in data[1]. Otherwise the holder
            // is either this client's player or a remote one.
            if (owner == -1) {
                Vector3 position = PhotonResolve.DeserializeVector3( data[1] as byte[] );
                DiscardFootball( owner, position );
            } else {
                if (ownerID == owner) {
                    MasterHoldFootball( owner );
                } else {
                    OtherHoldFootball( owner );
                }
            }

            // Assigned last, so the setter records the previous holder in preOwner.
            curOwner = owner;
        }

        /// <summary>
        /// 发起射门事件
        /// </summary>
        public virtual void SendBallShoot() {
            // The shot starts 1 unit above the player and points along the camera's forward
            // direction, normalized.
            byte[] pkg1 = PhotonResolve.Serialize( ctrl.position + new Vector3(0f, 1f, 0f) );
            Vector3 direction = ctrl.look.root.forward;
            direction.Normalize();
            byte[] pkg2 = PhotonResolve.Serialize( direction );
            object[]data = { ownerID, pkg1, pkg2 };
            
            PhotonEventCall.SendToServer((byte)PhotonNetS.SEND_Ball_Shoot, data);
        }

        /// <summary>
        /// 接收射门
        /// </summary>
        protected virtual void OnReceiveBallShoot(object[] data) {
            int owner = (int)data[0];
            FightPlayerData player = CombatTool.playerCache.GetPlayer( owner );
            Vector3 position = PhotonResolve.DeserializeVector3( (byte[])data[1] );
            Vector3 direction = PhotonResolve.DeserializeVector3( (byte[])data[2] );
            // Lifts the direction without renormalizing. Forward (0,0,1) becomes (0,0.7,1), and
            // after ×7 the force is (0,4.9,7).
            direction.y += 0.7f;

            SceneFootballTrigger football = sceneMgr.GetFootball();
            // The ball is placed 0.5 above the received point, which sits 1.5 above the shooter.
            DiscardFootballInit(football, position + Vector3.up * 0.5f);
            // curOwner still holds the shooter here. Clearing it below turns the shooter into
            // preOwner, which enables the rolling-ball goal path.
            football.OnSheet(this.curOwner, player.team);

            football.AddForce(owner, football.transform.position, direction * 7f);
            InactiveHoldBallEffect();
            curOwner = -1;
        }
                
        #endregion

        #region 进球逻辑

        /// <summary>
        /// 发送进球事件
        /// </summary>
        protected virtual void SendBallJoined(FightTeam team) {
            // Sends the ball's current world position and the door team as a byte.
            byte[] data = PhotonResolve.Serialize(sceneMgr.GetFootball().transform.position);
            object[] pkg = { data, (byte)team };
            PhotonEventCall.SendToServer((byte)PhotonNetS.SEND_Ball_Join, pkg);
        }

        /// <summary>
        /// 接收进球事件
        /// </summary>
        protected virtual void OnReceiveBallJoined(object[] data) {
            // Stops every timer and removes the pad bonus, so play halts while the goal is shown.
            StopTimer(_roundTimer);
            StopTimer(zs);
            StopTimer(_waitTimer);
            CombatTool.firstAddition.spellSpAdd = 0f;

            // The server's payload order differs from what was sent: team, scorer, then ball
            // position.
            FightTeam team = (FightTeam)(byte)data[0];
            int owner = (int)data[1];
            Vector3 position = PhotonResolve.DeserializeVector3( (byte[])data[2] );

            FightPlayerData player = CombatTool.playerCache.GetPlayer(owner);
            if (player != null) {
                // The scorer gains one assist and 30 points, and the team's round counter below
                // gains 10.
                player.assists++;
                player.score += 30;
            }

            // Runs only for a carried-in goal, since a shot already set curOwner to -1. The ball
            // is dropped and pushed flat at strength 3 toward the other door: TeamA toward
            // DoorTeamB, any other team toward DoorTeamA.
            if (curOwner > -1) {
                SceneFootballTrigger football = sceneMgr.GetFootball();
                DiscardFootballInit(football, position);
                Vector3 direction = Vector3.zero;
                if (team == FightTeam.TeamA) {
                    direction = DoorTeamB.transform.position - position;
                } else {
                    direction = DoorTeamA.transform.position - position;
                }
                direction.y = 0f;
                direction.Normalize();
                football.AddForce(owner, football.transform.position, direction * 3f);
            }
            EventNotify.Broadcastmsg<int>((ushort)EventDefine.upFightData, GetPlayerACERank());
            if (team == FightTeam.TeamA) {
                PhotonTool.round.aTeamNum += 10;
            } else {
                PhotonTool.round.bTeamNum += 10;
            }
            EventNotify.Broadcastmsg((ushort)EventDefine.upFightRound);
            JoinFootballPlayerEffect( owner, team );
            // Clears the holder, so preOwner becomes the scorer until the next reset.
            curOwner = -1;
        }

        #endregion

        #region 贴球逻辑

        /// <summary>
        /// 接收等待开始
        /// </summary>
        protected virtual void OnReceiveBallWaitStart(object[] data) {
            PhotonTool.round.waitTime = 3;
            // data[0] wins over the preset 3. The wait timer is restarted only for a positive
            // wait.
            PhotonTool.round.waitTime = (int)data[0];
            if (PhotonTool.round.waitTime > 0) {
                WaitTimerFinish();
                WaitTimerStart(PhotonTool.round.waitTime * 1000);
            }

            CombatTool.firstAddition.spellSpAdd = 0f;

            // Resets the ball before pausing and repositioning players. Then hides every pooled
            // effect and stops the shared audio source.
            FootballInitialize();
            if( ctrl != null) {
                ctrl.moveMgr.pause = true;
                ctrl.logicMgr.pause = true;
            }
            OnFootballModeResetPlayersPosition();
            sceneMgr.Inactive();

            sceneMgr.PlayerWinnerAudio(false);
            sceneMgr.PlayerLoserAudio(false);
        }

        /// <summary>
        /// 接收比赛状态
        /// </summary>
        protected virtual void OnReceiveBallState(object[] data) {
            // Resyncs from the server's current state. For 0 and 1, data[1] is the round's
            // remaining seconds. For 2, it is the wait seconds. Other values change the state
            // without starting any timer.
            this.state = (State)(byte)data[0];
            
            if ((byte)state == 0 || (byte)state == 1) {
                PhotonTool.round.roundTime = (int)data[1];
                RoundTimerStart(PhotonTool.round.roundTime * 1000);
                EventNotify.Broadcastmsg((ushort)EventDefine.onFootballStart);
                // In Joined the round timer is started and then stopped at once, so the round time
                // is set but does not run.
                if ((byte)this.state == 1) {
                    StopTimer(_roundTimer);
                }
            } else if ((byte)state == 2) {
                PhotonTool.round.waitTime = (int)data[1];
                WaitTimerStart(PhotonTool.round.waitTime * 1000);
            }
            // Waiting pauses the local controller and puts the ball back at the center.
            if (state == State.Waiting && ctrl != null) {
                ctrl.moveMgr.pause = true;
                ctrl.logicMgr.pause = true;
            }

            if( (byte)this.state == 2) {
                FootballInitialize();
            }
        }

        /// <summary>
        /// 接收替换球位置
        /// </summary>
        protected virtual void OnReceiveBallReplace(object[] data) {
            // Drops the ball, free and unparented, at the position the server sends.
            Vector3 position = PhotonResolve.DeserializeVector3((byte[])data[0]);
            SceneFootballTrigger football = sceneMgr.GetFootball();
            DiscardFootballInit(football, position);
        }
        
        #endregion

        #region 队员重置

        /// <summary>
        /// point is not declared in this method, so if CombatManager.Inst is null, each player is
        /// moved to the last point assigned. Each player must have an entry in playerCache.
        /// </summary>
        protected void OnFootballModeResetPlayersPosition() {
            List<BasicController> list = BasicController.allPlayer;
            for (int i = 0; i < list.Count; i++) {
                BasicController sample = list[i];
                if( sample == null) {
                    continue;
                }
                FightPlayerData player = CombatTool.playerCache.GetPlayer(sample.ID);
                int sid = player.rebornIndex;
                if(CombatManager.Inst != null) {
                    point = CombatManager.Inst.GetPoint(sid, player.team);
                } 
                sample.self.position = point.point;
                sample.self.rotation = point.rotation;

                FightController controller = sample as FightController;
                // Freezes movement, restores full HP, clears god mode, sets the walk animation to
                // Idle, reloads the skin for the team and plays the reborn animation when one
                // exists.
                controller.moveMgr.pause = true;
                controller.recoil.rotate.touchEuler = Vector3.zero;
                player.curHp = player.maxHp;
                player.god = false;
                controller.recoil.move.target = point.point;
                controller.blend.isDie = controller.player.isDead;
                controller.blend.walkType = NewAnimBlend.EWalkType.Idle;
                controller.skinMgr.ShortLoad(controller.skin.curID, player.team);
                controller.notify.broadcast<NewAnimBlend.EWalkType>((ushort)EventDefine.WALKTYPE_SET, NewAnimBlend.EWalkType.Idle);
                MonoBehaviour script = controller.notify.broadcastFun<MonoBehaviour>((ushort)EventDefine.InitPlayerForFallDownManager);
                ThirdAnimatorManager anim = controller.GetComponent<ThirdAnimatorManager>();
                if (anim != null) {
                    anim.PlayReborn();
                }
            }

            // After the per-player loop, these steps run only when ctrl, the local controller, is set.
            if (ctrl != null) {
                // Restores the first-person cameras and mode, clears recoil and reselects the
                // cached current weapon in Form1.
                ctrl.look.scenecamera.enabled = true;
                ctrl.look.wponcamera.enabled = true;

                ctrl.recoil.Clear();
                ctrl.ctrlMode = CtrlMode.First;
                PlayerWponCache cache = PlayerWponManager.Inst.Get(this.ownerID);
                ctrl.current.SelectWpon(cache.curWponSID, EquipformType.Form1);
            }

            // Broadcasts a view open with ViewerType.None, then clears the weapon UI.
            EventNotify.Broadcastmsg<ViewerType, int, float>((ushort)EventDefine.VIEW_OPEN, ViewerType.None, -1, 0f);
            EventNotify.Broadcastmsg((ushort)EventDefine.WPON_UI_CLEAR);

            // Both are cleared so a stale preOwner from the last round cannot score through the
            // rolling-ball path.
            curOwner = -1;
            preOwner = -1;
        }
        #endregion

        #region 进球显示球员动效

        protected void JoinFootballPlayerEffect(int owner, FightTeam team) {
            // The local team's goal shows the win effect under the PVP UI root and plays the win
            // clip. Otherwise the loser effect and audio are used.
            if (team == PhotonTool.round.selfTeam) {
                GameObject obj = sceneMgr.GetWinFx();
                obj.SetActive(true);
                obj.transform.SetParent(WinFightUIManager.Inst.pvp.uibase.transform);
                obj.transform.localPosition = Vector3.zero;
                sceneMgr.PlayerWinnerAudio(true);
            } else {
                GameObject obj = sceneMgr.GetLoseFx();
                if (obj != null) {
                    obj.SetActive(true);
                }
                sceneMgr.PlayerLoserAudio(true);
            }

            GameObject doorGuide = sceneMgr.GetDoorGuide();
            if (doorGuide != null) {
                doorGuide.SetActive(false);
            }

            if (sceneMgr.GetBlueFootFx() != null) {
                sceneMgr.GetBlueFootFx().SetActive(false);
            }
            if (sceneMgr.GetRedFootFx() != null) {
                sceneMgr.GetRedFootFx().SetActive(false);
            }
            // The gold marker floats 2 units above the scorer only when the scorer is another
            // player.
            if (owner != ownerID && sceneMgr.GetGoldFootFx() != null) {
                sceneMgr.GetGoldFootFx().SetActive(true);
                sceneMgr.GetGoldFootFx().transform.SetParent(BasicController.Get(owner).self);
                sceneMgr.GetGoldFootFx().transform.localPosition = Vector3.up * 2;
            }
        }
        #endregion

        #region private 方法

        /// <summary>
        /// 碰触足球
        /// </summary>
        /// <param name="owner"></param>
        private void MasterHoldFootball(int owner) {
            SceneFootballTrigger football = sceneMgr.GetFootball();
            // The ball is parented to the local look root returned by the GameObjectIsSelf
            // broadcast, then offset and scaled to 0.35 so it shows in the first-person view.
            LookParameter look = ctrl.notify.broadcastFun<LookParameter>((ushort)EventDefine.GameObjectIsSelf);
            football.transform.SetParent(look.root);
            football.transform.localPosition = new Vector3(0f, -0.251f, 0.5f);
            football.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);

            football.OnHold(owner);
            football.gameObject.SetActive(true);
            football.tween.enabled = true;

            // Points the door guide at the opponent's door and shows the shoot button.
            OpenDoorGuideEffect(owner, PhotonTool.round.selfTeam);
            (WinFightUIManager.Inst.pvp.uimode as UIFightModeATH).uictrl.baseGroup.btnSheetBall.SetActive(true);
        }

        /// <summary>
        /// 队员碰触足球
        /// </summary>
        /// <param name="owner"></param>
        private void OtherHoldFootball(int owner) {
            SceneFootballTrigger football = sceneMgr.GetFootball();
            // A remote holder's ball is hidden. In its place, a marker 2 units above the holder
            // shows the team: blue for TeamA, red otherwise.
            football.transform.SetParent(null);
            football.gameObject.SetActive( false );
            football.transform.localScale = new Vector3(1f,1f,1f);
            football.collider.enabled = true;

            BasicController controller = BasicController.Get(owner);
            FightPlayerData player = CombatTool.playerCache.GetPlayer(owner);

            GameObject holdFX = null;
            if (player.team == FightTeam.TeamA) {
                holdFX = sceneMgr.GetBlueFootFx();
            } else {
                holdFX = sceneMgr.GetRedFootFx();
            }
            if (holdFX != null) {
                holdFX.transform.SetParent(controller.self);
                holdFX.gameObject.SetActive(true);
                holdFX.transform.localPosition = Vector3.up * 2;
            }

            football.OnHold(owner);
            (WinFightUIManager.Inst.pvp.uimode as UIFightModeATH).uictrl.baseGroup.btnSheetBall.SetActive(false);
        }

        /// <summary>
        /// 发射球
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="position"></param>
        private void DiscardFootball(int owner, Vector3 position) {
            SceneFootballTrigger football = sceneMgr.GetFootball();
            UnityEngine.Debug.LogError("DiscardFootball-----" + position.ToString());
            DiscardFootballInit(football, position);
            
            // Called with owner -1, so the door guide is hidden and all hold markers are cleared.
            OpenDoorGuideEffect(owner, FightTeam.None);
            InactiveHoldBallEffect();
            (WinFightUIManager.Inst.pvp.uimode as UIFightModeATH).uictrl.baseGroup.btnSheetBall.SetActive(false);
        }

        /// <summary>
        /// Shared step for every free-ball case (drop, shot, goal, replace). It sets world
        /// position, unit scale, collider on and tween off, so the ball leaves the held pose.
        /// </summary>
        private void DiscardFootballInit(SceneFootballTrigger ball, Vector3 position) {
            ball.transform.SetParent(null);
            ball.transform.localScale = new Vector3(1f, 1f, 1f);
            ball.transform.position = position;
            ball.collider.enabled = true;
            ball.tween.enabled = false;

            ball.gameObject.SetActive(true);
        }

        /// <summary>
        /// 显示门框体指引
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="team"></param>
        protected void OpenDoorGuideEffect(int owner, FightTeam team) {
            GameObject doorguideFx = sceneMgr.GetDoorGuide();
            if (doorguideFx != null) {
                // The guide appears only when owner > -1. TeamA's guide goes to DoorTeamBPosition,
                // TeamB's to DoorTeamAPosition, and FightTeam.None leaves its position unchanged.
                doorguideFx.SetActive(owner > -1);     // 大于-1表示玩家进入持球状态
                if (owner > -1) {
                    if (team == FightTeam.TeamA)
                    {
                        doorguideFx.transform.position = DoorTeamBPosition;
                    }
                    else if (team == FightTeam.TeamB)
                    {
                        doorguideFx.transform.position = DoorTeamAPosition;
                    }
                }
            }
        }

        /// <summary>
        /// Detaches and hides the blue and red markers and the door guide. The gold marker is left
        /// as it is.
        /// </summary>
        protected void InactiveHoldBallEffect() {
            GameObject holdFX = sceneMgr.GetBlueFootFx();
            if (holdFX != null) {
                holdFX.transform.SetParent(null);
                holdFX.gameObject.SetActive(false);
            }
            holdFX = sceneMgr.GetRedFootFx();
            if (holdFX != null) {
                holdFX.transform.SetParent(null);
                holdFX.gameObject.SetActive(false);
            }
            holdFX = sceneMgr.GetDoorGuide();
            if (holdFX != null) {
                holdFX.transform.SetParent(null);
                holdFX.gameObject.SetActive(false);
            }
        }
        #endregion

        #region private 属性

        public Vector3 DoorTeamAPosition {
            get {
                // Fixed indices: entry 4 is door A and entry 0 is door B. Together with entries 2
                // and 3 read in Init, triggers needs at least five entries in this order.
                return sceneMgr.triggers[4].transform.position;
            }
        }

        public Vector3 DoorTeamBPosition {
            get {
                return sceneMgr.triggers[0].transform.position;
            }
        }

        public GameObject DoorTeamA {
            get {
                return sceneMgr.triggers[4].gameObject;
            }
        }

        public GameObject DoorTeamB {
            get {
                return sceneMgr.triggers[0].gameObject;
            }
        }

        #endregion
    }
}
