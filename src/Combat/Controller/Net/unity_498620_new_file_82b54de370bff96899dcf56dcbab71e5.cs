/*
 * Turns Photon network messages about one remote fighter into local state changes.
 * CombatPhotonReceive is the Photon component: its PunRPC methods and its serialize callback only
 * forward each payload to the controller's event hub under a SyncType key. CombatNetSyncThird
 * subscribes a handler for each key in Init and removes them in Clear, so Init must run before
 * messages arrive. The handlers unpack positional object[] payloads into the FightController, the
 * blend, rotate and move objects shared through the hub, player data, the drop manager and the UI.
 * Realtime movement is written by OnRealtimeSynchronizationWirte and read back by
 * OnRealtimeSynchronizationRead, which must read fields in the same order they were written.
 */
using UnityEngine;
using Fighting;
using Photon;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Enum;
using Combat.Controller;
using Combat.Drop;
using Combat.UAV;
using Combat.Controller.Net;

namespace Combat.Controller.Net
{
    /// <summary>
    /// One instance serves one FightController. All handlers are public virtual, so subclasses can
    /// replace single messages while keeping the subscription wiring in Init and Clear.
    /// </summary>
    public class CombatNetSyncThird : IPhotonSync
    {
        /// <summary>
        /// Event hub shared with the controller and used for every subscription and local
        /// broadcast. When it is null, Init and Clear do nothing and _blend, _rotate and _move stay
        /// unset.
        /// </summary>
        protected EventNotifyBase<ushort> _notify = null;
        protected FightController _ctrl = null;
        /// <summary>
        /// _blend, _rotate and _move are fetched once in Init from the hub's broadcast functions.
        /// After that, OnRealtimeSynchronizationRead overwrites them on every stream read.
        /// </summary>
        protected NewAnimBlend.AnimDataThirdBlend _blend;
        protected RotateParameter _rotate;
        protected SyncMove _move;
        private int frameCount;
        private float time;
        /// <summary>
        /// Holds the walk type that OnRealtimeSynchronizationWirte last sent.
        /// </summary>
        private NewAnimBlend.EWalkType temwalkType = NewAnimBlend.EWalkType.None;


        public CombatNetSyncThird(EventNotifyBase<ushort> notify, FightController ctrl)
        {
            _notify = notify;
            _ctrl = ctrl;
        }

        /// <summary>
        /// Photon ID of the local client's player. It is compared with killer IDs to decide whether
        /// this client caused a hit or a kill.
        /// </summary>
        protected int firstOwnerID
        {
            get
            {
                return PhotonNetwork.player.ID;
            }
        }


