/*
 * Drives first-person sniper fire in two variants that extend the submachine-gun logic. CombatFire
 * works as scope-then-shoot: a press asks the gunsight UI to open, and the shot is spent on
 * release in SniperLogicFirst, or on a later press once a release has been counted in
 * SniperMirrorLogicFirst. The gunsight UI reports its mode back through RefreshGunSightMaskFOV,
 * which sets _snipeType and the camera FOV state that Fire reads; an EMPTY mode blocks the shot.
 * Holding CombatFire2 sets _press, and OnUpdate then triggers the secondary logic on each frame it
 * is idle. Init must run first because it binds the event handlers and the FOV manager.
 */
using UnityEngine;
using Combat.Data;
using Combat.Enum;
using static Combat.Data.CombatForm;
using VRStandardAssets.Utils;
using Combat.SkinMgr.Model;
using UIFight.Part;


//广播的数据解析
//1009编号 {动作类型,参数}
// 1:非射击状态下换弹  2:射击状态下的换弹  3:射击  4:穿墙射击  5:狙击枪换弹 6:瞄准状态 7:近战 8:投掷 9:奔跑 10:开门 11:释放技能 12:关门 13.检车到第二射速 14.播放手枪配件音效
namespace Combat.Controller.Logic
{
    public class SniperLogicFirst : SubmachineGunLogicFirst
    {
        /// <summary>
        /// Camera FOV controller taken from the first FightController in Init; OnUpdate ticks it
        /// every frame and SetFightFOV switches its state.
        /// </summary>
        protected FightFOVManager _fovManager;

        /// <summary>
        /// Held state of the CombatFire2 button; it is true only while the button is down and no
        /// reload runs, and Reload clears it.
        /// </summary>
        protected bool _press;

        /// <summary>
        /// Current scope mode from the gunsight UI. Init resets it to none, so a release before any
        /// gunsight report still fires; only SNIPE_TYPE.empty blocks the shot.
        /// </summary>
        protected SNIPE_TYPE _snipeType = SNIPE_TYPE.zinaccuracy1;
        public SniperLogicFirst()
        { }

        /// <summary>
        /// pause is cleared on every call, but everything after the _isInit guard runs once per
        /// instance, so repeated calls do not register the handlers twice.
        /// </summary>
        public override void Init(EventNotifyBase<ushort> notify, CombatFormUnit[] unit, Recoil recoil, LookParameter look, bool changeForm)
        {
            pause = false;
            if (_isInit)
            {
                return;
            }
            _isInit = true;
            InstanceID = UUID.RandomID();
            _units = unit;
            type = EquipperformanceType.Primary;

            if (look != null)
            {
                _look = look;
            }
            if (recoil != null)
            {
                _recoil = recoil;
                _rotate = _recoil.rotate;
            }
            if (notify != null)
            {
                _notify = notify;
                _notify.add<bool>(EventNotifyID.CombatFire, Fire);             //射击按钮
                _notify.add<bool>(EventNotifyID.CombatFire2, Fire2);              //瞄准
                _notify.add(EventNotifyID.CombatShow, Show);                        //显示按钮
                _notify.add(EventNotifyID.CombatReload, Reload);                    //换弹按钮 
                _notify.addFun<AnimState, AnimState>((ushort)EventNotifyID.OnAnimationClipPlayEnded, OnAnimationClipPlayEnded);
                _notify.add<AnimStateCenter>((ushort)EventNotifyID.AnimationRunStateChangeCenter, OnAnimationClipPlayCenter);
                _notify.add<Animator>((ushort)EventNotifyID.OnCombatFormAnimatorPlayComplete, OnAnimatorInitCompelet);
                // Registered on the global EventNotify rather than on notify, so Clear releases it
                // separately.
                EventNotify.Add<PartGunSight.FOVType>(EventNotifyID.RefreshGunSightMaskFOV, RefreshGunSightMaskFOV);
            }
            reloading = false;
            _changeForm = changeForm;
            // The player comes back from a function-style broadcast answered by whatever handles
            // GetCombatPlayer.
            _player = notify.broadcastFun<CombatPlayer>(EventNotifyID.GetCombatPlayer);

            _snipeType = SNIPE_TYPE.none;

            // A non-zero logictype1 on the primary weapon attaches a secondary logic built by the
            // factory; with zero none is created here, and the null checks in Fire and OnUpdate
            // skip it.
            if (primary.perf.logictype1 != 0)
            {
                subLogic = CombatLogicFactory.SelectAppend(primary.perf.logictype1, this, sub, _player, _notify);
            }
            GetSelectWponSkill();
            _fovManager = ((FightController)CombatTool.first).fov;
            // Both sight attributes are divided by 1000 before being handed to SetCameraFov.
            _fovManager.SetCameraFov(cur.dyn.att.zinaccuracy1 / 1000, cur.dyn.att.zinaccuracy2 / 1000);
            // ResetFov runs now and again whenever the reticle is re-initialised, which closes the
            // gunsight for logictype 5 weapons.
            CombatTool.first.notify.add(EventNotifyID.InitReticle, ResetFov);
            ResetFov();
        }

