/*
 * Runs the client side of a raid match by replaying what the Photon server sends about monsters:
 * it spawns monster controllers, moves and rotates them, plays their skills, and shows the danger
 * areas of their attacks. It also handles player death and reborn, supply points, item use, and
 * the round and game-over flow. Every monster handler finds its controller in dicMonControllers by
 * monster ID, so a message for an unregistered ID does nothing. Spawn requests wait in
 * gQueueCreateBOT, and OnUpdate takes out one of them every 15 frames. The win screen appears only
 * after RoundEnd has stored _RoundEndData and either the boss or core death movie has ended or the
 * VR mode is not Normal.
 */
using AppStart;
using Broadcast;
using Combat;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Enum;
using Combat.Other;
using Combat.SkinMgr.Model;
using ExitGames.Client.Photon;
using Fighting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static TimerSystem;
using UnityEngine;
using Logic;

namespace Combat.Game
{
    public class CombatModeRaid : CombatModeUAVBase
    {
        public const int ItemID = 1;

        /// <summary>
        /// Added to TimerSystem in GameOver and removed again when the success UI path runs.
        /// </summary>
        protected Timer _waitTimerBeforeGameOver = new Timer();
        /// <summary>
        /// Reset and rearmed each time the success UI is shown: 2500 ms later it broadcasts
        /// WinEffPlayEnd.
        /// </summary>
        protected Timer _waitTimerAfterWinEff = new Timer();
        /// <summary>
        /// Reset in Clear and RoundEnd. DieWaitInterval reads its remaining time to decide when to
        /// hide the skins.
        /// </summary>
        protected Timer _dieWait = new Timer();
        /// <summary>
        /// Monster controllers keyed by controller ID. The first controller registered for an ID is
        /// kept. Every AI_ handler resolves its target through GetMon, so events for IDs not in
        /// this map are dropped.
        /// </summary>
        private Dictionary<int, RaidMonController> dicMonControllers = new Dictionary<int, RaidMonController>();
        /// <summary>
        /// Projectile objects of skillType 7 casts, keyed by skill index ID, so that a later
        /// RemoveBattleItem event can end them early. Entries are never removed here.
        /// </summary>
        Dictionary<int, GameObject> dicProjCache = new Dictionary<int, GameObject>();

        /// <summary>
        /// Its teama list holds one point per object tagged RaidRebornPoint. A random one is used
        /// whenever the local player is revived.
        /// </summary>
        private PlayerPoint rebornPoints;
        /// <summary>
        /// Indexed by the integer in each supply point's object name, so a server index maps
        /// straight to a scene object.
        /// </summary>
        private SupplyPoint[] arrSupplyPoint;
        private GameObject gGobjEffSkillWarning;
        /// <summary>
        /// Whether the living local player stands inside any monster danger area. It is recomputed
        /// every 15th frame.
        /// </summary>
        public bool gInDanger { get; private set; }

        /// <summary>
        /// False until the first RoundStart. Only that first start turns god time on.
        /// </summary>
        protected bool gameStarting = false;
        /// <summary>
        /// Local player data, looked up lazily in OnUpdate and kept once found.
        /// </summary>
        private Fighting.FightPlayerData gSelf;
        public RaidDangerManager dangerAreaManager;
        public MovieViewCtl movieViewCtl;
        /// <summary>
        /// Set in CreateBOT for a TeamB Boss. Its death starts the end-of-game camera movie.
        /// </summary>
        protected RaidMonController _MainBossCtl;
        /// <summary>
        /// Set in CreateBOT for a TeamB Core. Its death starts the same movie as the boss.
        /// </summary>
        private RaidMonController _MainEnermyCoreCtl;
        /// <summary>
        /// Round-end payload saved by RoundEnd and later passed to the ShowRaidEndUI event. A
        /// non-null value also tells OnGameOverMoiveTimeEnd that the round is over.
        /// </summary>
        private object[] _RoundEndData;
        /// <summary>
        /// Set once the death movie's end event arrives. GameOver checks it to decide whether it
        /// must show the success UI itself.
        /// </summary>
        private bool _EndedMoveTime;
        /// <summary>
        /// Set when the success UI is shown, so that GameOver does not show it a second time.
        /// </summary>
        private bool _HasShowSuccessUI;
        /// <summary>
        /// Live count of TeamB summon caves. It goes up on spawn and on revive events and down on
        /// death, and each change is broadcast to the UI.
        /// </summary>
        protected int gCaveCount;

        /// <summary>
        /// Duplicate IDs are ignored, so a second controller with the same ID is not tracked and
        /// messages keep going to the first one.
        /// </summary>
        private void AddToMonConList(RaidMonController con)
        {
            if (!dicMonControllers.ContainsKey(con.ID))
                dicMonControllers.Add(con.ID, con);
        }

        /// <summary>
        /// Only the first object cached for a skill index ID is kept.
        /// </summary>
        private void AddToProjDicCache(int skillIndexid, GameObject gobj)
        {
            if (!dicProjCache.ContainsKey(skillIndexid))
                dicProjCache.Add(skillIndexid, gobj);
        }
        /// <summary>
        /// The movie camera updates every frame. The danger check and bot creation run only when
        /// Time.frameCount is a multiple of 15, which at 60 fps is four times a second. Three
        /// queued spawns therefore take 45 frames to finish.
        /// </summary>
        internal override void OnUpdate()
        {
            base.OnUpdate();

            if (movieViewCtl != null)
                movieViewCtl.DoUpdate();

            if (Time.frameCount % 15 != 0)
                return;

            // The old value is kept so that InDangerChanged fires only on a real change, not on
            // every check.
            bool oriInDanger = gInDanger;

            // The flag is cleared first, so a dead or not-yet-found local player always counts as
            // out of danger.
            gInDanger = false;

            // The lookup repeats every check until the player exists, and after that the cached
            // reference is used.
            if (gSelf == null)
                gSelf = FightPlayerDataManager.Inst.GetPlayer(PhotonNetwork.player.ID);

            if (gSelf != null && !gSelf.isDead)
            {
                // If the player's controller is missing, GetPlayerPos returns Vector3.zero and the
                // danger test runs at the world origin.
                Vector3 pos = GetPlayerPos(gSelf);
                gInDanger = dangerAreaManager.CheckInDanger(pos);
            }

            if (oriInDanger != gInDanger)
                EventNotify.Broadcastmsg<bool>(EventConst.InDangerChanged, gInDanger);

            // At most one queued spawn runs per check, which spreads the prefab instantiation over
            // several frames.
            if (gQueueCreateBOT.Count > 0)
            {
                object[] arg = gQueueCreateBOT.Dequeue();
                CreateBOT(arg);
            }
        }

        /// <summary>
        /// Resolves the player's controller by owner ID. A missing controller gives Vector3.zero
        /// rather than an exception.
        /// </summary>
        private Vector3 GetPlayerPos(Fighting.FightPlayerData player)
        {
            var playerController = BasicController.Get(player.ownerID);
            return playerController == null ? Vector3.zero : playerController.position;
        }

        /// <summary>
        /// Returns null for unknown IDs. Every caller checks for null before touching the monster.
        /// </summary>
        private RaidMonController GetMon(int id)
        {
            RaidMonController con = null;
            if (dicMonControllers.ContainsKey(id))
            {
                con = dicMonControllers[id];
            }

            return con;
        }

        /// <summary>
        /// The raid data manager is replaced before base.Init runs, so each new raid starts with
        /// fresh raid state. Init then sets up the mode, the reborn points, the player and the
        /// supply points. The danger manager and the movie controller are created here, so OnUpdate
        /// and OnMonDie depend on Init having run.
        /// </summary>
        public override void Init()
        {
            GameProData.Inst().raidDataManager = new DataManagerRaid();
            base.Init();

            InitMode();
            InitPlayerRebornPoint();
            InitFirstPlayerData();
            InitSupplyPointData();
            PlayBGM();
            LoadAudioAssets();
            this.dangerAreaManager = new RaidDangerManager();

            // The monster effect config is static and loaded only once, so later raids reuse the
            // cached asset.
            if (XmlsManager.RaidEffCfgForMon == null)
            {
                XmlsManager.RaidEffCfgForMon = (RaidMonEffCfg)AssetCache.Inst.LoadAsset(AssetType.SCRIPT, "raidmoneffcfgs");
            }

            movieViewCtl = new MovieViewCtl();
            // The movie controller drives the combat viewer's camera, the same one the player
            // looks through.
            movieViewCtl.Init(CombatManager.Inst.viewer.viewer.camera);

            // Pushes the initial item count to the UI from the data manager that was just created.
            EventNotify.Broadcastmsg(EventConst.UpdateItemCount, GameProData.Inst().raidDataManager.GetItemCout());

            // This listener is released in Clear. The others added in InitModelEvent are not.
            BroadcastMsg.Instance.AddListener<MsgBase>(LogicServerEvt.RaidItemUse.ToString(), NetReceiveItemUse);
        }

