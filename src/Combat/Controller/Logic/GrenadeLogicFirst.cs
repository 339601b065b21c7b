/*
 * Handles a thrown grenade as hold-and-release. Pressing fire only marks the throw as held;
 * releasing it spends a grenade, sets the next allowed throw time and starts the fire animation.
 * The grenade object is spawned later, when the animation reaches its GrenadeFire centre event and
 * GrenadeCreate runs; FireResult only clears the last hit position. When the reserve runs out, the
 * weapon is removed from the hand cache on release. The hand switches back to a weapon when the
 * Fire1Loop0 clip ends.
 */
using UnityEngine;
using Combat.Data;
using Combat.SkinMgr.Model;
using Combat.Controller.Move;
using Combat.Enum;
namespace Combat.Controller.Logic
{
    /// <summary>
    /// 苹果雷武器逻辑
    /// </summary>
    public class GrenadeLogicFirst : SubmachineGunLogicFirst
    {
        #region private field

        /// <summary>
        /// 上一次发射时间
        /// </summary>
        private float _lastFireTime;

        /// <summary>
        /// 按下
        /// </summary>
        protected bool _press = false;

        #endregion




        #region methods
        public override void Init(EventNotifyBase<ushort> notify, Data.CombatForm.CombatFormUnit[] unit, Data.Recoil recoil, Data.LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);
            _press = false;
        }

        public override void OnUpdate(CombatMotorState state)
        {
            base.OnUpdate(state);
        }

        public override bool OnWaitFire(Combat.Data.CombatForm.CombatFormUnit unit)
        {
            // A missing weapon, or one whose att.iniclipnum is 0, always reports waiting, so Fire
            // does nothing for it.
            if (cur == null || cur.dyn.att.iniclipnum == 0)
                return true;
            float now = Time.realtimeSinceStartup;
            float fireSpeed = unit.dyn.att.fspeed * 0.001f;
            // True means still waiting. _nextFireTime is set on each release in Fire.
            if (now < _nextFireTime)
                return true;
            return false;
        }

        /// <summary>
        /// 发射
        /// </summary>
        protected override void Fire(bool press)
        {
            // There are no CanFire, taking or reloading checks here, unlike the other subclasses;
            // only the fire-rate wait gates input.
            if (cur == null || pause) return;
            if (!OnWaitFire(cur))
            {
                // Press and release both arrive here. A press only records the hold and sends
                // BEGIN_IDLE once per hold.
                if (press)
                {
                    if (!_press)
                    {
                        _press = true;
                        if (_notify != null)
                            _notify.broadcast<int>((ushort)PlayerFSMMsg.BEGIN_IDLE, cur.attr.fspeed);
                    }
                }
                else
                {
                    cur.dyn.MinusCartridgeByGrenade();
                    cur.dyn.OnCombatRunningCartridge();
                    EventNotify.Broadcastmsg((ushort)Msg.MSG_UPDATE_BULLETS);
                    // When no grenades remain in reserve after this throw, the weapon is dropped
                    // from the hand cache right away.
                    if ((int)cur.dyn.leaveCartridge <= 0)
                    {
                        PlayerWponCache pcache = CombatTool.firstCache;
                        pcache.RemoveWponAtHand(pcache.curWeaponItem.baseID);
                    }
                    _press = false;
                    // fspeed is treated as milliseconds: with fspeed 1000, a release at t = 20
                    // allows the next throw from t = 21.
                    _nextFireTime = Time.realtimeSinceStartup + cur.dyn.att.fspeed * 0.001f;
                    _notify.broadcast((ushort)PlayerFSMMsg.FIRE_START, true);
                    _notify.broadcast((ushort)PlayerFSMMsg.SET_STATE, new object[] { (byte)NewAnimBlend.EUpperState.Fire, (byte)0 });//[3, 0]
                    _notify.broadcast<int>((ushort)PlayerFSMMsg.CHANGE_WPON, cur.attr.fspeed);

                    // 教学PVP中射击计数器叠加
                    PhotonTool.pvp.guide.PVPGrenadeGuide.OnShootTimes();
                }
                // 教学PVP中对蜘蛛雷的引导步骤
                PhotonTool.pvp.guide.PVPGrenadeGuide.OnSniperGuide(press);
            }
        }

        /// <summary>
        /// 开火开始
        /// </summary>
        public override void OnFireStart()
        {
            if (_press) return;

        }

        public override void OnAnimationClipPlayCenter(global::Combat.Enum.AnimStateCenter state)
        {
            // The projectile appears at this point of the animation, not at the release in Fire.
            if(state == AnimStateCenter.GrenadeFire)
                GrenadeCreate();
        }

