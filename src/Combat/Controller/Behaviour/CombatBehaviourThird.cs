/*
 * Drives a third-person combat character from network state. Each frame it turns and moves the
 * body from the recoil rotate and move data. While a first-person spectator watches this player,
 * it plays hand and reload animations. When a weapon is selected, it rebuilds the skin, the
 * animator state machine and the suit effect. Init starts the net sync and RPC helpers and
 * subscribes to the die and hand-animation notify events; Clear undoes both so Init can run again.
 * Reborn restores a respawned player from its payload array, resetting movement, animation, buffs
 * and any UAV before it broadcasts the reborn events.
 */
using Combat.Controller.AnimatorStateMachine;
using Combat.Controller.Move;
using Combat.Controller.Net;
using Combat.Data;
using Combat.Enum;
using Combat.Game;
using Combat.SkinMgr.Model;
using Combat.UAV;
using NewAnimBlend;
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219
namespace Combat.Controller.Behaviour
{
    public class CombatBehaviourThird : CombatBehaviourBasic
    {
        /// <summary>
        /// Defaults to Third, and only ChangeCtrlMode changes it; SelectWpon reads it to choose
        /// between ShortLoadThird and ShortLoadFirst.
        /// </summary>
        private CtrlMode _mode = CtrlMode.Third;

        /// <summary>
        /// Set only in Reborn for the listed game modes, from the round's serverReborn flag; other
        /// modes keep the previous value and still pass it to Sync_Reborn.
        /// </summary>
        private bool _isViewerState;
        private CombatFPSController _fps;
        private FightController _ctrl;
        private CombatNetSyncThird _sync;
        private CombatNetRpcThird _rpc;
        protected AnimDataThirdBlend _blend;
        /// <summary>
        /// Cached spine bone that the suit effect is parented to; SetSuitFx looks it up by name
        /// until it is found.
        /// </summary>
        private Transform patentObj;
        /// <summary>
        /// Suit effect instance, created once and afterwards only switched on or off.
        /// </summary>
        private GameObject suitEffect;
        

        public CombatBehaviourThird(EventNotifyBase<ushort> notify, MonoBehaviour mono)
            : base(notify, mono)
        {
            // The constructor needs mono to be a FightController whose motor is a
            // CombatFPSController, because _fps is taken with an explicit cast.
            this._ctrl = mono as FightController;
            this._sync = new CombatNetSyncThird(_notify, _ctrl);
            this._rpc = new CombatNetRpcThird(_notify, _ctrl);
            _fps = (CombatFPSController)this._ctrl.motor;
        }
        public CombatNetSyncThird sync { get { return _sync; } }
        public override void Init()
        {
            // A second Init before Clear returns here, so the notify handlers are added only once.
            if (_isInit)
            {
                return;
            }
            _isInit = true;
            _sync.Init();
            _rpc.Init();
            // The blend data is fetched once from the head data event and kept across Clear/Init
            // cycles.
            if (_blend == null)
            {
                _blend = _notify.broadcastFun<AnimDataThirdBlend>(ModelEvent.GetHeadData);
            }
            _notify.add(ModelEvent.DieSocket, this.Die);
            _notify.add<AnimState>(ModelEvent.SyncAnimHand, SetHandAnimState);
        }
        public override void Clear()
        {
            _sync.Clear();
            _rpc.Clear();
            // Resetting the flag lets a later Init, such as the one CombatBehaviourManager runs on
            // a mode switch, subscribe again.
            _isInit = false;
            _notify.release(ModelEvent.DieSocket, this.Die);
            _notify.release<AnimState>(ModelEvent.SyncAnimHand, SetHandAnimState);
        }