        /// <summary>
        /// Reacts only to a successful use of item 8050801. It tells the Photon server to apply the
        /// item, refreshes the item count, plays the used-item effect and shows a popup. Other
        /// items and non-zero ErrorId values do nothing.
        /// </summary>
        private void NetReceiveItemUse(MsgBase msg)
        {
            var m_msg = msg as MsgUseItemExData;

            if (m_msg.ItemId == 8050801)
            {
                if (m_msg.ErrorId == 0)
                {
                    PhotonEventCall.SendToServer((byte)PhotonNetS.RaidUseItem, new object[] { 8050801 });
                    EventNotify.Broadcastmsg(EventConst.UpdateItemCount, GameProData.Inst().raidDataManager.GetItemCout());
                    EventNotify.Broadcastmsg(EventConst.ShowItemUsedEff, true);
                    AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("RAID_ITEM_USE_RECOVER"));
                }
            }
        }

        /// <summary>
        /// Marks the room as a Raid and tells the UI. Subclasses override it to set their own mode
        /// type.
        /// </summary>
        protected virtual void InitMode()
        {
            PhotonTool.lastRoomData.ModeType = FightModeType.Raid;
            EventNotify.Broadcastmsg<FightModeType>(EventConst.ShowFightMode, FightModeType.Raid);
        }

        protected virtual void InitPlayerRebornPoint()
        {
            rebornPoints = new PlayerPoint();
            // Every object with this tag becomes a reborn point. Scenes without such objects leave
            // the list empty.
            GameObject[] objs = GameObject.FindGameObjectsWithTag("RaidRebornPoint");
            if (objs != null)
            {
                for (int i = 0; i < objs.Length; ++i)
                {
                    rebornPoints.teama.Add(new PlayerPoint.Point(objs[i].transform));
                }
            }
        }

        /// <summary>
        /// Loops on the "bgm" channel. OnMonDie fades that same channel out when the death movie
        /// starts.
        /// </summary>
        public virtual void PlayBGM()
        {
            SimpleAudioManager.Play2DSound("bmg_eff_dragon", SystemSetStaticData.PlayerSetMusic, "bgm", true);
        }

        /// <summary>
        /// Empty hook for subclasses that need extra audio.
        /// </summary>
        protected virtual void LoadAudioAssets()
        {

        }

        /// <summary>
        /// Handles the logic server's answer to a reborn request. On result 0, the local player is
        /// revived if raidOwnerIdToReborn is the local player. Otherwise the Photon server is told
        /// that the local player revived that player, and the revived client acts on the relayed
        /// RaidSomeOneRebornOther. Result 2 shows an error popup, and any other result is ignored.
        /// </summary>
        private void ReceiveRaidReborn(MsgBase arg1)
        {
            MsgRaidReborn msg = arg1 as MsgRaidReborn;
            if (msg.result == 0)
            {
                if (GameProData.Inst().raidDataManager.raidOwnerIdToReborn == PhotonNetwork.player.ID)
                {
                    RebornWithCoin();
                }
                else
                {
                    PhotonEventCall.SendToServer((byte)PhotonNetS.SomeOneRebornOther, new object[] { PhotonNetwork.player.ID, GameProData.Inst().raidDataManager.raidOwnerIdToReborn });
                }
            }
            else if (msg.result == 2)
            {
                AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WINBLACKMARKET_DIAMOND_MARKET_ERRO_3"));
            }
        }

        /// <summary>
        /// The three reborn entry points all end in RebornPlayer. They differ only in which event
        /// or message calls them.
        /// </summary>
        private void RebornWithAuto()
        {
            RebornPlayer();
        }

        private void RebornedByOther()
        {
            RebornPlayer();
        }

        private void RebornWithCoin()
        {
            RebornPlayer();
        }

        /// <summary>
        /// Events subscribed here drive monster death, reborn, hits, caves and the end-of-game
        /// movie. Only the GodTimeFinish handler is released in Clear.
        /// </summary>
        public override void InitModelEvent()
        {
            base.InitModelEvent();
            ModeNotify.Add(ModeEvent.GodTimeFinish, OnFirstPlayerGodTimeFinish);
            EventNotify.Add(EventConst.RaidTotalEndRebornWithAuto, RebornWithAuto);
            BroadcastMsg.Instance.AddListener<MsgBase>(LogicServerEvt.RaidReborn.ToString(), ReceiveRaidReborn);
            EventNotify.Add<ProjectHitInfo>(EventConst.PlayerHitedBySkill, OnPlayerHitedBySkill);
            EventNotify.Add<RaidMonController>(EventConst.MonDieByOwnerMethod, OnMonDie);
            EventNotify.Add(EventConst.GameOverMoveTimeEnd, OnGameOverMoiveTimeEnd);
            EventNotify.Add<RaidMonData>(EventConst.RaidRevieSummonCave, OnCaveRevie);
        }

        /// <summary>
        /// Called when the server revives a summon cave, so the count rises without a new spawn.
        /// </summary>
        private void OnCaveRevie(RaidMonData mon)
        {
            gCaveCount++;
            EventNotify.Broadcastmsg<int>(EventConst.UpdateCaveCount, gCaveCount);
        }

        /// <summary>
        /// Receives the event that OnGameOverMovieTimeEnd broadcasts. If RoundEnd already ran, the
        /// success UI is shown now. Otherwise the flag lets GameOver show it later.
        /// </summary>
        private void OnGameOverMoiveTimeEnd()
        {
            _EndedMoveTime = true;
            if (_RoundEndData != null)
            {
                EndMovieAndShowSuccessUI();
            }
        }

        /// <summary>
        /// Closes the movie and cancels the game-over wait timer in every case. Only a successful
        /// raid sets _HasShowSuccessUI, shows the end UI with the saved round data, plays the win
        /// sound and starts the 2500 ms timer that broadcasts WinEffPlayEnd.
        /// </summary>
        private void EndMovieAndShowSuccessUI()
        {
            movieViewCtl.Close();
            TimerSystem.Inst.Remove(_waitTimerBeforeGameOver);
            if (GameProData.Inst().raidDataManager.raidIsSuccess)
            {
                _HasShowSuccessUI = true;
                ModeNotify.Broadcastmsg<object[]>(ModeEvent.ShowRaidEndUI, _RoundEndData);
                SimpleAudioManager.Play2DSound("account_battlewin", SystemSetStaticData.PlayerSetSound, string.Empty, false);
                _waitTimerAfterWinEff.Reset();
                _waitTimerAfterWinEff.lifeTime = 2500;
                _waitTimerAfterWinEff.callback = OnWinEffEnd;
                TimerSystem.Inst.AddTimer(_waitTimerAfterWinEff);
            }
        }

        private void OnWinEffEnd()
        {
            EventNotify.Broadcastmsg(EventConst.WinEffPlayEnd);
        }

        /// <summary>
        /// Removes the monster's danger area and updates the cave count. In Normal VR mode, the
        /// death of the tracked boss or core opens a camera movie. The camera looks at a point 2
        /// units above the monster from modelradius + 4, so a radius of 3 gives a distance of 7,
        /// and then circles it. Other VR modes never open the movie, and GameOver covers that case.
        /// </summary>
        protected void OnMonDie(RaidMonController mon)
        {
            int monID = mon.ID;
            dangerAreaManager.RemoveDA(monID);

            if (mon.GetData().GetGrade() == ERaidMonGrade.SummerCave)
            {
                gCaveCount--;
                EventNotify.Broadcastmsg<int>(EventConst.UpdateCaveCount, gCaveCount);
            }

            if (VRManager._Mode == EVRMode.Normal)
            {
                bool hasMovie = false;
                if (_MainBossCtl != null && _MainBossCtl.ID == monID)
                {
                    // When the movie ends, its callback broadcasts GameOverMoveTimeEnd, which
                    // OnGameOverMoiveTimeEnd receives.
                    movieViewCtl.Open(5, () => OnGameOverMovieTimeEnd());
                    movieViewCtl.ActLookTar(_MainBossCtl.transform, _MainBossCtl.GetData().GetBaseData().modelradius + 4, 1.5f, _MainBossCtl.transform.position + new Vector3(0, 2, 0));
                    movieViewCtl.ActRound(_MainBossCtl.transform, _MainBossCtl.transform.position + new Vector3(0, 2, 0));
                    hasMovie = true;
                }
                else if (_MainEnermyCoreCtl != null && _MainEnermyCoreCtl.ID == monID)
                {
                    movieViewCtl.Open(5, () => OnGameOverMovieTimeEnd());
                    movieViewCtl.ActLookTar(_MainEnermyCoreCtl.transform, _MainEnermyCoreCtl.GetData().GetBaseData().modelradius + 4, 1.5f, _MainEnermyCoreCtl.transform.position + new Vector3(0, 2, 0));
                    movieViewCtl.ActRound(_MainEnermyCoreCtl.transform, _MainEnermyCoreCtl.transform.position + new Vector3(0, 2, 0));
                    hasMovie = true;
                }

                // While the movie plays, the player's controls are hidden and the music fades to
                // zero volume.
                if (hasMovie)
                {
                    PhotonTool.pvp.HideCtrlRoot();
                    SimpleAudioManager.TweenSoundVol("bgm", 0f, 2f);
                }
            }
        }