        public override void Clear()
        {
            base.Clear();
            EventNotify.Release<PartGunSight.FOVType>(EventNotifyID.RefreshGunSightMaskFOV, RefreshGunSightMaskFOV);
        }

        public override void OnUpdate(CombatMotorState state)
        {
            base.OnUpdate(state);

            // Null until Init runs, so updates before Init skip the FOV tick.
            if (_fovManager != null)
            {
                _fovManager.Update();
            }

            if (!reloading)
            {
                // While CombatFire2 is held, the secondary logic is triggered again on every frame
                // it is idle; the Doing check keeps a new trigger from starting while the last one
                // still reports Doing.
                if (_press)
                {
                    if (subLogic != null && !subLogic.Doing && !_taking)
                    {
                        //普通射击
                        showing = false;
                        subLogic.Trigger();
                    }
                }
            }
        }

        /// <summary>
        /// Spread is set straight to the ballistic's base spread for the current motor state, with
        /// no growth per shot.
        /// </summary>
        public override void CalculateFireAccuracy()
        {
            Equipballistic wponB = cur.dyn.GetCurrentBallistic(_motorState);
            Equipattribute _WponAttr = cur.dyn.att;
            _recoil.vecSpread = wponB.spreadbase;
        }

        public override void CalculateCameraAngle()
        {
            Equipballistic _WponB = cur.dyn.GetCurrentBallistic(_motorState);
            // The vertical kick is a random value between upbase and upmax, subtracted from the
            // recoil's accumulated kickUp.
            kickUp = UnityEngine.Random.Range(_WponB.upbase, _WponB.upmax);
            _recoil.kickUp -= kickUp;
            // idleafterfire is in milliseconds; for example, 300 gives an idle window ending 0.3 s
            // from now.
            _afterFireTime = Time.realtimeSinceStartup + cur.dyn.att.idleafterfire * 0.001f;
            _recoil.shotCount = 0;
        }
        /// <summary>
        /// Records the aim button state. A press during a reload is stored as released, so the
        /// button must be pressed again afterwards.
        /// </summary>
        protected override void Fire2(bool press)
        {
            if (!reloading)
            {
                _press = press;
            }
            else
            {
                _press = false;
            }
        }