        public override global::Combat.Enum.AnimState OnAnimationClipPlayEnded(global::Combat.Enum.AnimState state)
        {
            // Base handling runs first for every state, then the grenade-specific cases below.
            base.OnAnimationClipPlayEnded(state);
            switch (state)
            {
                case AnimState.Fire1Loop0:
                    _notify.broadcast((ushort)PlayerFSMMsg.FIRE_START, false);
                    // After the loop clip turns the fire flag off, an empty reserve switches the
                    // hand back to a weapon and selects it.
                    if ((int)cur.dyn.leaveCartridge <= 0)
                    {
                        PlayerWponCache pcache = CombatTool.firstCache;
                        pcache.ChangeHandToWeapon();
                        ((FightController)CombatTool.first).behaviorMgr.current.SelectWpon(pcache.curWponSID, EquipformType.None);
                    }
                    break;
                // If the button is already released when Fire1In ends, FIRE_START true keeps the
                // throw going. If it is still held, nothing is sent and the hold continues.
                case AnimState.Fire1In:
                    //如果在结尾击中前按下，保持投掷状态
                    if (!_press)
                        _notify.broadcast((ushort)PlayerFSMMsg.FIRE_START, true);
                    break;
                case AnimState.Fire1Out:
                    break;
            }
            return state;
        }

        public override void OnAnimatorInitCompelet(Animator anim)
        {
            // The take-in starts as soon as the animator reports it is ready.
            TakIn();
        }

        protected virtual void GrenadeCreate()
        {

            global::Skin currentSkin = XmlsManager.Inst.skin.GetSkinDataById(GameProData.Inst().player.me.modelId);
            string languageKey = "fire_in_the_hole";
            // Gender 1 gets the male voice key; any other value gets the female one.
            if (currentSkin.gender == 1)
                languageKey = "fire_in_the_hole";//男性
            else
                languageKey = "woman_fire_in_the_hole";//女性
            CombatAudio.Inst.Play(SoundType.Voice, languageKey);

            MonoBehaviour m = _notify.broadcastFun<MonoBehaviour>((ushort)PlayerFSMMsg.SKIN);
            Transform firePoint = (m as CombatSkin).firePoint;
            object[] args = new object[8];
            Vector3 realFire = firePoint == null ? Vector3.zero : firePoint.forward;
            realFire *= 18.0f;
            // Screen.height * 7 / 10 uses integer maths, so 1080 gives 756. The Vector2 becomes a
            // point with z 0, so ScreenToWorldPoint places it at the camera's own depth before it
            // is pushed 0.5 units forward.
            Vector2 fireVec = new Vector2(Screen.width / 2, Screen.height * 7 / 10);
            Vector3 fireStart = _look.scenecamera.ScreenToWorldPoint(fireVec);
            fireStart += _look.scenecamera.transform.forward * 0.5f;
            //自己的，
            args[0] = cur.formID;   //武器formID
            args[1] = firePoint == null ? _look.scenecamera.transform.position : firePoint.position;  //发射点
            // Without a fire point, both origin slots fall back to the camera position. With one,
            // slot 2 uses the screen-derived point.
            args[2] = firePoint == null ? _look.scenecamera.transform.position : fireStart;   //发射位置
            {
                //修改火箭筒弹道
                float speed = 1.0f; //速度加成倍率
                CombatFPSController fpsController = ((FightController)CombatTool.first).motor as CombatFPSController;
                CombatMotorState state = fpsController.GetCurState();
                // The base pitch is -24. Walking forward raises speed to 1.5 and uses -22; walking
                // back uses 0.75 and keeps -24.
                int degree = -24; // 射击角度 (-180, 180]
                if (state == CombatMotorState.Walking)
                {
                    if (fpsController.dirType == MoveDirection.FORWARD || fpsController.dirType == MoveDirection.LEFT_FORWARD || fpsController.dirType == MoveDirection.RIGHT_FORWARD)
                    {
                        speed = 1.5f;
                        degree = -22;
                    }
                    else if (fpsController.dirType == MoveDirection.BACK || fpsController.dirType == MoveDirection.LEFT_BACK || fpsController.dirType == MoveDirection.RIGHT_BACK)
                    {
                        speed = 0.75f;
                    }
                }
                Quaternion angle = Quaternion.Euler(degree, 0, 0);
                Vector3 v = angle * Vector3.forward;
                args[3] = firePoint == null ? _look.scenecamera.transform.rotation * Vector3.forward : _look.scenecamera.transform.TransformDirection(v);         //发射的方向
                // Example: walking backward gives a launch vector of length 0.75 instead of 1.
                args[3] = (Vector3)args[3] * speed;
                args[4] = -1;   //发射的目标
                args[5] = Pool.PrefabType.EXPLOSIVES;//子弹类型
                args[7] = string.Empty;                   //创建旋转
            }

            if (_notify != null)
                _notify.broadcast<object[]>((ushort)CombatEventID.FIRE_START, args);
        }

        protected override void FireResult(RaycastHit hit)
        {
            // Thrown grenades do not use ray hits; this only clears the stored last hit position.
            CombatTool.ClearLastHitPos();
        }
        #endregion
    }
}