        /// <summary>
        /// Broadcasts the movie-end event that OnGameOverMoiveTimeEnd listens for. The two names
        /// differ by one letter.
        /// </summary>
        private void OnGameOverMovieTimeEnd()
        {
            EventNotify.Broadcastmsg(EventConst.GameOverMoveTimeEnd);
        }

        /// <summary>
        /// Hits on the local player are always reported to the Photon server. Hits on a living raid
        /// monster are reported only by the client whose own raidDamageRank is 1. Hits on other
        /// players, and on dead monsters, are not sent from this client.
        /// </summary>
        private void OnPlayerHitedBySkill(ProjectHitInfo hitinfo)
        {
            if (hitinfo.playerId == PhotonNetwork.player.ID)
            {
                PhotonEventCall.SendToServer((byte)PhotonNetS.BotAttack_client,
                    new object[]
                            {
                                hitinfo.playerId,
                                hitinfo.casterId,
                                hitinfo.skillId,
                                hitinfo.skillIndexId
                            });
            }
            else
            {
                var con = BasicController.Get(hitinfo.playerId);
                if (con != null && con.ctrlType == ECtrlType.RaidMon)
                {
                    var monCon = con as RaidMonController;
                    if (!monCon.IsDie() && FightPlayerDataManager.Inst.GetSelf().raidDamageRank == 1)
                    {
                        PhotonEventCall.SendToServer((byte)PhotonNetS.BotAttack_client,
                        new object[]
                                {
                                hitinfo.playerId,
                                hitinfo.casterId,
                                hitinfo.skillId,
                                hitinfo.skillIndexId
                                });
                    }
                }
            }

        }

        public override void InitFirstPlayerData()
        {
            base.InitFirstPlayerData();
        }

        /// <summary>
        /// 加载补给点信息,每个子类规则不一样.反正挂在名叫"SupplyPoint"的物体上面
        /// </summary>
        protected virtual void InitSupplyPointData()
        {
            // Includes inactive children. Each child's name must parse as an integer below the
            // child count: names 0, 1 and 2 fill a three-slot array. Any other name makes
            // int.Parse throw or the store go out of range. Points start hidden until
            // RefreshSupply shows them.
            GameObject supplyPointRoot = GameObject.Find(BattleNormalConst.SupplyPointName);
            if (supplyPointRoot != null)
            {
                SupplyPoint[] arrTempPoint = supplyPointRoot.GetComponentsInChildren<SupplyPoint>(true);
                arrSupplyPoint = new SupplyPoint[arrTempPoint.Length];
                for (int i = 0; i < arrTempPoint.Length; ++i)
                {
                    var point = arrTempPoint[i];
                    int index = int.Parse(point.gameObject.name);
                    point.gameObject.SetActive(false);
                    arrSupplyPoint[index] = point;
                }
            }
        }