        /// <summary>
        /// Each subscription here needs a matching release in Clear with the same key and handler;
        /// otherwise the hub keeps calling this instance after it is cleared.
        /// </summary>
        public virtual void Init()
        {
            if (_notify != null)
            {
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.Reborn, Sync_Reborn);
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.SelectWpon, Sync_SelectWpon);
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.PickupWpon, Sync_PickupWpon);
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.ThrowWpon, Sync_ThrowWpon);
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.Fire, Sync_Fire);
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.SinpeState, Sync_SnipeState);
                _notify.add<object[]>((ushort)SyncType.DoDamage, Sync_DoDamage);

                _notify.add<object[]>((ushort)Combat.Enum.SyncType.ZombieSpeedUP, Sync_ZombieSpeedUP);
                _notify.add<object[]>((ushort)SyncType.ReplaceEvent, Sync_ReplaceEvent);
                _notify.add<object[]>((ushort)SyncType.OtherEvent, Sync_OtherEvent);
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.UpperAnim, Sync_UpperAnim);
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.LowerAnim, Sync_LowerAnim);
                _notify.add<object[]>((ushort)Combat.Enum.SyncType.SlowWalk, Sync_SlowWalk);
                _notify.add<object[]>((ushort)SyncType.HandAnim, Sync_HandAnim);
                _notify.add<object[]>((ushort)SyncType.FlashTime, Sync_FlashTime);  //震爆弹时间

                // Realtime movement arrives as a CombatStream rather than an object[], so it has
                // its own typed subscription.
                _notify.add<CombatStream>((ushort)SyncType.RealtimeSync, OnRealtimeSynchronizationRead);

                _blend = _notify.broadcastFun<NewAnimBlend.AnimDataThirdBlend>((ushort)(BroadcastType.AnimData));
                // _rotate and _move both come from the Recoil object that the hub returns for
                // BroadcastType.Recoil, which is requested twice.
                _rotate = _notify.broadcastFun<Recoil>((ushort)(BroadcastType.Recoil)).rotate;
                _move = _notify.broadcastFun<Recoil>((ushort)(BroadcastType.Recoil)).move;
            }
        }

        /// <summary>
        /// Payload: [0] the FOV state as an int, [1] fov, [2] deapFov. All three are boxed ints,
        /// and the values go unchanged to the current controller.
        /// </summary>
        void Sync_SnipeState(object[] arg1)
        {
            _ctrl.current.OnSnipeOpenClose((EFOVState)((int)arg1[0]), (int)arg1[1], (int)arg1[2]);
        }


        /// <summary>
        /// Must run on the same _notify that Init used. It releases exactly the set of handlers
        /// Init added, including the CombatStream one.
        /// </summary>
        public virtual void Clear()
        {
            if (_notify != null)
            {
                _notify.release<object[]>((ushort)SyncType.Reborn, Sync_Reborn);
                _notify.release<object[]>((ushort)SyncType.SelectWpon, Sync_SelectWpon);
                _notify.release<object[]>((ushort)SyncType.PickupWpon, Sync_PickupWpon);
                _notify.release<object[]>((ushort)SyncType.ThrowWpon, Sync_ThrowWpon);
                _notify.release<object[]>((ushort)SyncType.Fire, Sync_Fire);
                _notify.release<object[]>((ushort)SyncType.SinpeState, Sync_SnipeState);
                _notify.release<object[]>((ushort)SyncType.DoDamage, Sync_DoDamage);

                _notify.release<object[]>((ushort)SyncType.ZombieSpeedUP, Sync_ZombieSpeedUP);
                _notify.release<object[]>((ushort)SyncType.ReplaceEvent, Sync_ReplaceEvent);
                _notify.release<object[]>((ushort)SyncType.OtherEvent, Sync_OtherEvent);
                _notify.release<object[]>((ushort)SyncType.UpperAnim, Sync_UpperAnim);
                _notify.release<object[]>((ushort)SyncType.LowerAnim, Sync_LowerAnim);
                _notify.release<object[]>((ushort)SyncType.SlowWalk, Sync_SlowWalk);
                _notify.release<object[]>((ushort)SyncType.HandAnim, Sync_HandAnim);
                _notify.release<object[]>((ushort)SyncType.FlashTime, Sync_FlashTime);
                _notify.release<CombatStream>((ushort)SyncType.RealtimeSync, OnRealtimeSynchronizationRead);
            }
        }

        /// <summary>
        /// Index 0 holds an AnimState as an int. The packet is ignored once the blend is marked
        /// dead; Sync_DoDamage sets that flag on death.
        /// </summary>
        public virtual void Sync_HandAnim(object[] data)
        {
            if (!_ctrl.blend.isDie)
                _ctrl.current.SyncHandAnim((AnimState)((int)data[0]));
        }

        /// <summary>
        /// Acts only while a spectator view is active. The state and both FOV values are stored on
        /// the player data for any spectated fighter. The camera FOV and the scope HUD change only
        /// in first-person view whose target is this player. The HUD mask is shown for Snipe and
        /// SnipeDouble and hidden for every other state.
        /// </summary>
        internal void Sync_SnipeState(EFOVState state, int fov, int deapFov)
        {
            if (CombatViewerManager.Instance.ViewType != ViewerType.None)
            {
                //只记录主角的观察点
                CombatPlayer player = _notify.broadcastFun<CombatPlayer>((ushort)BroadcastType.Player);
                player.fovState = state;
                player.fov = fov;
                player.deapFov = deapFov;
                if (CombatViewerManager.Instance.ViewType == ViewerType.First && player.ownerID == CombatViewerManager.Instance.targert.ID)
                {
                    _ctrl.fov.SetCameraFov(fov, deapFov);
                    _ctrl.fov.SetFOVState(state);

                    bool hudVisible = false;
                    if (state == EFOVState.Snipe || state == EFOVState.SnipeDouble)
                    {
                        hudVisible = true;
                    }

                    PhotonTool.pvp.uimode.uictrl.gunsight.InitSnipeUIData(player.wponID, player.wponFormID);
                    PhotonTool.pvp.uimode.uictrl.gunsight.RefreshGunSightMask(hudVisible);
                }
            }
        }

        /// <summary>
        /// Passes the payload unchanged to the global event bus, whose FlashTime listener defines
        /// the layout.
        /// </summary>
        public virtual void Sync_FlashTime(object[] data)
        {
            EventNotify.Broadcastmsg((ushort)Com.Game.Module.EventType.FlashTime, data);
        }


        /// <summary>
        /// Index 2 is unboxed as an int and passed as the first argument. The whole payload is
        /// passed along as well.
        /// </summary>
        public virtual void Sync_Reborn(object[] data)
        {
            _ctrl.current.Reborn((int)data[2], data);
        }

        /// <summary>
        /// Payload: [0] weapon ID, [1] skin ID, [2] form type, [4] max armor and [6] inf type as
        /// ints; [3] team and [7] suit ID as bytes; [5] an int[] for SetDef. Unboxing to a type
        /// other than the one sent, such as reading an int at index 3 as a byte, throws
        /// InvalidCastException.
        /// </summary>
        public virtual void Sync_SelectWpon(object[] data)
        {
            CombatPlayer playerData = _notify.broadcastFun<CombatPlayer>((ushort)BroadcastType.Player);
            SkinData skinData = _notify.broadcastFun<SkinData>((ushort)BroadcastType.Skin);

            int ownerId = playerData.ownerID;
            int wponID = (int)data[0];
            int wponSkinID = (int)data[1];
            EquipformType formType = (EquipformType)((int)data[2]);
            playerData.team = (FightTeam)((byte)data[3]);
            playerData.maxArmor = (int)data[4];
            playerData.SetDef((int[])data[5]);
            EInfType infType = (EInfType)(int)data[6];
            int defaultSuitId = (byte)data[7];

            // Missing player data for the owner is only logged. Every other part of the weapon
            // change is still applied.
            FightPlayerData fg = FightPlayerDataManager.Inst.GetPlayer(ownerId);

            if (fg != null)
            {
                fg.suitId = defaultSuitId;
            }
            else
            {
                Debug.LogError("Sync_SelectWpon>> " + ExtendLog.ToLog(data));
            }

            skinData.curID = wponSkinID;
            skinData.Type = infType;
            playerData.InfType = infType;
            playerData.wponID = wponID;
            playerData.wponFormID = EquipTool.GetEquipformDataByEquip(wponID, formType).id;

            // The previous form type is kept so that the bolt update below fires only when the
            // form really changed and a first-person spectator target exists.
            EquipformType temp = playerData.formType;
            playerData.formType = formType;

            _ctrl.current.SelectWpon(wponID, formType);

            if (CombatViewerManager.Instance.ViewType == ViewerType.First &&
                CombatViewerManager.Instance.targert != null &&
                playerData.formType != temp)
            {
                _ctrl.notify.broadcast<int>((ushort)Com.Game.Module.EventType.UpdateBolt, 0);
            }
        }

        /// <summary>
        /// Index 0 is the picker's owner ID. The drop manager decides which weapon that owner
        /// receives; a null result means nothing is picked up and the controller is left untouched.
        /// </summary>
        public virtual void Sync_PickupWpon(object[] data)
        {
            int ownerID = (int)data[0];

            DropManager dropMgr = ModeNotify.BroadcastmsgFun<DropManager>(Combat.Game.ModeEvent.GetDropMgr);
            FightRunData wpon = dropMgr.wpon.Pickup(ownerID);
            if (wpon == null) return;

            _ctrl.current.AddAndSelectWpon(wpon);
        }

        /// <summary>
        /// Index 3 is the weapon skin ID, looked up through container data to UI data. A weaponsoft
        /// value of 9 sends the whole payload to AddDropC4; any other value sends it to
        /// AddDropWpon. Both get the third-person form and the icon.
        /// </summary>
        public virtual void Sync_ThrowWpon(object[] data)
        {
            int wponskinid = (int)data[3];
            Equipui ui = EquipTool.GetEquipuiDataByEquip(EquipTool.GetEquipcontainerDataByID(wponskinid));

            DropManager dropMgr = ModeNotify.BroadcastmsgFun<DropManager>(Combat.Game.ModeEvent.GetDropMgr);
            if (ui.weaponsoft == 9)
            {
                dropMgr.wpon.AddDropC4(data, ui.thirdform, ui.icon);
            }
            else
            {
                dropMgr.wpon.AddDropWpon(data, ui.thirdform, ui.icon);
            }
        }

        /// <summary>
        /// A payload of five elements carries a controller type at index 4. UAV sends it to the UAV
        /// controller's hub, if a UAV exists; Player sends it to this controller's hub. Both use
        /// the UAVFire key. Five-element payloads with any other type are dropped. Payloads of any
        /// other length go to this hub under Fire.
        /// </summary>
        public virtual void Sync_Fire(object[] data)
        {
            if (data.Length == 5)  //存在机器人
            {
                ECtrlType type = (ECtrlType)(int)data[4];
                if (type == ECtrlType.UAV)
                {
                    if (_ctrl.uav != null)
                        ((UavController)_ctrl.uav).notify.broadcast((ushort)PhotonSyncType.UAVFire, data);
                }
                else if (type == ECtrlType.Player)
                {
                    _ctrl.notify.broadcast((ushort)PhotonSyncType.UAVFire, data);
                }
            }
            else
            {
                _notify.broadcast((ushort)PhotonSyncType.Fire, data);
            }
        }

        /// <summary>
        /// Index 0 is a byte holding the upper-body state. It is ignored while the blend is marked
        /// dead.
        /// </summary>
        public virtual void Sync_UpperAnim(object[] data)
        {
            if (!_ctrl.blend.isDie)
                _notify.broadcast<NewAnimBlend.EUpperState>((ushort)IntParaType.UpperState, (NewAnimBlend.EUpperState)((byte)data[0]));
        }

        /// <summary>
        /// Unlike the upper state, the lower state is applied even after death. It is both
        /// broadcast and stored on the controller's blend, so later stream writes from this
        /// controller send it too.
        /// </summary>
        public virtual void Sync_LowerAnim(object[] data)
        {
            _notify.broadcast<NewAnimBlend.EWalkType>((ushort)IntParaType.LowerState, (NewAnimBlend.EWalkType)((byte)data[0]));
            _ctrl.blend.walkType = (NewAnimBlend.EWalkType)((byte)data[0]);
        }

        public virtual void Sync_SlowWalk(object[] data)
        {
            _ctrl.isSlowWalk = (bool)data[0];
        }


        /// <summary>
        /// Parses killer and hurter records from the payload, then takes one of two paths: a hit
        /// reaction when the remaining hp is above zero, or death handling when hp is zero or less
        /// and the parse reported a kill. The records come from the PlayerDMG pool.
        /// </summary>
        public virtual void Sync_DoDamage(object[] data)
        {
            //  被攻击者id
            //  被攻击者血量
            //  (byte)ExWAction
            //  weaponId
            //  (int)skinId
            //  (byte)ECrossType
            //  被攻击者坐标
            //  被攻击者弹仓弹药数量
            //  battle mark
            //  来自手感系统的伤害变量
            //  是否是bot

            PlayerDMG killer = PlayerDMG.New();
            PlayerDMG hurter = PlayerDMG.New();
            // The parse updates kill counters, the hit display and the death effect before hp is
            // read. It returns false, and leaves the records as they are, when this player is
            // already dead or in god mode.
            bool hasKill = ParseKillAndHurterByDodamage(ref data, ref hurter, ref killer);

            int hp = (int)data[0];

            FightController atkController = BasicController.Get(_ctrl.ID) as FightController;
            FightPlayerData sourcePlayer = CombatTool.playerCache.GetPlayer(firstOwnerID);
            // Index 10 is a byte flag; the value 1 ends handling here, after the parse has run.
            bool isBot = (byte)data[10] == 1; //直接判断是否是bot

            if (isBot)
            {
                return; //伤害Bot交由更高级的处理
            }

            if (hp > 0)
            {
                UnityEngine.MonoBehaviour view = _notify.broadcastFun<UnityEngine.MonoBehaviour>((ushort)BroadcastType.Monobehaviour);
                if (view != null)
                {
                    // The hit animation plays when the local player's team differs from this
                    // fighter's team. In any mode whose name contains "Person" or "Path", it plays
                    // for every hit, including same-team ones.
                    if (sourcePlayer.team != atkController.player.team || PhotonTool.lastRoomData.gameMode.Contains("Person") || PhotonTool.lastRoomData.gameMode.Contains("Path"))
                    {
                        ThirdAnimatorManager viewSkinManager = view.GetComponent<ThirdAnimatorManager>();
                        if (viewSkinManager != null)
                            viewSkinManager.SetUpperAnimState(NewAnimBlend.EUpperState.Hited);
                    }
                }

                FightController lastController = BasicController.Get(hurter.ownerID) as FightController;
                // The damage direction indicator is used only when this controller is in
                // first-person mode and the hurter's controller exists. The angle between the
                // facing and the direction to the attacker (0 to 180) is multiplied by the side
                // factor from CheckIsLeftOrRight. For example, an attacker straight behind gives
                // 180 times that factor.
                if (atkController.ctrlMode == CtrlMode.First && lastController != null)
                {
                    float angle = Vector3.Angle(lastController.position - _ctrl.position, _ctrl.rotation * Vector3.forward);
                    angle *= UITools.CheckIsLeftOrRight(_ctrl.look.scenecamera.transform, lastController.position);
                    EventNotify.Broadcastmsg((ushort)Com.Game.Module.EventType.SetBloodAngle, angle);
                }
            }
            else if (hasKill)
            {
                FightController lastController = BasicController.Get(hurter.ownerID) as FightController;
                if (lastController != null)
                {
                    lastController.notify.broadcast<SkillActionType, object>(ControllerEvent.GetSkillAction, SkillActionType.Kill, null); //攻击加血
                }

                    // In the Gunking mode, payload indices 6 and 7 are forwarded to the kill
                    // display.
                    if (PhotonTool.lastRoomData.gameMode == "Gunking") {
                        EventNotify.Broadcastmsg((ushort)Com.Game.Module.EventType.UpdateKill, new object[]{ data[6], data[7]});
                    }
                // The current person model's Animator is switched back on before the fighter is
                // marked dead.
                if (_ctrl.skinMgr.GetCurPerson() != null)
                {
                    Animator anim = _ctrl.skinMgr.GetCurPerson().GetComponent<Animator>();
                    anim.enabled = true;
                }

                // After this flag is set, hand and upper animation packets are ignored. The
                // explicit cast below throws InvalidCastException if the current mode is not
                // CombatModeAth.
                _ctrl.blend.isDie = true;
                ((Combat.Game.CombatModeAth)CombatManager.Inst.mode).BuffManager.ClearBuffByOwnerId(_ctrl.ID);

                // The mode-wide Hurt event receives both records, and then the name panel for this
                // controller ID is removed.
                ModeNotify.Broadcastmsg(Combat.Game.ModeEvent.Hurt, killer, hurter);
                EventNotify.Broadcastmsg((ushort)Com.Game.Module.EventType.RemoveNamePanel, _ctrl.ID);
            }

            PlayerDMG.Release(killer);
            PlayerDMG.Release(hurter);
        }

        /// <summary>
        /// Follows Sync_DoDamage but has no bot check, no direction indicator and no kill reward.
        /// Here the local player's team comes from its controller, not from the player cache.
        /// </summary>
        public virtual void Sync_DamageNPC(object[] data)
        {
            PlayerDMG killer = PlayerDMG.New();
            PlayerDMG hurter = PlayerDMG.New();
            bool hasKill = ParseKillAndHurterByDodamage(ref data, ref hurter, ref killer);
            int hp = (int)data[0];

            if (hp > 0)
            {
                FightController sourcePlayer = BasicController.Get(firstOwnerID) as FightController;
                FightController atkController = BasicController.Get(_ctrl.ID) as FightController;

                UnityEngine.MonoBehaviour view = _notify.broadcastFun<UnityEngine.MonoBehaviour>((ushort)BroadcastType.Monobehaviour);

                if (view != null)
                {
                    if (sourcePlayer.player.team != atkController.player.team || PhotonTool.lastRoomData.gameMode.Contains("Person") || PhotonTool.lastRoomData.gameMode.Contains("Path"))
                    {
                        ThirdAnimatorManager viewSkinManager = view.GetComponent<ThirdAnimatorManager>();
                        viewSkinManager.SetUpperAnimState(NewAnimBlend.EUpperState.Hited);
                    }
                }
            }
            else if (hasKill)
            {
                _ctrl.blend.isDie = true;

                ModeNotify.Broadcastmsg(Combat.Game.ModeEvent.Hurt, killer, hurter);
            }

            PlayerDMG.Release(killer);
            PlayerDMG.Release(hurter);
        }

        /// <summary>
        /// Index 0 is an int, and any positive value means speeding up. The flag is always stored
        /// on the player data. Third, None and Default views rebroadcast the raw payload locally;
        /// First view sends only the bool to the global bus.
        /// </summary>
        public virtual void Sync_ZombieSpeedUP(object[] data)
        {
            int isSpeedUP = (int)data[0];
            _ctrl.player.infSpeedUping = isSpeedUP > 0;

            if (CombatViewerManager.Instance.ViewType == ViewerType.Third ||
                CombatViewerManager.Instance.ViewType == ViewerType.None ||
                CombatViewerManager.Instance.ViewType == ViewerType.Default)
            {
                _notify.broadcast<object[]>((ushort)BroadcastType.InfSpeedup, data);
            }
            else if (CombatViewerManager.Instance.ViewType == ViewerType.First)
            {
                EventNotify.Broadcastmsg((ushort)Com.Game.Module.EventType.ViewObSpeedUP, isSpeedUP > 0);
            }
        }

        /// <summary>
        /// Only index 1 is read, as a bool, and forwarded as the pickup flag.
        /// </summary>
        public virtual void Sync_ReplaceEvent(object[] data)
        {
            bool isPickup = (bool)data[1];
            _notify.broadcast<bool>((ushort)PhotonSyncType.ReplaceEvent, isPickup);
        }

        /// <summary>
        /// Fall audio plays only when the controller is not slow walking.
        /// </summary>
        public virtual void Sync_OtherEvent(object[] data)
        {
            if (!_ctrl.isSlowWalk)
            {
                _ctrl.effect.PlayFallAudio();
            }
        }

        /// <summary>
        /// Returns false for a player who is already dead or in god mode. Otherwise the shared
        /// parser fills the records and may report kills through SendResultToServer. The hit HP
        /// display appears when the viewer counts as the killer: the local player when no spectator
        /// view is active, or the spectated target in first-person view.
        /// </summary>
        protected virtual bool ParseKillAndHurterByDodamage(ref object[] data, ref PlayerDMG killer, ref PlayerDMG hurter)
        {
            if (_ctrl.player.isDead || _ctrl.player.god) return false;

            //处理杀人和被杀的人的数据
            CombatTool.ParseKillAndHurterByDodamage(ref data, _ctrl.ID, ref killer, ref hurter, SendResultToServer);

            bool isSelf = false;
            if (CombatViewerManager.Instance.ViewType == ViewerType.None)
            {
                if (firstOwnerID == killer.ownerID) isSelf = true;
            }
            else if (CombatViewerManager.Instance.ViewType == ViewerType.First)
            {
                if (CombatViewerManager.Instance.targert != null)
                {
                    FightController atkController = CombatViewerManager.Instance.targert as FightController;
                    if (atkController.player.ownerID == killer.ownerID) isSelf = true;
                }
            }
            if (isSelf) CombatManager.Inst.other.hpMgr.ShowHitHp(_ctrl);


            //统计杀敌数量
            if (data.Length >= 8)
            {
                FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(killer.ownerID);

                // Index 8 encodes an extra action. From 100 upward, KillEnemyEvent fires with the
                // raw value when the local player is the killer. From 1000 upward, the killer's
                // infKill also grows by the integer quotient; for example, 2500 adds 2 and 1999
                // adds 1.
                int exAction = (int)data[8];
                if (exAction >= 100)
                {
                    if (exAction >= 1000)
                    {
                        player.infKill += exAction / 1000;
                    }

                    if (firstOwnerID == killer.ownerID)
                    {
                        EventNotify.Broadcastmsg((ushort)Com.Game.Module.EventType.KillEnemyEvent, (float)exAction);
                    }
                }
            }

            // isDead is checked again after the parse, so a death set by the parser triggers the
            // death effect in this same call.
            if (_ctrl.player.isDead)
            {
                _ctrl.effect.OnDie();
            }

            return true;
        }

        /// <summary>
        /// The map ID falls back to 0 when CurMapId does not parse as an integer. isHeader selects
        /// which of the two report messages is created. infmatrix sets one of the two flag
        /// arguments to 1 and the other to 0.
        /// </summary>
        void SendResultToServer(bool isHeader, int baseID, FightPlayerData player)
        {
            int intMapId = 0;
            if (!int.TryParse(CreateAndFastJoinManager.CurMapId, out intMapId))
            {
                intMapId = 0;
            }
            if (!isHeader)
            {
                new NetSendTaskKillCharInMode(PhotonTool.lastRoomData.gameMode, baseID, 0, player.infmatrix ? 1 : 0, player.infmatrix ? 0 : 1, intMapId);
            }
            else
            {
                new NetSendTaskKillHeaderCharInMode(PhotonTool.lastRoomData.gameMode, baseID, 0, player.infmatrix ? 1 : 0, player.infmatrix ? 0 : 1, intMapId);
            }
        }

        protected FightPlayerDataManager playersData { get { return FightPlayerDataManager.Inst; } }


        /// <summary>
        /// Write order: the four blend-state bytes, the recoil move target, the vertical velocity,
        /// the euler angles, the frame count, then UAV data only if a UAV exists.
        /// OnRealtimeSynchronizationRead reads in this same order, and the whole buffer is sent as
        /// one Move command.
        /// </summary>
        public virtual void OnRealtimeSynchronizationWirte(CombatStream stream)
        {
            NewAnimBlend.AnimDataThirdBlend temp = _ctrl.blend;
            byte[] state = new byte[4] { (byte)temp.walkType, (byte)temp.weaponType, (byte)temp.standType, (byte)temp.dir };
            temwalkType = temp.walkType;
            stream.SendNext(state);
            stream.SendNext(_ctrl.recoil.move.target);
            stream.SendNext(_ctrl.motor.movement.Velocity.y);
            // Outside the Normal VR mode, the look root's euler angles go into the slot that
            // otherwise holds the recoil target euler.
            if(VRManager._Mode != EVRMode.Normal)
                stream.SendNext(_ctrl.look.root.eulerAngles);
            else
                stream.SendNext(_ctrl.recoil.rotate.targEuler);
            stream.SendNext(frameCount);
            var temuav = _ctrl.uav;
            if (temuav != null)
            {
                temuav.OnRealtimeSynchronizationWirte(stream);
            }

            object[] par = new object[1] { stream.GetBuffer() };
            PhotonEventCall.SendByteStream((byte)ECmd.Move, par, false);   
        }


        /// <summary>
        /// Fills the blend, rotate and move objects fetched in Init. The UAV block is read only
        /// when this controller has a UAV, so the sender and the receiver must agree on whether a
        /// UAV exists for that read to line up.
        /// </summary>
        public virtual void OnRealtimeSynchronizationRead(CombatStream stream)
        {
            _blend.walkType = (NewAnimBlend.EWalkType)stream.ReceiveByte();
            _blend.weaponType = (NewAnimBlend.EWeaponsType)stream.ReceiveByte();
            _blend.standType = (NewAnimBlend.EStandType)stream.ReceiveByte();
            _blend.dir = (NewAnimBlend.EDir)stream.ReceiveByte();
            Vector3 move = stream.ReceiveVector3();
            Vector3 vel = new Vector3(0, stream.ReceiveFloat(), 0);

            _rotate.targEuler = stream.ReceiveVector3();
            _blend._SyncFrameCount = stream.ReceiveInt();

			
            var temuav = _ctrl.uav;
            if (temuav != null)
            {
                temuav.OnRealtimeSynchronizationRead(stream);
            }
            // isWalk is true only for the Walk type. The target rotation is built from the
            // received euler angles, and movement sync uses only the vertical component of the
            // velocity.
            _blend.isWalk = _blend.walkType == NewAnimBlend.EWalkType.Walk ? true : false;
            _rotate.targQua = Quaternion.Euler(_rotate.targEuler);
            _move.SyncMovePoint(_blend.curTime, _ctrl.position, move, vel.y);

            // A first-person spectator also gets the walk type and stand type mirrored to its
            // observer sync.
            if (CombatViewerManager.Instance.ViewType == ViewerType.First)
            {
                _ctrl.obFirstSync.SyncWalkType(_blend.walkType);
                _ctrl.obFirstSync.SyncStandType(_blend.standType);
            }
        }
    }

    /// <summary>
    /// Photon-facing component whose RPCs only forward each payload to the hub under the matching
    /// SyncType. Until Init supplies a hub, every call is dropped without any effect.
    /// </summary>
    public class CombatPhotonReceive : Photon.MonoBehaviour
    {
        private EventNotifyBase<ushort> _notify = null;

        public CombatPhotonReceive()
        {

        }

        public void Init(EventNotifyBase<ushort> notify)
        {
            _notify = notify;
        }


        [PunRPC]
        public void Sync_Reborn(object[] data)
        {
            if (_notify!=null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.Reborn, data);
            }
        }

        [PunRPC]
        public void Sync_SelectWpon(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.SelectWpon, data);
            }
        }

        [PunRPC]
        public void Sync_Fire(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.Fire, data);
            }
        }

        [PunRPC]
        public void Sync_DoDamage(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.DoDamage, data);
            }
        }

        [PunRPC]
        public void Sync_ZombieSpeedUP(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.ZombieSpeedUP, data);
            }
        }

        [PunRPC]
        public void Sync_ReplaceEvent(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.ReplaceEvent, data);
            }
        }

        [PunRPC]
        public void Sync_OtherEvent(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.OtherEvent, data);
            }
        }

        [PunRPC]
        public void Sync_DamageNPC(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.DamageNPC, data);
            }
        }

        [PunRPC]
        public void Sync_UpperAnim(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.UpperAnim, data);
            }
        }

        [PunRPC]
        public void Sync_LowerAnim(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.LowerAnim, data);
            }
        }

        [PunRPC]
        public void Sync_SlowWalk(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.SlowWalk, data);
            }
        }

        [PunRPC]
        public void Sync_PickupWpon(object[] data)
        {
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.PickupWpon, data);
            }
        }

        [PunRPC]
        public void Sync_HandAnim(object[] data)
        {
            if (_notify!=null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.HandAnim, data);
            }
        }

        [PunRPC]
        public void Sync_FlashTime(object[] data)
        {
            if (_notify!=null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.FlashTime, data);
            }
        }

        /// <summary>
        /// The RPC named Sync_SnipeState forwards under the SinpeState key, the same key
        /// CombatNetSyncThird subscribes to.
        /// </summary>
        [PunRPC]
        public void Sync_SnipeState(object[] data)
        {
            if (_notify!=null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.SinpeState, data);
            }
        }

        [PunRPC]
        public void Sync_ThrowWpon(object[] data)
        {
            if (_notify!=null)
            {
                _notify.broadcast<object[]>((ushort)SyncType.ThrowWpon, data);
            }
        }

        /// <summary>
        /// When writing, the stream goes to the hub under BroadcastType.PhotonStream so that a
        /// listener can fill it. When reading, it goes under SyncType.SerializeView. Without a hub,
        /// this view writes and reads nothing.
        /// </summary>
        public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {
            if (stream.isWriting)
            {
                if (_notify != null)
                {
                    _notify.broadcast<PhotonStream>((ushort)BroadcastType.PhotonStream, stream);
                }
            }
            else
            {
                if (_notify != null)
                {
                    _notify.broadcast<PhotonStream>((ushort)SyncType.SerializeView, stream);
                }
            }
        }
    }
}