        /// <summary>
        /// Handler for SyncAnimHand. It looks up the current head model on each call and restarts
        /// the given state on layer 0 from normalized time 0. Nothing happens if there is no head
        /// model or the model has no Animator.
        /// </summary>
        protected void SetHandAnimState(AnimState animType)
        {
            MonoBehaviour monoBehaviour = _notify.broadcastFun<MonoBehaviour>(ModelEvent.GetHeadModel);
            Animator anim = monoBehaviour == null ? null : monoBehaviour.GetComponent<Animator>();
            if (anim != null)
            {
                anim.Play(AnimatorHash.GetAnimatorHash(animType), 0, 0);
            }
        }
        protected void SetHandAnimState(Animator anim, AnimState animType)
        {
            if (anim != null)
            {
                anim.Play(AnimatorHash.GetAnimatorHash(animType), 0, 0);
            }
        }
        /// <summary>
        /// Last hand state received, cached even when it is not played, so PlayAnimCachedForJudge
        /// can replay it later.
        /// </summary>
        private AnimState animStateCacheForJudgeFirst;
        internal override void SyncHandAnim(AnimState animState)
        {
            animStateCacheForJudgeFirst = animState;
            // The state is played only when a first-person spectator is watching this controller;
            // in every other case it is only cached.
            if (CombatViewerManager.Instance.ViewType == ViewerType.First
                && CombatViewerManager.Instance.targert != null
                && CombatViewerManager.Instance.targert.ID == _ctrl.ID
                )
            {
                MonoBehaviour monoBehaviour = _notify.broadcastFun<MonoBehaviour>(ModelEvent.GetHeadModel);
                Animator anim = monoBehaviour == null ? null : monoBehaviour.GetComponent<Animator>();
                SetHandAnimState(anim, animState);
                // Entering a reload also plays the reload sound of the current weapon form, taken
                // from the form's first performance entry. A missing form or performance record
                // skips the sound.
                if (animState == AnimState.ReloadIn)
                {
                    Equipform tmp = EquipTool.GetEquipformDataByEquip(_ctrl.player.wponID, _ctrl.player.formType);
                    if (tmp != null)
                    {
                        Equipperformance tmp2 = EquipTool.GetEquipperformanceDataByID(tmp.performanceid[0]);
                        if (tmp2 != null)
                        {
                            _ctrl.notify.broadcast<string, int>(ModelEvent.GunSound, tmp2.reloadSound, 0);
                        }
                    }
                }
            }
        }

        public void PlayAnimCachedForJudge()
        {
            // None and Form1 are not replayed as hand states; both fall back to Idle, and the
            // cache is updated to Idle as well.
            if (animStateCacheForJudgeFirst == AnimState.None || animStateCacheForJudgeFirst == AnimState.Form1)
            {
                animStateCacheForJudgeFirst = AnimState.Idle;
            }
            SetHandAnimState(animStateCacheForJudgeFirst);
        }

        ///
        /// 处理模型动作控制逻辑
        /// 

        public override void OnUpdate()
        {
            if (_ctrl == null)
            {
                return;
            }
            RotateParameter look = _ctrl.recoil.rotate;
            SyncMove move = _ctrl.recoil.move;
            AnimDataThirdBlend blend = _ctrl.blend;

            // The FPS motor's walking flag follows the synced walk type every frame, whether the
            // player is dead or alive.
            _fps.Walking = (blend.walkType == EWalkType.Walk);
            Transform root = null;
            
            // A dead player is neither turned nor moved; only the death fall below keeps being
            // updated.
            if (!_ctrl.player.isDead)
            {
                look.targQua = Quaternion.Euler(look.targEuler);
                root = _ctrl.walk.thirdRoot;
                // Only the yaw of the target euler turns the body root; pitch and roll are
                // dropped.
                Quaternion tempRotation = Quaternion.Euler(0f, look.targEuler.y, 0f);
                Fighting.FightPlayerData realPlayer = CombatTool.playerCache.GetPlayer(_ctrl.ID);
                // Players in any VR mode other than Normal have their world rotation set; everyone
                // else has their rotation relative to the parent set. The lerp factor is deltaTime
                // * 15, so at 60 fps (deltaTime about 0.0167) each frame covers about a quarter of
                // the remaining angle.
                if (realPlayer != null && realPlayer.vrmode != EVRMode.Normal)
                {
                    root.rotation = Quaternion.Lerp(root.rotation, tempRotation, Time.deltaTime * 15.0f);
                }
                else
                {
                    root.localRotation = Quaternion.Lerp(root.localRotation, tempRotation, Time.deltaTime * 15.0f);
                }
                // CalculateMove returns the next position from the current one and the walk type,
                // and that result is fed back in on the next frame.
                _ctrl.position = move.CalculateMove(blend.walkType, _ctrl.position);

            }
            // The death fall is updated whether or not the player is dead.
            if (_ctrl.dieFall != null)
            {
                _ctrl.dieFall.OnUpdate(_ctrl);
            }
            // Footstep sway plays only when no first-person spectator view is active and the
            // player is walking, alive, not crouched and not slow walking.
            if (_ctrl.behaviorMgr.viewType != ViewerType.First
                && blend.walkType == EWalkType.Walk
                && !blend.isDie
                && blend.standType != EStandType.Crouch
                && !_ctrl.isSlowWalk
                )
            {
                _fps.walkSway.PlayerFoot(true);
            }
            
        }