        /// <summary>
        /// Returns true while the weapon must wait: there is no weapon, the loaded cartridge count
        /// is zero, or real time is still before the _nextFireTime set by the last shot.
        /// </summary>
        public override bool OnWaitFire(CombatFormUnit unit)
        {
            //没弹药
            if (cur == null || cur.dyn.cartridge == 0)
            {
                return true;
            }

            //计算射速间隔  射速是毫秒
            float curTime = Time.realtimeSinceStartup;
            float press = unit.dyn.att.fspeed * 0.001f;// 射速因子

            if (curTime < _nextFireTime)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Clears _press after the base reload so a held aim button does not keep triggering the
        /// secondary logic once the reload ends.
        /// </summary>
        protected override void Reload()
        {
            base.Reload();
            _press = false;
        }

        /// <summary>
        /// A fire press opens the gunsight and a fire release spends the shot. Input is ignored
        /// while reloading, taking the weapon out, paused or running the secondary logic, and also
        /// when CanFire or the fire-rate wait refuses.
        /// </summary>
        protected override void Fire(bool press)
        {
            if (cur == null || reloading || _taking || pause || (subLogic != null && subLogic.Doing))
            {
                return;
            }
            if (!CanFire())
            {
                return;
            }
            if (!OnWaitFire(cur))
            {
                if (press)
                {
                    // The gunsight is asked to open only when its current fovType has the value
                    // zero; the UI answers later through RefreshGunSightMaskFOV.
                    if ((int)PhotonTool.pvp.uimode.uictrl.gunsight.fovType == 0)
                    {
                        EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatGunSight, true);
                    }
                }
                else if (!press)
                {
                    // A release shoots unless the sight reported EMPTY. For example, fspeed 1200
                    // puts _nextFireTime 1.2 s ahead, and OnWaitFire rejects both presses and
                    // releases until then.
                    if (_snipeType != SNIPE_TYPE.empty)
                    {
                        _nextFireTime = Time.realtimeSinceStartup + cur.dyn.att.fspeed * 0.001f;
                        // Ammo is not deducted while the guide is running, but the rest of the
                        // shot still happens.
                        if (!GuideManager.Inst.IsGuideRuning()) {
                            cur.dyn.MinusCartridge();    
                        }
                        _notify.broadcast<int>(EventNotifyID.SubmachineCrossRecoil, cur.attr.fspeed);
                        EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatEquipAmmo);
                        // Action 3 in the table at the top marks a shot.
                        _notify.broadcast<object[]>(EventNotifyID.FightStateMsg, new object[] { (byte)3, (byte)0 });
                        OnFireStart();
                        PhotonTool.pvp.guide.PvpSniperGuide.OnShootTimes();
                    }
                    // Runs on every accepted release, shot or not, so the gunsight closes after
                    // each release.
                    ResetAwpFov();
                }
                // The sniper guide is told of every accepted press and release.
                PhotonTool.pvp.guide.PvpSniperGuide.OnSniperGuide(press);                
            }
        }

        /// <summary>
        /// The weapon camera renders only in the Normal state and is turned off for any other
        /// state.
        /// </summary>
        public void SetFightFOV(EFOVState fovState)
        {
            _look.wponcamera.enabled = fovState == EFOVState.Normal;
            _fovManager.SetFOVState(fovState);
        }

