/*
 * Handles a charge-and-release slingshot in first person. Pressing fire starts a charge: a sound
 * plays and OnUpdate counts pressTime. Releasing spends one grenade-type cartridge, starts the
 * fire animation and launches a projectile at once through OnFireStart. _firedOnRelease lets the
 * GrenadeFire animation point launch only when the release did not, so each release spawns one
 * projectile. Other animation events toggle a scene effect object and free the secondary Fire2
 * action to run again.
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
    public class SlingShotLogicFirst : SubmachineGunLogicFirst
    {
        /// <summary>
        /// True from a fire press until the matching release; only the first press of a charge
        /// resets pressTime and plays the charge sound.
        /// </summary>
        private bool _press = false;

        /// <summary>
        /// Seconds the fire button has been held in the current charge, summed from frame deltas.
        /// </summary>
        public float pressTime = 0;

        /// <summary>
        /// Public copy of the notifier passed to Init.
        /// </summary>
        public EventNotifyBase<ushort> notify;

        /// <summary>
        /// Scene effect object found by name; it may be null, and it is looked up again on show or
        /// hide.
        /// </summary>
        private GameObject effectObj;

        /// <summary>
        /// True after a release has launched a projectile and before the fire animation reaches its
        /// grenade-fire point.
        /// </summary>
        private bool _firedOnRelease = false;

        public SlingShotLogicFirst()
        { }

        public override void Init(EventNotifyBase<ushort> notify, CombatFormUnit[] unit, Recoil recoil, LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);
            _press = false;

            this.notify = notify;

            effectObj = GameObject.Find("eff_bowvs1_1_Dummy002");
        }

        public override void OnUpdate(CombatMotorState state)
        {
            base.OnUpdate(state);

            if (_press)
            {
                pressTime += Time.deltaTime;
            }
        }

        /// <summary>
        /// Waits when no weapon is set, when the iniclipnum attribute is zero, or until
        /// _nextFireTime has passed.
        /// </summary>
        public override bool OnWaitFire(CombatFormUnit unit)
        {
            //没弹药
            if (cur == null || cur.dyn.att.iniclipnum == 0)
            {
                return true;
            }

            //计算射速间隔  射速是毫秒
            float cur_time = Time.realtimeSinceStartup;
            float press = unit.dyn.att.fspeed * 0.001f;// 射速因子

            if (cur_time < _nextFireTime)
            {
                return true;
            }
            return false;
        }

        protected override void Fire(bool press)
        {
            if (cur == null || pause)
            {
                return;
            }

            // With no cartridges left, a press or a release only plays the empty shell sound.
            if (cur.dyn.leaveCartridge <= 0)
            {
                _notify.broadcast<string, int>(EventNotifyID.PlayFightSound, "other_shellcase", 0);
                return;
            }

            if (!OnWaitFire(cur))
            {
                if (press)
                {
                    // Repeated press notifications during one charge are ignored, so pressTime is
                    // not reset mid-charge.
                    if (!_press)
                    {
                        pressTime=0;
                        _press = true;
                        _notify.broadcast<string, int>(EventNotifyID.PlayFightSound, "catapults1_xuli", 0);

                        if (_notify != null)
                        {
                            _notify.broadcast<int>(EventNotifyID.SubmachineCrossRecoil, cur.attr.fspeed);
                        }
                    }

                    // A press never launches; it returns before OnFireStart.
                    return;
                }
                else
                {                   
                    // Release path: ammo is taken first, so the ammo UI refresh broadcast next
                    // already shows the new count.
                    cur.dyn.MinusCartridgeByGrenade();
                    cur.dyn.OnCombatRunningCartridge();
                    EventNotify.Broadcastmsg(EventNotifyID.RefreshCombatEquipAmmo);
                  
                    _press = false;
                    // Marks that this release launched, so the next GrenadeFire animation point
                    // skips its own launch.
                    _firedOnRelease = true;
                    // For example, fspeed 800 makes OnWaitFire block the next press or release for
                    // 0.8 s.
                    _nextFireTime = Time.realtimeSinceStartup + cur.dyn.att.fspeed * 0.001f;

                    _notify.broadcast<string, int>(EventNotifyID.PlayFightSound, cur.perf.fireSound, 0);
                    _notify.broadcast<bool>((ushort)EventNotifyID.ChangeFireAnim, true);
                    _notify.broadcast<object[]>(EventNotifyID.FightStateMsg, new object[] { (byte)3, (byte)0 });
                    _notify.broadcast<int>((ushort)117, cur.attr.fspeed);
                }

                OnFireStart();
            }
        }

        /// <summary>
        /// Each press starts the secondary logic once if it is idle and the weapon is not reloading
        /// or being taken out; Doing is cleared again when Fire2Out ends.
        /// </summary>
        protected override void Fire2(bool press)
        {
            //普通射击逻辑
            //普通射击动作
            if (press)
            {
                if (subLogic != null && !subLogic.Doing && !reloading && !_taking)
                {
                    //普通射击
                    showing = false;
                    subLogic.Trigger();
                }
            }
        }

        //开始发射，连发，扣扳机循环
        public override void OnAnimationClipPlayCenter(AnimStateCenter state)
        {
            // The grenade-fire animation point launches the projectile only when the release did
            // not already launch it.
            if (state == AnimStateCenter.GrenadeFire)
            {
                // The flag is cleared after every GrenadeFire point, so a GrenadeFire point that
                // no release launch came before spawns the projectile itself.
                if (!_firedOnRelease)
                {
                    OnFireStart();
                }
                _firedOnRelease = false;
            }
            else if (state == AnimStateCenter.BowvsFireCheckStart)
            {
                ShowEffect();
            }
            else if (state == AnimStateCenter.BowvsFireCheckEnd)
            {
                HideEffect();
            }
        }

        //动画状态
        public override AnimState OnAnimationClipPlayEnded(AnimState state)
        {
            base.OnAnimationClipPlayEnded(state);
            // Only Fire2Out is handled: it frees the secondary logic so the next Fire2 press can
            // trigger it.
            switch (state)
            {
                case AnimState.Fire2Out:
                    {
                        subLogic.Doing = false;
                        return state;
                    }
            }

            return state;
        }

        /// <summary>
        /// Answers animator readiness with TakIn in place of the base handling.
        /// </summary>
        public override void OnAnimatorInitCompelet(Animator anim)
        {
            TakIn();
        }

        /// <summary>
        /// Builds the eight-entry spawn request for FightCreateBullet: the form ID, a start
        /// position, a target point, a direction, then the value 8, the HOODLE pool type, the
        /// prefab name and an empty string.
        /// </summary>
        public override void OnFireStart()
        {
            _notify.broadcast<int>(EventNotifyID.CombatFirstFire, 0);
            MonoBehaviour ms = _notify.broadcastFun<MonoBehaviour>(EventNotifyID.GetCombatEntityModel);
            // The entity model returned by the broadcast is cast to CombatSkin; when its firePoint
            // is null, camera values are used for position and direction.
            Transform cook = ((CombatSkin)ms).firePoint;

            object[] param = new object[8];       
            Vector3 firTargetPos = cook == null ? _look.scenecamera.transform.forward : cook.forward;
            firTargetPos *= 18;
            Vector2 centerPos = new Vector2(Screen.width / 2, Screen.height*7/10);
            Vector3 targetFir = _look.scenecamera.ScreenToWorldPoint(centerPos);
            targetFir += _look.scenecamera.transform.forward * 1;
            param[0] = cur.formID;
            param[1] = cook == null ? _look.scenecamera.transform.position : cook.position;//位置
            // For example, with the camera at (0,1.6,0) looking along +Z with right along +X, the
            // target is (0.1,1.5,0.5).
            param[2] = _look.scenecamera.transform.position + _look.scenecamera.transform.forward * 0.5f - Vector3.up * 0.1f + _look.scenecamera.transform.right * 0.1f; //目标
            var motor = ((FightController)CombatTool.first).motor as Combat.Controller.Move.CombatFPSController;
            var state = motor.GetCurState();
            Quaternion vup = Quaternion.Euler(0, 0f, 0);
            Vector3 localRotateVector3 = vup * Vector3.forward;
            // Euler(0,0,0) is the identity rotation, so both branches give the camera's forward
            // direction.
            param[3] = cook == null ? _look.scenecamera.transform.rotation * Vector3.forward : _look.scenecamera.transform.TransformDirection(localRotateVector3);//朝向
            param[3] = ((Vector3)param[3]);
            param[4] = 8;
            param[5] = Pool.PrefabType.HOODLE;
            param[6] = "hoodle1";
            param[7] = string.Empty;

            if (_notify != null)
            {
                _notify.broadcast<object[]>(EventNotifyID.FightCreateBullet, param);
            }
        }

        /// <summary>
        /// Hit results are not processed here; only the stored last hit position is cleared.
        /// </summary>
        protected override void FireResult(RaycastHit hit)
        {
            CombatTool.ClearLastHitPos();
        }
        /// <summary>
        /// Turns the effect off, finding it by name again if the cached reference was lost; does
        /// nothing if no such object exists.
        /// </summary>
        public void HideEffect()
        {
            if(effectObj == null)
            {
                effectObj = GameObject.Find("eff_bowvs1_1_Dummy002");
            }
            if (effectObj != null)
            {
                effectObj.SetActive(false);
            }
        }
        /// <summary>
        /// Turns the effect on, with the same by-name lookup when the cached reference is null.
        /// </summary>
        public void ShowEffect()
        {
            if (effectObj == null)
            {
                effectObj = GameObject.Find("eff_bowvs1_1_Dummy002");
            }
            if (effectObj != null)
            {
                effectObj.SetActive(true);
            }
        }
    }

}