        public override void OnSnipeOpenClose(EFOVState state, int fov, int deapFov)
        {
            // The scope state and both field-of-view values are passed unchanged to the net sync.
            this.sync.Sync_SnipeState(state, fov, deapFov);
        }

        ///
        /// 重生
        /// 

        public override void Reborn(int skinID, object[] data, int[] wponpackge)
        {
            // The FPS motor is switched off for the respawn, and nothing in this method turns it
            // back on.
            _ctrl.motor.enabled = false;
            _ctrl.skin.curID = skinID;
            // In a first-person spectator view this controller is forced into Third, and its scene
            // and weapon cameras are disabled.
            if (CombatViewerManager.Instance.ViewType == ViewerType.First)
            {
                _ctrl.ctrlMode = CtrlMode.Third;
                _ctrl.look.scenecamera.enabled = false;
                if (_ctrl.look.wponcamera != null)
                {
                    _ctrl.look.wponcamera.enabled = false;
                }
            }
            if (data != null)
            {
                // When entry 12 is present it must be a boxed byte, because it is unboxed as byte;
                // a payload of 12 or fewer entries defaults to state 1. Entry 3, used further down
                // as the team, is also unboxed as a byte.
                RebornState rebornState = (RebornState)(data.Length > 12 ? (byte)data[12] : 1);
                Fighting.FightPlayerData temp = CombatTool.playerCache.GetPlayer(_ctrl.ID);
                CombatTool.CalculateAC(temp);
                String gameMode = PhotonTool.lastRoomData.gameMode;
                // The mode check uses the gameMode string of the last room. This list includes
                // Gtrb; the two later lists do not.
                if (gameMode == "Trb" || gameMode == "Gost" || gameMode == "Ttrb" 
                    || gameMode == "Anni" || gameMode == "Ganni" || gameMode == "Gtrb" || gameMode == "Trb5v5")
                {
                    _isViewerState = PhotonTool.round.serverReborn;
                }
                // In Ath mode, buffs owned by this player are removed before the reborn sync.
                if (CombatManager.Inst.mode is CombatModeAth)
                {
                    ((CombatModeAth)CombatManager.Inst.mode).BuffManager.ClearBuffByOwnerId(_ctrl.ID);
                }
                CombatTool.Sync_Reborn(_ctrl.ID, _ctrl.skin, data, rebornState, _isViewerState);
                // The movement target, death flag and walk type are set after Sync_Reborn, from
                // the controller's position and death flag at that point, so the next OnUpdate
                // starts from them.
                _ctrl.recoil.move.target = _ctrl.position;
                _ctrl.blend.isDie = _ctrl.player.isDead;
                _ctrl.blend.walkType = NewAnimBlend.EWalkType.Idle;
                MonoBehaviour behaviour = _notify.broadcastFun<MonoBehaviour>(ModelEvent.GetHeadModel);
                if (gameMode == "Trb" || gameMode == "Gost" || gameMode == "Ttrb" 
                    || gameMode == "Anni" || gameMode == "Ganni" || gameMode == "Trb5v5")
                {
                    // In these modes the player can still be dead at this point; if there is no
                    // head model yet, the first-person skin is loaded so a model exists to play
                    // the death animation on.
                    if (_ctrl.player.isDead && behaviour == null)
                    {
                        _ctrl.skinMgr.ShortLoad(skinID, (FightTeam)(byte)data[3], CtrlMode.First);
                        behaviour = _notify.broadcastFun<MonoBehaviour>(ModelEvent.GetHeadModel);
                    }
                }

                if (behaviour != null)
                {
                    ThirdAnimatorManager animator = behaviour.GetComponent<ThirdAnimatorManager>();
                    if (animator != null)
                    {
                        // Dead players in those modes get the death animation; every other case
                        // plays the reborn animation.
                        if ((gameMode == "Trb" || gameMode == "Gost" || gameMode == "Ttrb" 
                            || gameMode == "Anni" || gameMode == "Ganni" || gameMode == "Trb5v5") && _ctrl.player.isDead)
                        {
                            animator.PlayDieAnim();
                        }
                        else
                        {
                            animator.PlayReborn();
                        }
                    }
                }
                // Reset receives the new position, so the move state starts from where the player
                // reappears.
                SyncMove r = _ctrl.recoil.move;
                r.Reset(_ctrl.position);
                // Any UAV from the previous life is cleared and dropped before a new one may be
                // created.
                if (_ctrl.uav != null)
                {
                    _ctrl.uav.Clear();
                    _ctrl.uav = null;
                }
                // 创建无人机
                if (data.Length > 8)
                {
                    // Entries 8 to 11 are read together as boxed ints (UAV id, rowz, columnx,
                    // force) and repacked in that order for CreateUav.
                    int uavID = (int)data[8];
                    int rowz = (int)data[9];
                    int columnx = (int)data[10];
                    int force = (int)data[11];
                    object[] tmpData = new object[] { uavID, rowz, columnx, force };
                    CreateUav(tmpData);
                }
            }
            // This step and the two broadcasts below run even when data is null.
            _ctrl.effect.OnReborn();
            // 发送消息，玩家重生成功
            ModeNotify.Broadcastmsg<int, FightTeam, bool>(ModeEvent.EvenPlayerNodeStateFunc, _ctrl.ID, _ctrl.player.team, false);
            global::EventNotify.Broadcastmsg<int>(RpcEvent.PLAYER_REBORN, _ctrl.ID); // 放到这里  因为这个里面包含了枪械初始化 解决角色动作与枪械手持问题
        }
        private void SetSuitFx()
        {
            // The spine bone is searched for only while it is not cached. If the head model is not
            // a CombatSkinPersonThird, an error is logged and the method returns. If no bone is
            // named Bip01 Spine, the search repeats on the next call.
            if (patentObj == null)
            {
                var hesd = _notify.broadcastFun<MonoBehaviour>(ModelEvent.GetHeadModel);
                var play = hesd as CombatSkinPersonThird;
                if (play == null)
                {
                    Debug.LogError("CombatSkinPersonThird is null");
                    return;
                }
                foreach (var bone in play.bones)
                {
                    if (bone.name.Equals("Bip01 Spine"))
                    {
                        patentObj = bone;
                        break;
                    }
                }
            }
            if (patentObj != null && suitEffect == null)
            {
                // The effect is built once per behaviour, and each renderer has its shader
                // resolved again by name through ShaderManager. Reading renderer.material gives
                // that renderer its own material instance.
                var fx = Resources.Load("Prefabs/effect/coordinates_tx_t");
                suitEffect = UnityEngine.GameObject.Instantiate(fx) as GameObject;
                // SetParent with false keeps the prefab's local offsets relative to the spine
                // bone.
                suitEffect.transform.SetParent(patentObj, false);
                var render = suitEffect.GetComponentsInChildren<Renderer>();
                if (render != null)
                {
                    foreach (var renderer in render)
                    {
                        renderer.material.shader = ShaderManager.Inst.GetShaderByPath(renderer.material.shader.name);
                    }
                }
            }
            if (suitEffect != null)
            {
                // Visibility is checked on every call and is on only for a player with a positive
                // suitId whose InfType is HumanNormal. The player data is looked up by ownerID,
                // not ID.
                var playerData = Fighting.FightPlayerDataManager.Inst.GetPlayer(_ctrl.ownerID);
                var isInfMode = false;
                if (playerData.suitId > 0 && playerData.InfType == EInfType.HumanNormal)
                    isInfMode = true;
                suitEffect.SetActive(isInfMode);
            }
        }
        public override void CreateUav(object[] tmpData)
        {
            int uavID = (int)tmpData[0];
            // An id of -1 means no UAV. A UAV is also made only while the room is in UAV mode, and
            // Reborn runs only if the factory returned one.
            if (uavID != -1)
            {
                if (PhotonTool.IsInUavMode())
                {
                    _ctrl.uav = UAVFactory.Select(_ctrl, tmpData);
                    if (_ctrl.uav != null)
                    {
                        _ctrl.uav.Reborn();
                    }
                }
            }
        }