        protected void ResetAwpFov()
        {
            EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatGunSight, false);
        }
        protected override void ResetFov()
        {
            // Logictype 5 weapons also close the gunsight before the base reset.
            if (_units != null && primary.perf.logictype == 5)
            {
                ResetAwpFov();
            }
            base.ResetFov();
        }

        /// <summary>
        /// Applies the gunsight mode reported by the UI. Nothing changes when the
        /// CTRL_GunSightForce action is not allowed or _look is unset. EMPTY and any unlisted mode
        /// both return to the Normal view, but only EMPTY blocks the next release shot.
        /// </summary>
        protected void RefreshGunSightMaskFOV(PartGunSight.FOVType type)
        {
            if (!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_GunSightForce))
            {
                return;
            }
            if (_look != null)
            {                
                if (type == PartGunSight.FOVType.EMPTY)
                {                    
                    _snipeType = SNIPE_TYPE.empty;
                    SetFightFOV(EFOVState.Normal);
                }
                else if (type == PartGunSight.FOVType.TWICE)
                {
                    _snipeType = SNIPE_TYPE.zinaccuracy1;
                    SetFightFOV(EFOVState.Snipe);
                }
                else if (type == PartGunSight.FOVType.DOUBLE)
                {
                    _snipeType = SNIPE_TYPE.zinaccuracy2;
                    SetFightFOV(EFOVState.SnipeDouble);
                }
                else
                {
                    _snipeType = SNIPE_TYPE.none;
                    SetFightFOV(EFOVState.Normal);
                }
            }
        }

    }

    /// <summary>
    /// Sniper variant that counts button cycles: the first press opens the gunsight, the first
    /// release is only counted, and later presses shoot. Closing the mirror resets the cycle.
    /// </summary>
    public class SniperMirrorLogicFirst : SniperLogicFirst
    {
        /// <summary>
        /// Counts press and release steps since the gunsight was last closed. At 0 the next press
        /// opens the sight; a release at 0 moves it to 1; each shot through OnFireStart adds one
        /// more.
        /// </summary>
        int pressCount = 0;

        public SniperMirrorLogicFirst()
        { }

        public override void Init(EventNotifyBase<ushort> notify, CombatFormUnit[] unit, Recoil recoil, LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);

            // Registered globally, so SniperCloseMirror events can reset the cycle from outside
            // this logic.
            EventNotify.Add(EventNotifyID.SniperCloseMirror, SnipeCloseMirror);
        }

        //狙击镜调用关闭
        void SnipeCloseMirror()
        {
            // Returning pressCount to 0 makes the next fire press open the sight again instead of
            // shooting.
            pressCount = 0;
            ResetAwpFov();
        }

        public override void OnUpdate(CombatMotorState state)
        {
            base.OnUpdate(state);

            if (_fovManager != null)
            {
                _fovManager.Update();
            }

            if (!reloading)
            {
                if (_press)
                {
                    if (subLogic != null && !subLogic.Doing && !_taking)
                    {
                        //普通射击
                        showing = false;
                        subLogic.Trigger();
                    }
                }
            }
        }

        public override void CalculateCameraAngle()
        {
            Equipballistic _WponB = cur.dyn.GetCurrentBallistic(_motorState);
            kickUp = UnityEngine.Random.Range(_WponB.upbase, _WponB.upmax);
            _recoil.kickUp -= kickUp;
            _afterFireTime = Time.realtimeSinceStartup + cur.dyn.att.idleafterfire * 0.001f;
            _recoil.shotCount = 0;
        }

        /// <summary>
        /// After the base reload the mirror cycle is reset, so the first press after reloading
        /// opens the sight again.
        /// </summary>
        protected override void Reload()
        {
            base.Reload();
            SnipeCloseMirror();
        }

        protected override void Fire2(bool press)
        {
            if (!reloading)
            {
                _press = press;
            }
            else
            {
                _press = false;
            }

        }

        public override bool OnWaitFire(CombatFormUnit unit)
        {
            //没弹药
            if (cur == null || cur.dyn.cartridge == 0)
            {
                return true;
            }

            //计算射速间隔  射速是毫秒
            float curTime = Time.realtimeSinceStartup;
            float press = unit.dyn.att.fspeed * 0.001f;// 射速因子

            if (curTime < _nextFireTime)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Trace: a press at pressCount 0 opens the sight; a release at 0 sets it to 1; a press at
        /// 1 shoots unless the sight is EMPTY, and OnFireStart makes it 2; later presses keep
        /// shooting when the fire rate allows. Releases after the first only notify the guide.
        /// </summary>
        protected override void Fire(bool press)
        {
            if (cur == null || reloading || _taking || pause || (subLogic != null && subLogic.Doing))
            {
                return;
            }
            if (!CanFire())
            {
                return;
            }
            if (!OnWaitFire(cur))
            {
                if (press && pressCount == 0)
                {
                    // Here the sight is also requested when the UI reports EMPTY, so an empty
                    // sight can be reopened on the first press.
                    if (PhotonTool.pvp.uimode.uictrl.gunsight.fovType == 0 || PhotonTool.pvp.uimode.uictrl.gunsight.fovType == PartGunSight.FOVType.EMPTY)
                    {
                        EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatGunSight, true);
                    }
                }
                else if (!press && pressCount == 0)
                {
                    pressCount++;
                }
                else if (press && _snipeType != SNIPE_TYPE.empty)
                {
                    _nextFireTime = Time.realtimeSinceStartup + cur.dyn.att.fspeed * 0.001f;
                    if (!GuideManager.Inst.IsGuideRuning())
                    {
                        cur.dyn.MinusCartridge();
                    }
                    _notify.broadcast<int>(EventNotifyID.SubmachineCrossRecoil, cur.attr.fspeed);
                    EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatEquipAmmo);
                    _notify.broadcast<object[]>(EventNotifyID.FightStateMsg, new object[] { (byte)3, (byte)0 });
                    OnFireStart();
                    PhotonTool.pvp.guide.PvpSniperGuide.OnShootTimes();
                }
                PhotonTool.pvp.guide.PvpSniperGuide.OnSniperGuide(press);
            }
        }

        /// <summary>
        /// Every fire start advances the cycle, so pressCount keeps growing past 1 and stays
        /// non-zero until the mirror is closed.
        /// </summary>
        public override void OnFireStart()
        {
            base.OnFireStart();
            pressCount++;
        }

        public override void Clear()
        {
            base.Clear();
            // Resets the cycle and closes the gunsight when the logic is torn down.
            SnipeCloseMirror();
        }
    }


}
