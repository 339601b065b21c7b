/*
 * Runs a combo sniper that rests in the scoped Aug view and drops to the normal view only around
 * aiming and reloading. SetFightFOV ties together the weapon camera, the gunsight UI and the FOV
 * manager: the Normal state shows the weapon camera and hides the sight, and any other state does
 * the reverse. When the Show, TakeIn, Reload or ReloadOut animation ends, the view returns to Aug.
 * Fire2 presses and ResetFov, which Reload and reticle re-initialisation call, return it to
 * Normal. Fire spends a shot on any accepted notification.
 */
using UnityEngine;
using static Combat.Data.CombatForm;
using Combat.Data;
using Combat.Enum;
using VRStandardAssets.Utils;
using UIFight.Part;
using Combat.SkinMgr.Model;

//广播的数据解析
//1009编号 {动作类型,参数}
// 1:非射击状态下换弹  2:射击状态下的换弹  3:射击  4:穿墙射击  5:狙击枪换弹 6:瞄准状态 7:近战 8:投掷 9:奔跑 10:开门 11:释放技能 12:关门 13.检车到第二射速 14.播放手枪配件音效
namespace Combat.Controller.Logic
{
    public class SniperComboLogicFirst : SubmachineGunLogicFirst
    {
        /// <summary>
        /// FOV controller of the first FightController, set in Init; SetFightFOV uses it, so Init
        /// must run first.
        /// </summary>
        protected FightFOVManager _fovManager;

        public SniperComboLogicFirst()
        {
            // Screen centre captured when the object is constructed.
            _screen = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
        }

        /// <summary>
        /// _changeForm and pause are refreshed on every call, but registration and setup after the
        /// _isInit guard happen only once.
        /// </summary>
        public override void Init(EventNotifyBase<ushort> notify, CombatFormUnit[] unit, Recoil recoil, LookParameter look, bool changeForm)
        {
            _changeForm = changeForm;
            pause = false;

            if (_isInit)
            {
                return;
            }

            _isInit = true;
            InstanceID = UUID.RandomID();
            type = EquipperformanceType.Primary;
            _units = unit;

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
                _notify.add<bool>(EventNotifyID.CombatFire, Fire); //射击按钮
                _notify.add<bool>(EventNotifyID.CombatFire2, Fire2); //射击按钮
                _notify.add(EventNotifyID.CombatShow, Show);//显示按钮
                _notify.add(EventNotifyID.CombatReload, Reload);//换弹按钮
                _notify.addFun<AnimState, AnimState>((ushort)EventNotifyID.OnAnimationClipPlayEnded, OnAnimationClipPlayEnded);
                _notify.add<AnimStateCenter>((ushort)EventNotifyID.AnimationRunStateChangeCenter, OnAnimationClipPlayCenter);
                _notify.add<Animator>((ushort)EventNotifyID.OnCombatFormAnimatorPlayComplete, OnAnimatorInitCompelet);
            }

            reloading = false;
            _player = notify.broadcastFun<CombatPlayer>(EventNotifyID.GetCombatPlayer);
            // The reticle is fetched through a function-style broadcast on the notifier just
            // stored.
            _reticle = _notify.broadcastFun<Reticle>(EventNotifyID.GetCombatReticle);

            if (primary.perf.logictype1 != 0)
            {
                subLogic = CombatLogicFactory.SelectAppend(primary.perf.logictype1, this, sub, _player, _notify);
                // The new secondary logic is marked idle.
                subLogic.Doing = false;
            }

            CombatTool.first.notify.add(EventNotifyID.InitReticle, ResetFov);

            GetSelectWponSkill();

            _fovManager = ((FightController)CombatTool.first).fov;
            _fovManager.SetCameraFov(cur.dyn.att.zinaccuracy1 / 1000, cur.dyn.att.zinaccuracy2 / 1000);
            // The weapon starts scoped: Aug disables the weapon camera and opens the gunsight.
            SetFightFOV(EFOVState.Aug);
        }

        public override AnimState OnAnimationClipPlayEnded(AnimState state)
        {
            // The base result is returned unchanged; these cases only restore the scoped Aug view
            // once the listed animations finish.
            AnimState nstate = base.OnAnimationClipPlayEnded(state);
            switch (state)
            {
                case AnimState.Show:
                    {
                        SetFightFOV(EFOVState.Aug);
                        break;
                    }
                case AnimState.TakeIn:
                    {
                        SetFightFOV(EFOVState.Aug);
                        break;
                    }

                case AnimState.Reload:
                    {
                        SetFightFOV(EFOVState.Aug);
                        break;
                    }
                case AnimState.ReloadOut:
                    {
                        SetFightFOV(EFOVState.Aug);
                        break;
                    }
            }

            return nstate;
        }

        private void SetFightFOV(EFOVState fovState)
        {
            if (fovState == EFOVState.Normal)
            {
                if (_look != null && _look.wponcamera != null)
                {
                    _look.wponcamera.enabled = true;
                }
                EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatGunSight, false);

            }
            else
            {
                if (_look != null && _look.wponcamera != null)
                {
                    _look.wponcamera.enabled = false;
                }
                EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatGunSight, true);
            }

            _fovManager.SetFOVState(fovState);
        }
        /// <summary>
        /// A press leaves the scope before the base aim handling runs; a release changes nothing
        /// here.
        /// </summary>
        protected override void Fire2(bool press)
        {
            if (press)
            {
                SetFightFOV(EFOVState.Normal);
            }
            base.Fire2(press);
        }

        /// <summary>
        /// Ignored with no weapon, during a reload or take-out, or while the secondary logic is
        /// busy. A reload starts only with reserve ammo and a clip below sclipbnum; for example, 3
        /// of 5 loaded with 10 in reserve starts a reload, and 5 of 5 does not.
        /// </summary>
        protected override void Reload()
        {
            if (cur == null || reloading || _taking || (subLogic != null && subLogic.Doing))
            {
                return;
            }

            if (cur.dyn.leaveCartridge > 0 && cur.dyn.cartridge < cur.dyn.att.sclipbnum)
            {
                // Drops to the Normal view first; the end of ReloadOut brings back Aug.
                ResetFov();
                reloading = true;
                showing = false;

                _notify.broadcast<int>(EventNotifyID.CombatReloadUp, 0);//清除射击锁定
                _notify.broadcast<string, int>((ushort)EventNotifyID.PlayFightSound, cur.perf.reloadSound, 0);//换弹
                // Action 5 in the table at the top is the sniper reload.
                _notify.broadcast<object[]>(EventNotifyID.FightStateMsg, new object[] { (byte)5, (byte)0 });//发送换弹数据
            }
            else
            {
                reloading = false;
            }
        }

        protected override void ResetFov()
        {
            base.ResetFov();
            SetFightFOV(EFOVState.Normal);
        }

        /// <summary>
        /// The press flag is not read, so a press and a release can each spend a shot when the wait
        /// check allows it. Ammo is deducted on every shot, and no _nextFireTime is set here.
        /// </summary>
        protected override void Fire(bool press)
        {
            if (cur == null || reloading || _taking || pause)
            {
                return;
            }
            if (!CanFire())
            {
                return;
            }
            if (!OnWaitFire(cur))
            {
                showing = false;
                cur.dyn.MinusCartridge();
                EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatEquipAmmo);
                _notify.broadcast<int>(EventNotifyID.SubmachineCrossRecoil, cur.attr.fspeed);
                _notify.broadcast<object[]>(EventNotifyID.FightStateMsg, new object[] { (byte)3, (byte)0 });
                OnFireStart();
            }
        }
    }
}