        ///
        /// 死亡
        /// 

        public override void Die()
        {
            // The UAV is only hidden here; the next Reborn clears and drops it.
            _ctrl.dieFall.SetFall(true);
            if (_ctrl.uav != null)
            {
                _ctrl.uav.Hide();
            }
        }

        ///
        /// 选择枪械
        /// 
        /// 枪械ID
        public override void SelectWpon(int wponId, EquipformType formType = EquipformType.None)
        {
            // Looks up the weapon container by id and passes it to the Equipcontainer overload.
            SelectWpon(EquipTool.GetEquipcontainerDataByID(wponId), formType);
        }

        public override void SelectWpon(FightRunData wpon, EquipformType formType = EquipformType.None, bool isChangeForm = false)
        { 
        }

        public override void SelectWpon(Equipcontainer equip, EquipformType formType = EquipformType.None)
        {
            // Null equipment and dead players both leave the current skin as it is; the form data
            // is looked up before the death check.
            if (equip == null)
            {
                return;
            }
            Equipform tmpData = EquipTool.GetEquipformDataByEquip(equip, formType);
            if (_ctrl.player.isDead)
            {
                return;
            }
            if (_ctrl.skinMgr != null)
            {
                // _mode decides which skin set is loaded; in Third, the muzzle effect is rebound
                // to the new weapon's ThirdGunFire child.
                if (_mode == CtrlMode.Third)
                {
                    _ctrl.skinMgr.ShortLoadThird(_ctrl.skin.curID, _ctrl.player.team, formType, tmpData);
                    if (_ctrl.skinMgr.GetCurWeapon() != null)
                    {
                        _ctrl.effect.muzzle_t = _ctrl.skinMgr.GetCurWeapon().GetComponentInChildren<ThirdGunFire>();
                    }
                }
                else if (_mode == CtrlMode.First)
                {
                    _ctrl.skinMgr.ShortLoadFirst(_ctrl.skin.curID, _ctrl.player.team, formType, tmpData);
                }
                // Runs after the skin load, so on every weapon change the suit effect's visibility
                // follows the current player data.
                SetSuitFx();

                MonoBehaviour behaviour = _notify.broadcastFun<MonoBehaviour>(ModelEvent.GetHeadModel);
                Equipui compile = EquipTool.GetEquipuiDataByEquipForm(equip, formType);
                // The weapon's ui subclass is cast to WponType to pick the animation state
                // machine, which is bound to the head model's Animator.
                _ctrl.animCtrl.InitAnimStateMac(behaviour.GetComponent<Animator>(), (WponType)compile.subclass); 
            }
        }

        public override void PickupWpon(int ordeID)
        {
        
        }

        public override void SelectWponByNotify(Equipcontainer equip, EquipformType formType = EquipformType.None)
        { 

        }

        public override void ThrowdownWpon(int wponID)
        {
            
        }

        public void ThrowdownWpon(FightRunData wpon,bool isDead = false)
        {
            
        }

        public override void AddAndSelectWpon(FightRunData wpon)
        {
            
        }

        public override void ChangeCtrlMode(CtrlMode mode)
        {
            // Only records the mode for later SelectWpon calls; the skin is not reloaded here.
            _mode = mode;
        }

    }
}