        /// <summary>
        /// Stops the death timer and removes two subscriptions. Subscriptions made in
        /// InitModelEvent, other than GodTimeFinish, stay registered.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            ResetTimer(_dieWait);
            ModeNotify.Release(ModeEvent.GodTimeFinish, OnFirstPlayerGodTimeFinish);
            BroadcastMsg.Instance.ReleaseListener<MsgBase>(LogicServerEvt.RaidItemUse.ToString(), NetReceiveItemUse);
        }

        #region 客户端网络数据接收

        /// <summary>
        /// Routes each server event code to its handler. Codes not listed here go first to the
        /// EventOtherHandler hook and then to the base mode.
        /// </summary>
        protected override void OnEventCall(PhotonNetR code, object[] data)
        {
            switch (code)
            {
                case PhotonNetR.SyncNPC:
                    ReceiveBotPlayer(data);
                    break;
                case PhotonNetR.BotAttack:
                    ReceiveMonSkillCast(data);
                    break;
                case PhotonNetR.RaidDamagePlayer:
                    ReceiveDamagePlayersHP(data);
                    break;
                case PhotonNetR.RaidSetPlayerHP:
                    ReceiveSetPlayerHP(data);
                    break;
                case PhotonNetR.DoDamage_Receive:
                    ModeNotify.Broadcastmsg(ModeEvent.OnReceiveDamageEvent, data);
                    break;
                case PhotonNetR.RaidSomeOneRebornOther:
                    PhotonReceiveSomeOneRebornOther(data);
                    break;
                case PhotonNetR.RefreshSupply:
                    OnRefreshSupply(data);
                    break;
                case PhotonNetR.GetSupply:
                    OnGetSupply(data);
                    break;
                case PhotonNetR.RaidStepChange:
                    OnStepChange(data);
                    break;
                case PhotonNetR.RaidShowTips:
                    NetReceiveShowTips(data);
                    break;
                case PhotonNetR.SyncPlayerAssist:
                    ReceiveBotSetMoveSpeed(data);
                    break;
                default:
                    EventOtherHandler(code, data);
                    base.OnEventCall(code, data);
                    break;
            }
        }

        /// <summary>
        /// Expects the layout [type byte, monster id, speed float]. Only type 3 is acted on, and
        /// unknown monsters are skipped.
        /// </summary>
        private void ReceiveBotSetMoveSpeed(object[] data)
        {
            byte type = (byte)data[0];
            int monID = (int)data[1];

            //只有改移速的时候才有效
            if (type == 3)
            {
                float speed = (float)data[2];
                var mon = GetMon(monID);
                if (mon != null)
                {
                    mon.SetMoveSpeed(speed);
                }
            }
        }

        /// <summary>
        /// The server sends a language key, and the text is looked up locally before it reaches the
        /// tips UI.
        /// </summary>
        private void NetReceiveShowTips(object[] data)
        {
            string key = (string)data[0];
            EventNotify.Broadcastmsg(EventConst.ShowRaidTips, LanguageManager.GetText(key));
        }

        /// <summary>
        /// Hook for subclasses, called before the base handler for any code this switch does not
        /// handle.
        /// </summary>
        protected virtual void EventOtherHandler(PhotonNetR code, object[] data)
        {

        }

        /// <summary>
        /// Empty here. Subclasses that have raid stages override it.
        /// </summary>
        protected virtual void OnStepChange(object[] data)
        {

        }

        /// <summary>
        /// Expects [ownerId, maxHp, hp] and overwrites both values directly. Players the manager
        /// does not know are ignored.
        /// </summary>
        private void ReceiveSetPlayerHP(object[] data)
        {
            int ownerId = (int)data[0];
            int hpMax = (int)data[1];
            int hp = (int)data[2];
            var player = FightPlayerDataManager.Inst.GetPlayer(ownerId);
            if (player != null)
            {
                player.maxHp = hpMax;
                player.curHp = hp;
            }
        }

        /// <summary>
        /// The base reads this player's fields and moves index forward. The raid adds one more slot
        /// for raidDamage. The index moves past that slot even when ownerID is -1, so the next
        /// player's fields stay aligned. For example, if the base leaves index at 7, data[7] is
        /// read and index becomes 8.
        /// </summary>
        protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
        {
            bool isMyOwnerId = base.EnterBattleInitPlayerData(ownerID, data, ref index);
            int fightIndex = index;
            index++;
            if (ownerID == -1)
            {
                return isMyOwnerId;
            }
            FightPlayerData p = CombatTool.playerCache.GetPlayer(ownerID);
            if (p != null)
            {
                // A null slot stores -1 so that a missing value can be told apart from zero
                // damage.
                p.raidDamage = data[fightIndex] != null ? (int)data[fightIndex] : -1;
            }

            return isMyOwnerId;
        }

        /// <summary>
        /// Every element of data is a supply point index to show. Indexes at or past the array
        /// length are skipped, as is everything when the scene has no supply points.
        /// </summary>
        protected void OnRefreshSupply(object[] data)
        {
            int supplyIndex = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                supplyIndex = (int)data[i];
                if (arrSupplyPoint != null && arrSupplyPoint.Length > 0 && supplyIndex < arrSupplyPoint.Length)
                {
                    var point = arrSupplyPoint[supplyIndex];
                    point.SetShow(true);
                }
            }
        }

        /// <summary>
        /// Expects [supplyId, supplyIndex] and hides the picked point. OnChangeLifePop is broadcast
        /// even when the index is out of range.
        /// </summary>
        protected virtual void OnGetSupply(object[] data)
        {
            int supplyId = (int)data[0];
            int supplyIndex = (int)data[1];
            if (arrSupplyPoint != null && arrSupplyPoint.Length > 0 && supplyIndex < arrSupplyPoint.Length)
            {
                var point = arrSupplyPoint[supplyIndex];
                point.SetShow(false);
            }
            EventNotify.Broadcastmsg(EventConst.OnChangeLifePop);
        }

        /// <summary>
        /// Expects [payer id, revived id], the order ReceiveRaidReborn sends. The local player
        /// revives only if it is the revived one and is still dead. Every client shows the popup
        /// with both names in that order.
        /// </summary>
        private void PhotonReceiveSomeOneRebornOther(object[] data)
        {
            int hurterID = (int)data[0];
            int rebornerId = (int)data[1];

            FightPlayerData p = FightPlayerDataManager.Inst.GetPlayer(hurterID);
            FightPlayerData g = FightPlayerDataManager.Inst.GetPlayer(rebornerId);

            if (rebornerId == PhotonNetwork.player.ID && FightPlayerDataManager.Inst.GetSelf().isDead)
            {
                RebornedByOther();
            }
            EventNotify.Broadcastmsg(EventConst.OnPopUpForTip, string.Format(LanguageManager.GetText(LanguageKey.RAIDWHOREBORNWHO), p.playerName, g.playerName));
        }

        /// <summary>
        /// Expects [skill id, player ids, hp values], matched by index. Each entry becomes an
        /// 11-slot Hurt payload with the hp first, the skill and owner at slots 6 and 7, and the
        /// damage type and team last. The payload is sent to the hurt handlers of that player's
        /// controller.
        /// </summary>
        private void ReceiveDamagePlayersHP(object[] data)
        {
            int skill = (int)data[0];
            int[] playerIds = (int[])data[1];
            int[] hps = (int[])data[2];
            for (int i = 0; i < playerIds.Length; i++)
            {
                int ownerId = playerIds[i];
                int hp = hps[i];
                object[] dmgData = new object[11]
                        {
                            hp,
                            0,
                            0,
                            0,
                            false,
                            0,
                            skill,
                            ownerId,
                            0,
                            (byte)Combat.Constants.DamageType.Def,
                            (byte)FightTeam.TeamB
                        };

                BasicController con = BasicController.Get(ownerId);
                // The local player's hurt goes through CombatTool.first, and every other player's
                // goes through its own controller.
                if (con.ID == PhotonNetwork.player.ID)
                {
                    CombatTool.first.notify.broadcast((ushort)HurtEvtType.Hurt, dmgData);
                }
                else
                {
                    con.notify.broadcast((ushort)HurtEvtType.Hurt, dmgData);
                }
            }
        }

        /// <summary>
        /// Each element is one monster sub-message. Slot 0 is the monster ID, slot 1 is the
        /// BotOlEvent byte, and the payload starts at slot 2. Unknown event bytes are ignored, and
        /// AddPlayer is only queued, not created here.
        /// </summary>
        protected void ReceiveBotPlayer(object[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                object[] dataObj = (object[])data[i];
                byte type = (byte)dataObj[1];
                switch ((BotOlEvent)type)
                {
                    case BotOlEvent.AddPlayer:
                        AI_CreateBOT(dataObj);
                        break;
                    case BotOlEvent.Move:
                        AI_Move(dataObj);
                        break;
                    case BotOlEvent.AI_Rotate:
                        AI_Rotate(dataObj);
                        break;
                    case BotOlEvent.SkillReady:
                        AI_SkillReady(dataObj);
                        break;
                    case BotOlEvent.FlyUp:
                        AI_FlyUp(dataObj);
                        break;
                    case BotOlEvent.FlyDown:
                        AI_FlyDown(dataObj);
                        break;
                    case BotOlEvent.StopSKill:
                        AI_StopCasting(dataObj);
                        break;
                    case BotOlEvent.JumpTo:
                        AI_JumpTo(dataObj);
                        break;
                    case BotOlEvent.ChargeTo:
                        AI_ChargeTo(dataObj);
                        break;
                    case BotOlEvent.RemoveBattleItem:
                        AI_RemoveBattleItem(dataObj);
                        break;
                    case BotOlEvent.SetMonHp:
                        AI_SetMonHp(dataObj);
                        break;
                    case BotOlEvent.SetPosImme:
                        AI_SetPOSImme(dataObj);
                        break;
                }
            }
        }

        /// <summary>
        /// Expects [id, type, position bytes, look-target bytes] and snaps the monster there
        /// without moving it along a path.
        /// </summary>
        private void AI_SetPOSImme(object[] dataObj)
        {
            int monId = (int)dataObj[0];
            byte[] tempVec = (byte[])dataObj[2];
            Vector3 pos = GTool.Byte2Vector3(tempVec);
            byte[] tempTarPos = (byte[])dataObj[3];
            Vector3 tarPos = GTool.Byte2Vector3(tempTarPos);
            var mon = GetMon(monId);
            if (mon != null)
            {
                mon.moveCtr.ToPosAtOnce(pos, tarPos);
            }
        }

        /// <summary>
        /// Expects the new hp at slot 2. Unknown monsters are ignored.
        /// </summary>
        private void AI_SetMonHp(object[] dataObj)
        {
            int monId = (int)dataObj[0];
            int hp = (int)dataObj[2];
            var mon = GetMon(monId);
            if (mon != null)
            {
                mon.SetHp(hp);
            }
        }

        /// <summary>
        /// Slot 0 is the skill index ID that ReceiveMonSkillCast used to cache a skillType 7
        /// projectile. An object that is still active in the hierarchy is killed at once through
        /// its EffLifeTimer.
        /// </summary>
        private void AI_RemoveBattleItem(object[] dataObj)
        {
            int casterid = (int)dataObj[0];
            if (dicProjCache.ContainsKey(casterid))
            {
                var obj = dicProjCache[casterid];
                if (obj != null && obj.activeInHierarchy)
                {
                    EffLifeTimer life = obj.GetComponent<EffLifeTimer>();
                    if (life != null)
                        life.KillAtOnce();
                }
            }
        }

        /// <summary>
        /// Expects [id, type, skill id, hit flag, target bytes, duration ms], so 800 gives 0.8 s.
        /// The charge needs both the monster and the skill config. It stops normal movement,
        /// removes the ready effect and the danger area, and disables the move controller so path
        /// following does not fight the charge. The flag can only set NeedCheckHit to true here,
        /// never back to false.
        /// </summary>
        private void AI_ChargeTo(object[] dataObj)
        {
            int monId = (int)dataObj[0];
            int skillid = (int)dataObj[2];
            bool needCheckHit = (int)dataObj[3] > 0;
            byte[] tempTarPos = (byte[])dataObj[4];
            Vector3 tarPos = GTool.Byte2Vector3(tempTarPos);
            float time = (int)dataObj[5] / 1000f;
            var mon = GetMon(monId);
            Raidskillmon skillConfig = XmlsManager.Inst.raidskillmon.GetDataById(skillid);
            if (mon != null && skillConfig != null)
            {
                mon.move.Stop();
                mon.PlayAnim(skillConfig.anim);
                // Config fields equal to StringConstant.Zero are treated the same as empty ones,
                // meaning there is no effect or bone.
                if (!string.IsNullOrEmpty(skillConfig.ready_eff) && skillConfig.ready_eff != StringConstant.Zero)
                {
                    if (!string.IsNullOrEmpty(skillConfig.ready_bon) && skillConfig.ready_bon != StringConstant.Zero)
                    {
                        var gobj = GTool.FindGobjInDescendant(mon.SkinRoot.gameObject, skillConfig.ready_bon);
                        EffectManagerForBattle._Instane.RemoveEffFromGobj(skillConfig.ready_eff, gobj);
                    }
                    else
                    {
                        EffectManagerForBattle._Instane.RemoveEffFromGobj(skillConfig.ready_eff, mon.SkinRoot.gameObject);
                    }
                }

                dangerAreaManager.RemoveDA(monId);

                mon.moveCtr.SetEnable(false);
                mon.ChargeTo(tarPos, time);
                if (needCheckHit)
                    mon.NeedCheckHit = true;
                mon.CastingSkillId = skillid;
            }
        }

        //时间参数是毫秒
        private void AI_JumpTo(object[] dataObj)
        {
            int monId = (int)dataObj[0];
            byte[] tempVec = (byte[])dataObj[2];
            Vector3 pos = GTool.Byte2Vector3(tempVec);
            // A 1500 ms payload becomes a 1.5 s jump.
            float time = (int)dataObj[3] / 1000f;
            var mon = GetMon(monId);
            if (mon != null)
            {
                mon.JumpTo(pos, time);
            }
        }

        //时间参数是毫秒
        private void AI_FlyDown(object[] dataObj)
        {
            int monId = (int)dataObj[0];
            int height = (int)dataObj[2];
            float time = (int)dataObj[3] / 1000f;
            var mon = GetMon(monId);
            if (mon != null)
            {
                mon.FlyTo(new Vector3(mon.GetCurPosition.x, height, mon.GetCurPosition.z), time);
            }
        }

        /// <summary>
        /// Same computation as AI_FlyDown. The target height is absolute either way, so the
        /// direction comes from the sent value.
        /// </summary>
        private void AI_FlyUp(object[] dataObj)
        {
            int monId = (int)dataObj[0];
            int height = (int)dataObj[2];
            float time = (int)dataObj[3] / 1000f;
            var mon = GetMon(monId);
            if (mon != null)
            {
                mon.FlyTo(new Vector3(mon.GetCurPosition.x, height, mon.GetCurPosition.z), time);
            }
        }


        //时间参数是毫秒
        private void AI_SkillReady(object[] data)
        {
            int monId = (int)data[0];
            int skillId = (int)data[2];
            byte[] tempPos = (byte[])data[3];
            Vector3 toward = GTool.Byte2Vector3(tempPos);
            byte[] tempCenter = (byte[])data[4];
            Vector3 center = GTool.Byte2Vector3(tempCenter);
            float width = (float)data[5];
            float length = (float)data[6];
            int attackType = (int)data[7];
            float castRange = (float)data[8];
            float maxHeight = (float)data[9];
            //攻击boss专用，尸体规则特例
            int bossCasterId = (int)data[10];
            var mon = GetMon(monId);

            Raidskillmon skillConfig = XmlsManager.Inst.raidskillmon.GetDataById(skillId);
            //第一次服务器坐标偏移太大
            if (mon != null)
            {
                NavMeshHit hit;
                // Moves the area center to the NavMesh within 8 units on area mask 1. Direction is
                // then measured at that height and flattened to a unit vector.
                if (NavMesh.SamplePosition(center, out hit, 8, 1))
                {
                    center = hit.position;
                }

                toward.y = hit.position.y;
                toward = (toward - center).normalized;

            }

            if (skillConfig != null)
            {
                if (mon != null)
                {
                    if (skillConfig.ready_anim != StringConstant.Zero)
                    {
                        mon.PlayAnim(skillConfig.ready_anim);
                    }
                    else
                    {
                        // Configs with no ready animation fall back to idle on the ground or to
                        // fly in the air.
                        if (mon.GetAirState() == MonAirState.NotInAir)
                            mon.PlayAnim("idle");
                        else
                            mon.PlayAnim("fly");
                    }

                    if (!string.IsNullOrEmpty(skillConfig.ready_sound) && skillConfig.ready_sound != StringConstant.Zero)
                    {
                        SimpleAudioManager.PlaySound(mon.Source, skillConfig.ready_sound, SystemSetStaticData.PlayerSetSound);
                    }
                }

                if (!string.IsNullOrEmpty(skillConfig.ready_eff) && skillConfig.ready_eff != StringConstant.Zero)
                {

                    if (!string.IsNullOrEmpty(skillConfig.ready_bon) && skillConfig.ready_bon != StringConstant.Zero)
                    {
                        if (mon != null)
                        {
                            var gobj = GTool.FindGobjInDescendant(mon.SkinRoot.gameObject, skillConfig.ready_bon);
                            // The ready effect starts after ready_time_before ms, so 500 delays it
                            // 0.5 s.
                            EffectManagerForBattle._Instane.AddEffToGobjDelay(skillConfig.ready_eff, gobj, Vector3.zero, Vector3.zero, false, skillConfig.ready_time_before / 1000f);
                        }
                    }
                    else
                    {
                        Vector3 pos = Vector3.zero;
                        Vector3 forward = Vector3.zero;
                        if (mon != null)
                        {
                            pos = GTool.String2Vector3(skillConfig.ready_pos);
                            forward = mon.SkinRoot.forward;
                            EffectManagerForBattle._Instane.AddEffToGobjDelay(skillConfig.ready_eff, mon.SkinRoot.gameObject, pos, forward, false, skillConfig.ready_time_before / 1000f);
                        }
                        else
                        {
                            pos = center;
                            forward = toward;
                        }
                    }
                }

                //如果用casterID,说明需要获取尸体，而不是怪物的基类配置
                BasicController caster = BasicController.Get(bossCasterId);
                Transform casterTransform = null;
                if (caster != null)
                    casterTransform = caster.self;
                dangerAreaManager.AddDA(monId, casterTransform, center, toward, width, length, attackType, castRange, maxHeight);
            }

        }

        /// <summary>
        /// Expects [bot id, type, position bytes] and places the online bot at the decoded position
        /// on reborn.
        /// </summary>
        private void Bot_Reborn(object[] data)
        {
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot((int)data[0]);
            Vector3 pos = new Vector3();
            byte[] tempPos = (byte[])data[2];
            pos = GTool.Byte2Vector3(tempPos);
            bot.OnReborn(pos);
        }

        /// <summary>
        /// Spawn requests from AI_CreateBOT, drained one at a time by OnUpdate.
        /// </summary>
        Queue<object[]> gQueueCreateBOT = new Queue<object[]>();
        /// <summary>
        /// Expects [id, type, typeID, ownerID, level, team, position bytes, rotation bytes,
        /// born-effect byte, speed float]. Data with no base config is dropped before anything is
        /// instantiated. Otherwise the prefab is created, registered with the player data manager
        /// and in dicMonControllers, tracked by grade, tagged if it is a tower or core, and given a
        /// born effect and its speed.
        /// </summary>
        private void CreateBOT(object[] dataObj)
        {
            int playerId = (int)dataObj[0];
            int typeID = (int)dataObj[2];
            int ownerID = (int)dataObj[3];
            int playerLevel = (int)dataObj[4];
            // The team arrives boxed as an int and is cast to byte and then to the enum. A direct
            // cast to byte would fail on the boxed int.
            FightTeam team = (FightTeam)(byte)(int)dataObj[5];
            Vector3 pos = new Vector3();
            byte[] tempVec = (byte[])dataObj[6];
            pos = GTool.Byte2Vector3(tempVec);
            Vector3 rot = new Vector3();
            byte[] tempRot = (byte[])dataObj[7];
            rot = GTool.Byte2Vector3(tempRot);

            bool effBorn = (byte)dataObj[8] > 0;

            float speed = -1;
            speed = (float)dataObj[9];

            NavMeshHit hit;
            // Only monsters that move (speed > 0) are snapped to the NavMesh, and the look-at
            // target is levelled to the snapped height. Static monsters keep their exact sent
            // position.
            if (speed > 0 && NavMesh.SamplePosition(pos, out hit, 8, 1))
            {
                pos = hit.position;
                rot.y = pos.y;
            }

            RaidMonData monData = new RaidMonData(playerId, typeID, ownerID, playerLevel, team);
            if (monData.GetBaseData() == null)
            {
                return;
            }
            GameObject bot = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/RaidMons/RaidMon")) as GameObject;
            if (bot != null)
            {
                RaidMonController con = bot.GetComponent<RaidMonController>();

                con.Init(monData);
                bot.name = con.GetData().GetBaseData().name + con.ID;
                con.SetPosAndLookAt(pos, rot);

                FightPlayerDataManager.Inst.AddPlayerData(monData);
                AddToMonConList(con);

                ERaidMonGrade grade = monData.GetGrade();

                // Only TeamB monsters become the tracked boss or core or count as caves. A later
                // Boss or Core spawn replaces the tracked controller.
                if (team == FightTeam.TeamB)
                {
                    if (grade == ERaidMonGrade.Boss)
                    {
                        EventNotify.Broadcastmsg<RaidMonData>(EventConst.LoadRaidBossHpUI, monData);
                        _MainBossCtl = con;
                    }
                    else if (grade == ERaidMonGrade.Core)
                    {
                        EventNotify.Broadcastmsg<RaidMonData>(EventConst.LoadEnermyCoreHpUI, monData);
                        _MainEnermyCoreCtl = con;
                    }
                    else if (grade == ERaidMonGrade.SummerCave)
                    {
                        gCaveCount++;
                        EventNotify.Broadcastmsg<int>(EventConst.UpdateCaveCount, gCaveCount);
                    }
                }

                if (grade == ERaidMonGrade.EngTowerATK || grade == ERaidMonGrade.EngTowerHP || grade == ERaidMonGrade.Core)
                {
                    AddTagEffToTower(con);
                }

                // Born effects exist only for Boss and Normal grades. Other grades appear with no
                // effect even when the flag is set.
                if (effBorn)
                {
                    //出生特效
                    if (monData.GetGrade() == ERaidMonGrade.Boss)
                    {
                        StartComeOnStage(con, pos, rot);
                    }
                    else if (monData.GetGrade() == ERaidMonGrade.Normal)
                    {
                        string effborn = monData.GetBaseData().borneffects;
                        if (!string.IsNullOrEmpty(effborn) && effborn != StringConstant.Zero)
                            EffectManagerForBattle._Instane.AddEffToPosDelay(monData.GetBaseData().borneffects, pos, con.transform.forward, true, 0);
                    }
                }


                // The speed is also stored as the original maximum speed, so later speed changes
                // can go back to the spawn value.
                con.SetMoveSpeed(speed);
                con.moveCtr.oriMaxSpeed = speed;
            }
            else
            {
                Debug.LogError("Init raid mon model error,typeid->" + typeID);
            }
        }

        /// <summary>
        /// Queued instead of created at once, so a burst of spawns does not instantiate every
        /// prefab in one frame.
        /// </summary>
        private void AI_CreateBOT(object[] dataObj)
        {
            gQueueCreateBOT.Enqueue(dataObj);
        }

        /// <summary>
        /// TeamA towers get a green arrow and TeamB towers a red one. Any other team leaves the
        /// effect name empty. The arrow floats 0.8 above the model bounds height, so a 5-unit tall
        /// tower gets it at 5.8. HideByDis uses a distance of 30 from the local player.
        /// </summary>
        private void AddTagEffToTower(RaidMonController mon)
        {
            string arrow = string.Empty;
            FightTeam team = mon.GetData().team;
            if (team == FightTeam.TeamA)
            {
                arrow = "arrow_green";
            }
            else if (team == FightTeam.TeamB)
            {
                arrow = "arrow_red";
            }
            float height = mon.GetModelBounds().size.y;

            GameObject tag = EffectManagerForBattle._Instane.AddEffToGobjDelay(arrow, mon.SkinRoot.gameObject, new Vector3(0, height + 0.8f, 0), Vector3.zero, false);
            tag.name = "TowerTag";
            var hide = tag.AddComponent<HideByDis>();
            tag.AddComponent<TarMPlayer>();
            hide.Init(mon.GetData(), CombatTool.first.transform, 30, tag.transform.position);
        }

        /// <summary>
        /// In RaidTri3 only a blue spawn effect plays. In every other mode the skin root is raised
        /// to height 40 and the boss flies down after the effect. The effect faces from the spawn
        /// point toward the look-at point.
        /// </summary>
        private void StartComeOnStage(RaidMonController mon, Vector3 startPos, Vector3 lookAt)
        {
            if (PhotonTool.lastRoomData.ModeType == FightModeType.RaidTri3)
            {
                EffectManagerForBattle._Instane.AddEffToPosDelay("boss01_chusheng_blue", startPos, lookAt - startPos, true);
            }
            else
            {
                mon.SetSkinRootHeight(40);
                EffectManagerForBattle._Instane.AddEffToPosDelay("boss01_chusheng", startPos, lookAt - startPos, true);
                mon.ComeOnStageFlyDown(0.5f, 1.5f);
            }
        }

        /// <summary>
        /// lastTimeMove and trackMoveIndex are used only by the debug markers in AI_Move. isRevive
        /// is true only while RebornPlayer runs.
        /// </summary>
        float lastTimeMove = 0;
        int trackMoveIndex = 0;
        bool isRevive = false;

        /// <summary>
        /// Expects [id, type, array of position byte arrays] and walks the points from last to
        /// first. On the first pass, the last point, SetNearPos can clear the queued targets when
        /// it returns true.
        /// </summary>
        private void AI_Move(object[] dataObj)
        {
            int monId = (int)dataObj[0];

            var mon = GetMon(monId);
            if (mon == null)
            {
                return;
            }

            object[] points = ((object[])dataObj[2]);

            for (int i = points.Length - 1; i >= 0; --i)
            {
                byte[] tempVec = (byte[])points[i];
                Vector3 pos = GTool.Byte2Vector3(tempVec);
                // When trackMove is on, a sphere marks each point slightly above the ground. The
                // marker is named with a running index and the seconds since the previous one,
                // such as "4/0.25".
                if (mon.trackMove)
                {
                    trackMoveIndex++;
                    GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sphere")) as GameObject;
                    go.transform.position = pos + new Vector3(0, 0.3f, 0);
                    go.name = trackMoveIndex.ToString() + "/" + (Time.time - lastTimeMove).ToString("0.00");
                    lastTimeMove = Time.time;
                }

                mon.moveCtr.SetEnable(true);
                mon.moveCtr.ToTargetPos(pos);
                mon.moveCtr.targetDir = Vector3.zero;
                if (i == points.Length - 1)
                {
                    if (mon.moveCtr.SetNearPos(pos))
                    {
                        mon.moveCtr.ClearTargets();
                    }
                }
            }
        }

        /// <summary>
        /// Dead or unknown monsters are not turned. The target point is read with Photon's Protocol
        /// as three floats in order, and only its horizontal direction from the monster is used.
        /// </summary>
        private void AI_Rotate(object[] data)
        {
            Vector3 target = new Vector3();
            int monId = (int)data[0];

            var mon = GetMon(monId);
            if (mon == null || mon.IsDie())
            {
                return;
            }

            byte[] tempVec = (byte[])data[2];
            int off = 0;
            ExitGames.Client.Photon.Protocol.Deserialize(out target.x, tempVec, ref off);
            ExitGames.Client.Photon.Protocol.Deserialize(out target.y, tempVec, ref off);
            ExitGames.Client.Photon.Protocol.Deserialize(out target.z, tempVec, ref off);
            Vector3 forward = new Vector3(target.x - mon.transform.position.x, 0, target.z - mon.transform.position.z);
            mon.Rotate(forward, null);
        }

        /// <summary>
        /// Needs both the monster and the config. Channeling ends and the break event is broadcast
        /// at once. The cast effect is then removed from the configured bone, or from the skin root
        /// when no bone is set.
        /// </summary>
        private void AI_StopCasting(object[] data)
        {
            int monId = (int)data[0];
            int skillId = (int)data[2];

            var mon = GetMon(monId);
            Raidskillmon skillConfig = XmlsManager.Inst.raidskillmon.GetDataById(skillId);
            if (mon != null && skillConfig != null)
            {
                mon.Skillchanneling = false;
                //人动画会比skillend协议更早来
                mon.notify.broadcast((ushort)EvtType.CombatCtrlState_ChannelingBreak);

                if (!string.IsNullOrEmpty(skillConfig.eff) && skillConfig.eff != StringConstant.Zero)
                {
                    if (!string.IsNullOrEmpty(skillConfig.bon) && skillConfig.bon != StringConstant.Zero)
                    {
                        var gobj = GTool.FindGobjInDescendant(mon.SkinRoot.gameObject, skillConfig.bon);
                        EffectManagerForBattle._Instane.RemoveEffFromGobj(skillConfig.eff, gobj);
                    }
                    else
                    {
                        EffectManagerForBattle._Instane.RemoveEffFromGobj(skillConfig.eff, mon.SkinRoot.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// Expects [skill index id, monster id, skill id, origin, target, speed, corpse caster id,
        /// range, skillType, channeling flag, extra range]. The speed arrives multiplied by 1000,
        /// so 20000 becomes 20. The target height snaps to the NavMesh within 8 units. monPos stays
        /// zero when no NavMesh point is found.
        /// </summary>
        private void ReceiveMonSkillCast(object[] data)
        {
            int skillindexId = (int)data[0];
            int monId = (int)data[1];
            int skillId = (int)data[2];

            byte[] skillOrigin = (byte[])data[3];
            Vector3 skillOri = GTool.Byte2Vector3(skillOrigin);

            byte[] skillPosOrigin = (byte[])data[4];
            Vector3 skillTargetPos = GTool.Byte2Vector3(skillPosOrigin);

            float speed = (int)data[5] / 1000f;
            int deathByCasterId = (int)data[6];
            float range = (float)data[7];
            int skillType = (int)data[8];
            bool isChanneling = (int)data[9] > 0;
            float extraRange = (float)data[10];
            var mon = GetMon(monId);
            Raidskillmon skillConfig = XmlsManager.Inst.raidskillmon.GetDataById(skillId);

            string monName = string.Empty;
            if (mon != null)
            {
                monName = mon.GetData().playerName;
            }

            Vector3 monPos = Vector3.zero;
            NavMeshHit hit;
            if (NavMesh.SamplePosition(skillTargetPos, out hit, 8, 1))
            {
                monPos = hit.position;
                skillTargetPos.y = monPos.y;
            }

            // Without a skill config nothing plays. Animation, sound, channeling and danger-area
            // removal need the monster, while position-based effects can still play without it.
            if (skillConfig != null)
            {
                if (mon != null)
                {
                    mon.move.Stop();
                    mon.PlayAnim(skillConfig.anim);
                    if (isChanneling)
                    {
                        mon.Skillchanneling = true;
                    }
                    SimpleAudioManager.PlaySound(mon.Source, skillConfig.sound, SystemSetStaticData.PlayerSetSound);

                    dangerAreaManager.RemoveDA(monId);

                }
                if (!string.IsNullOrEmpty(skillConfig.ready_eff) && skillConfig.ready_eff != StringConstant.Zero)
                {
                    if (!string.IsNullOrEmpty(skillConfig.ready_bon) && skillConfig.ready_bon != StringConstant.Zero)
                    {
                        if (mon != null)
                        {
                            var gobj = GTool.FindGobjInDescendant(mon.SkinRoot.gameObject, skillConfig.ready_bon);
                            EffectManagerForBattle._Instane.RemoveEffFromGobj(skillConfig.ready_eff, gobj);
                        }
                    }
                    else
                    {
                        if (mon != null)
                        {
                            EffectManagerForBattle._Instane.RemoveEffFromGobj(skillConfig.ready_eff, mon.SkinRoot.gameObject);
                        }
                    }

                }


                if (!string.IsNullOrEmpty(skillConfig.eff) && skillConfig.eff != StringConstant.Zero)
                {
                    // The loop flag passed to the effect is the opposite of the channeling flag.
                    bool m_isLoop = !isChanneling;
                    if (!string.IsNullOrEmpty(skillConfig.bon) && skillConfig.bon != StringConstant.Zero)
                    {
                        if (mon != null)
                        {
                            var gobj = GTool.FindGobjInDescendant(mon.SkinRoot.gameObject, skillConfig.bon);
                            EffectManagerForBattle._Instane.AddEffToGobjDelay(skillConfig.eff, gobj, Vector3.zero, Vector3.zero, m_isLoop, skillConfig.time_before / 1000f);
                        }
                    }
                    else
                    {
                        // A pos of "ori" puts the effect at the snapped target position. Any other
                        // value is an offset in the monster's skin space.
                        if (skillConfig.pos == "ori")
                        {
                            EffectManagerForBattle._Instane.AddEffToPosDelay(skillConfig.eff, skillTargetPos, Vector3.forward, m_isLoop, skillConfig.time_before / 1000f);
                        }
                        else if (mon != null)
                        {
                            // This path places the effect relative to the monster, so it runs only
                            // when the monster exists.
                            var offPos = mon.SkinRoot.localToWorldMatrix.MultiplyPoint(GTool.String2Vector3(skillConfig.pos));
                            Vector3 effForward = mon.SkinRoot.forward;
                            EffectManagerForBattle._Instane.AddEffToPosDelay(skillConfig.eff, offPos, effForward, m_isLoop, skillConfig.time_before / 1000f);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(skillConfig.projectile) && skillConfig.projectile != StringConstant.Zero)
                {
                    Vector3 forwardPos = Vector3.zero;
                    if (mon != null)
                    {
                        // With a known monster, the projectile starts at the configured offset in
                        // skin space and points along the skin rotation combined with the
                        // configured rotation. Without one, it flies from the sent origin toward
                        // the target.
                        skillOri = mon.SkinRoot.localToWorldMatrix.MultiplyPoint(GTool.String2Vector3(skillConfig.projectile_oripos));
                        Quaternion rotationQ = Quaternion.Euler(GTool.String2Vector3(skillConfig.projectile_orirot));
                        forwardPos = mon.SkinRoot.rotation * rotationQ * Vector3.forward;
                    }
                    else
                    {
                        forwardPos = (skillTargetPos - skillOri).normalized;
                    }


                    // -1 marks a projectile whose monster is not known on this client.
                    int casterID = -1;
                    if (mon != null)
                    {
                        casterID = mon.ID;
                    }
                    ProjectData projectedData = new ProjectData(skillType, skillTargetPos, deathByCasterId, speed, range, skillConfig.id, casterID);
                    projectedData.rayLength = extraRange;
                    projectedData.skillIndexId = skillindexId;
                    projectedData.curvity = skillConfig.curvity;
                    NavMeshHit temphit;
                    //独目getdown特殊处理
                    if (skillType == 7)
                    {
                        if (NavMesh.SamplePosition(skillOri, out temphit, 8, 1))
                        {
                            Vector3 space = monPos;
                            skillOri.y = space.y + 1;
                        }
                    }

                    GameObject projectObj = EffectManagerForBattle._Instane.AddProjectEffDelay(skillConfig.projectile, skillOri, forwardPos, false, skillConfig.time_before / 1000f, projectedData, skillConfig.projectile_dead);

                    // Only skillType 7 projectiles are cached, so AI_RemoveBattleItem can end them
                    // early.
                    if (skillType == 7 && projectObj != null)
                    {
                        AddToProjDicCache(skillindexId, projectObj);
                    }
                }
                else if (!string.IsNullOrEmpty(skillConfig.projectile) && skillConfig.projectile_dead != StringConstant.Zero && mon != null)
                {
                    Vector3 forwardPos = Vector3.zero;
                    var oriPos = mon.SkinRoot.localToWorldMatrix.MultiplyPoint(Vector3.zero);
                    forwardPos = mon.SkinRoot.forward;
                    EffectManagerForBattle._Instane.AddEffToPosDelay(skillConfig.projectile_dead, oriPos, forwardPos, true);
                }
            }

        }

        /// <summary>
        /// A radius of 0 or less disables the shake, and a dead local player is never shaken.
        /// Otherwise the look root shakes for 0.5 when it is within the radius of the origin.
        /// </summary>
        private void CheckShake(Vector3 oriPos, float shakeRadius, float delay)
        {
            if (shakeRadius > 0)
            {
                if (!CombatTool.firstFightCtrl.player.isDead)
                {
                    float dis = (CombatTool.firstFightCtrl.position - oriPos).magnitude;
                    if (dis <= shakeRadius)
                        iTween.ShakePosition(CombatTool.firstFightCtrl.look.root.gameObject, iTween.Hash("amount", new Vector3(0.3f, 0.3f, 0.3f), "islocal", true, "time", 0.5f));
                }
            }
        }
        #endregion

        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            base.OnGameStateAndGameProgerss(data);
        }

        /// <summary>
        /// The server sends the wait in seconds and the timer takes milliseconds, so 5 becomes
        /// 5000. Any running wait timer is stopped first. A null payload returns before
        /// _notInitWaiting is set.
        /// </summary>
        protected override void WaitForRoundStart(object[] data)
        {
            if (data == null) return;
            PhotonTool.round.waitTime = (int)data[0];
            if (PhotonTool.round.waitTime > 0)
            {
                WaitTimerFinish();
                WaitTimerStart(PhotonTool.round.waitTime * 1000);
            }
            _notInitWaiting = true;
        }

        /// <summary>
        /// Stops the wait timer, starts the round timer in milliseconds and unpauses the local
        /// controller. God time is granted only on the first start, because gameStarting stays true
        /// after that.
        /// </summary>
        protected override void RoundStart(object[] data)
        {
            base.RoundStart(data);
            WaitTimerFinish();
            RoundTimerStart(PhotonTool.round.roundTime * 1000);
            EventNotify.Broadcastmsg(EventConst.ShowPauseImage, false);
            if (!gameStarting)
                SetGodTimeState(true);

            if ((UnityEngine.Object)ctrl != (UnityEngine.Object)null)
            {
                this.ctrl.moveMgr.pause = false;
                this.ctrl.logicMgr.pause = false;
            }

            gameStarting = true;
        }

        /// <summary>
        /// Stops every timer and pauses the local controller. A data[0] byte above 0 means the raid
        /// succeeded, which makes the local team the winner; otherwise TeamB wins. The payload is
        /// kept for the success UI that GameOver or the movie end shows later.
        /// </summary>
        protected override void RoundEnd(object[] data)
        {
            ResetTimer(_dieWait);
            ResetTimer(_roundTimer);
            ResetTimer(_waitTimer);
            curState = RoundState.RoundEnd;

            // The value arrives as a byte and is widened to an int, so only 0 counts as a failure.
            int killer = (byte)data[0];

            if ((UnityEngine.Object)ctrl != (UnityEngine.Object)null)
            {
                this.ctrl.moveMgr.pause = true;
                this.ctrl.logicMgr.pause = true;
            }


            EventNotify.Broadcastmsg(EventConst.ShowPauseImage, true);
            EventNotify.Broadcastmsg(EventConst.OnCloseMapXmasWish);

            CombatManager.Inst.dropMgr.wpon.Cleanup();


            GameProData.Inst().raidDataManager.raidIsSuccess = killer > 0;
            PhotonTool.round.winTeam = GameProData.Inst().raidDataManager.raidIsSuccess ? PhotonTool.round.selfTeam : FightTeam.TeamB;
            BroadcastMsg.Instance.Broadcast(AIMoveState.GameOver.ToString());
            _RoundEndData = data;
        }

        /// <summary>
        /// Marks the game as fully ended, stores the game-over data and starts the game-over wait
        /// timer. A failed raid shows the loss screen at once. A successful raid shows the win
        /// screen here only when the rule noted below allows it.
        /// </summary>
        protected override void GameOver(object[] data)
        {
            curState = RoundState.TotalEnded;

            PhotonTool.round.roundTime = 0;
            TimerSystem.Inst.Remove(_waitTimer);
            TimerSystem.Inst.Remove(_roundTimer);
            if (GameRunningData.Instance != null)
                GameRunningData.Instance.fightState = FightState.Finish;

            EventNotify.Broadcastmsg(EventConst.FightGameOver);

            GameProData.Inst().raidDataManager.raidGameOverData = data;
            if (TimerSystem.Inst != null)
            {
                TimerSystem.Inst.AddTimer(_waitTimerBeforeGameOver);
            }

            UavBehaviourHelper.Instance.Clear();

            if (GameProData.Inst().raidDataManager.raidIsSuccess)
            {
                // Shown now if the death movie already ended without showing it, or in non-Normal
                // VR modes where no movie ever opens. Otherwise OnGameOverMoiveTimeEnd shows it
                // when the movie ends.
                if ((_EndedMoveTime && !_HasShowSuccessUI) || VRManager._Mode != EVRMode.Normal)
                {
                    EndMovieAndShowSuccessUI();
                }
            }
            else
            {
                SimpleAudioManager.Play2DSound("account_battlelost", SystemSetStaticData.PlayerSetSound, string.Empty, false);
                EventNotify.Broadcastmsg(EventConst.ShowRaidLostTui);
            }
        }

        /// <summary>
        /// Ignored once the game has fully ended. The dead player is made invulnerable and their
        /// death time is recorded. For the local player, limits and previews are cleared, the death
        /// camera opens and the player is reset. For other players only their buffs are cleared.
        /// Dead-state events go out only while the round is Playing.
        /// </summary>
        protected override void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
        {
            if (curState == RoundState.TotalEnded) return;
            if (ownerID == hurter.ownerID)
            {
                LimitManager.Instace.Clear();
                EventNotify.Broadcastmsg(EventConst.OnClearPreview);
            }
            BasicController con = BasicController.Get(hurter.ownerID);
            if (con != null)
            {
                var fightCtrl = con as FightController;
                if (fightCtrl != null && fightCtrl.player != null)
                {
                    fightCtrl.player.god = true;
                }

                // p is used without a null check, so the player data must exist whenever the
                // controller does.
                FightPlayerData p = FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);
                p.dieTime = Time.time;
            }
            if (ownerID == hurter.ownerID)
            {
                EventNotify.Broadcastmsg(EventConst.PlayDeadSound);
                OpenDieObserverPerspective(hurter.ownerID, killer.ownerID);
                ResetPlayerByOwnerId(hurter.ownerID);
            }
            else
            {
                this.BuffManager.ClearBuffByOwnerId(hurter.ownerID);
            }
            if (curState == RoundState.Playing)
            {
                BasicController con1 = BasicController.Get(hurter.ownerID);
                if (con1 != null)
                {
                    con1.notify.broadcast((ushort)EvtType.CombatCtrlState_DeadStatue);
                    con1.notify.broadcast<bool, bool>((ushort)EvtType.CombatCtrlState_Dead_BackFalseAsTrue, false, true);
                }
            }
        }

        /// <summary>
        /// Before another player's reborn, the colliders of their third-person skeleton joints are
        /// destroyed and their animator switches to CullUpdateTransforms. The base reborn then runs
        /// for every player, the local one included.
        /// </summary>
        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            if (this.ownerID != ownerID)
            {
                BasicController con = BasicController.Get(ownerID);
                if (con != null)
                {
                    MonoBehaviour skinObj = con.notify.broadcastFun<MonoBehaviour>((ushort)EvtType.FindCurrentModelObj);
                    //三人称骨骼
                    if (skinObj is CombatSkinPersonThird)
                    {
                        CombatSkinPersonThird third = skinObj as CombatSkinPersonThird;
                        for (int i = 0; i < third.joints.Length; i++)
                        {
                            CombatSkinPersonThird.JointInfo jointInfo = third.joints[i];
                            UnityEngine.Object.DestroyObject(jointInfo.col);
                        }
                        third.anim.cullingMode = AnimatorCullingMode.CullUpdateTransforms;

                    }
                }

            }
            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect);
        }

        /// <summary>
        /// The spawn point is replaced by a random reborn point when a revive is in progress.
        /// </summary>
        protected override BasicController InstantiateFirstPlayer(int ownerID, FightTeam team, PlayerPoint.Point point)
        {
            point = GetPlayerCreatePoint(point);
            return base.InstantiateFirstPlayer(ownerID, team, point);
        }

        /// <summary>
        /// While isRevive is set, a random teama reborn point is picked. Otherwise the point passed
        /// in is returned unchanged.
        /// </summary>
        public virtual PlayerPoint.Point GetPlayerCreatePoint(PlayerPoint.Point pointOri)
        {
            PlayerPoint.Point point = pointOri;
            if (isRevive)
            {
                int index = UnityEngine.Random.Range(0, rebornPoints.teama.Count);
                point = rebornPoints.teama[index];
            }
            else
            {
                point = pointOri;
            }

            return point;

        }

        /// <summary>
        /// Ends the local player's god time when the mode signals it has finished.
        /// </summary>
        protected virtual void OnFirstPlayerGodTimeFinish()
        {
            SetGodTimeState(false);
        }

        protected override System.Collections.Generic.List<int> GetWponPackgeByCustom()
        {
            return base.GetWponPackgeByCustom();
        }

        protected override void OnPlayerRebornOtherOption(int ownerID, FightTeam team)
        {
            base.OnPlayerRebornOtherOption(ownerID, team);
        }

        /// <summary>
        /// Only the local player's first join goes to the base. Joins of other players are ignored
        /// here.
        /// </summary>
        protected override void OnPlayerFirstJoinGame(int ownerID, bool isObserver, ref object[] data)
        {
            if (ownerID == this.ownerID)
            {
                base.OnPlayerFirstJoinGame(ownerID, isObserver, ref data);
            }
        }

        #region Die}

        /// <summary>
        /// The death view stays up for timeReborn + 10, so a reborn time of 20 gives 30. In
        /// non-Normal VR modes it is 0. The controller switches to third person and plays the die
        /// animation when a skin is found.
        /// </summary>
        protected virtual void OpenDieObserverPerspective(int hurterID, int killerID)
        {
            float waitTime = PhotonTool.lastRoomData.raidRoomData.timeReborn + 10;
            if (VRManager._Mode != EVRMode.Normal)
            {
                waitTime = 0;
            }
            EventNotify.Broadcastmsg<ViewerType, int, float>(EventConst.OpenViewerTarget, ViewerType.Third, hurterID, waitTime);
            if (this.ctrl != null)
            {
                ctrl.ctrlMode = CtrlMode.Third;
                MonoBehaviour thirdPersonSkin = ctrl.notify.broadcastFun<MonoBehaviour>((ushort)EvtType.FindCurrentModelObj);
                if (thirdPersonSkin != null)
                {
                    this.ctrl.blend.isDie = true;
                    thirdPersonSkin.GetComponent<ThirdAnimatorManager>().PlayDieAnim();
                }

            }
        }

        /// <summary>
        /// Empty, so raid deaths add no score.
        /// </summary>
        protected override void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer)
        {
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        protected virtual void CalculateAthRoundData(PlayerDMG hurter, PlayerDMG killer)
        {

        }

        /// <summary>
        /// Returns the local player's zero-based position in the list sorted by CompareACE, or -1
        /// when absent. The loop does not stop early, so the last matching entry wins.
        /// </summary>
        public int GetPlayerACERank()
        {
            List<DataFightInfo> dataFightInfo = UIFightBattleResultBase.CalculateGameFightResultFromLoacl();
            dataFightInfo.Sort(new CompareACE());
            int selfRank = -1;
            for (int i = 0; i < dataFightInfo.Count; i++)
            {
                if (dataFightInfo[i].ownerID == ownerID)
                {
                    selfRank = i;
                }
            }
            return selfRank;
        }

        /// <summary>
        /// Once the death timer is still running with less than 3000 ms left, every skin of the
        /// local controller is hidden.
        /// </summary>
        protected virtual void DieWaitInterval(int time)
        {
            if (!_dieWait.isComplete && _dieWait.surplusTime < 3000)
            {
                ctrl.skinMgr.InactiveAllSkin(true, true);
            }
        }
        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        protected virtual void DieWaitFinish()
        {
        }

        #endregion

        /// <summary>
        /// Does nothing after the game has fully ended. isRevive is true only for the duration of
        /// the base reborn call, so GetPlayerCreatePoint and GetIsBorn see a revive and not a first
        /// spawn. The state returns to Playing before the reborn runs.
        /// </summary>
        private void RebornPlayer()
        {
            if (curState != RoundState.TotalEnded)
            {
                isRevive = true;
                curState = RoundState.Playing;
                OnPlayerRebornByOwnerID(ownerID, PhotonTool.round.selfTeam, true);
                EventNotify.Broadcastmsg(EventConst.OnReborn);
                isRevive = false;
            }
        }

        /// <summary>
        /// True for a first spawn and false while RebornPlayer is running.
        /// </summary>
        protected bool GetIsBorn()
        {
            return !isRevive;
        }

        /// <summary>
        /// GodTimeStart is broadcast only when turning god time on. Both directions reach the local
        /// controller only when CombatTool.first exists.
        /// </summary>
        protected virtual void SetGodTimeState(bool active)
        {
            if (active)
            {
                ModeNotify.Broadcastmsg(ModeEvent.GodTimeStart);
                if (CombatTool.first != null)
                    CombatTool.first.notify.broadcast<bool>((ushort)EvtType.AddGodTime, true);
            }
            else
            {
                if (CombatTool.first != null)
                    CombatTool.first.notify.broadcast<bool>((ushort)EvtType.AddGodTime, false);
            }
        }

        /// <summary>
        /// After the base handling, the UI is told which owner left so it can update.
        /// </summary>
        protected override void OnPlayerLeaveRoom(int ownerID)
        {
            base.OnPlayerLeaveRoom(ownerID);
            EventNotify.Broadcastmsg<int>(EventConst.OnPlayerLeaveRoom_UpdateUI, ownerID);
        }
    } 
}
