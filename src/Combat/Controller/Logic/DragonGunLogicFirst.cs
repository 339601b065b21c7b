/*
 * Drives a weapon that launches a DRAGON pool projectile per shot, reusing the submachine-gun base
 * for timing, reload and aim helpers. Fire spends one round and calls OnFireStart, which casts
 * fireNum rays and passes the first hit of each to FireResult. FireResult only broadcasts
 * FIRE_START with a ten-slot argument array describing the projectile; no hit message is sent from
 * here. Reloading is a single block refill applied when the ReloadOut clip ends. An empty clip
 * with reserve ammo starts a reload automatically when a fire clip ends.
 */
using Combat.Data;
using Combat.SkinMgr.Model;
using UnityEngine;

namespace Combat.Controller.Logic
{
    /// <summary>
    /// 恐龙导弹
    /// </summary>
    public class DragonGunLogicFirst : SubmachineGunLogicFirst
    {
        #region private field

        /// <summary>
        /// 按下
        /// </summary>
        private bool _press = false;

        #endregion

        #region methods

        public override void Init(EventNotifyBase<ushort> notify, Data.CombatForm.CombatFormUnit[] unit, Data.Recoil recoil, Data.LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);
            _press = false;
        }

        /// <summary>
        /// 发射
        /// </summary>
        protected override void Fire(bool press)
        {
            // This guard does not test reloading. A shot taken mid-reload clears the reloading
            // flag below, so firing cancels the reload.
            if (cur == null || _taking || pause) return;
            if (!CanFire()) return;
            // OnWaitFire returning false means the fire-rate wait is over and a shot may go out.
            if (!OnWaitFire(cur))
            {
                reloading = false;
                showing = false;
                // The round is removed before OnFireStart, so the bullet-count broadcast that
                // follows already shows the reduced number.
                cur.dyn.MinusCartridge();
                EventNotify.Broadcastmsg((ushort)Msg.MSG_UPDATE_BULLETS);
                _notify.broadcast<int>((ushort)PlayerFSMMsg.BEGIN_IDLE, cur.attr.fspeed);
                _notify.broadcast((ushort)PlayerFSMMsg.SET_STATE, new object[] { PlayerFSMState.UpState, (byte)0 });

                OnFireStart();
            }
        }

        public override global::Combat.Enum.AnimState OnAnimationClipPlayEnded(global::Combat.Enum.AnimState state)
        {
            switch (state)
            {
                // 开火结束
                case global::Combat.Enum.AnimState.Fire1Out:
                case global::Combat.Enum.AnimState.Fire2Out:
                    _press = false;
                    // When a fire clip ends with an empty clip and reserve ammo left, Reload
                    // starts. With no reserve, nothing happens.
                    if ((int)cur.dyn.cartridge <= 0 && (int)cur.dyn.leaveCartridge > 0)
                        Reload();
                    break;
                case global::Combat.Enum.AnimState.Show:
                    showing = false;
                    break;
                case global::Combat.Enum.AnimState.TakeIn:
                    _taking = false;
                    break;
                case global::Combat.Enum.AnimState.ReloadOut:
                    // Loads min(reserve, sclipbnum - cartridge). Example: sclipbnum 5, cartridge
                    // 1, reserve 10 gives count 4, leaving 5 and 6; with reserve 2 the count is 2,
                    // leaving 3 and 0.
                    int count = cur.dyn.leaveCartridge.value >= (cur.dyn.att.sclipbnum - (int)cur.dyn.cartridge) ? (cur.dyn.att.sclipbnum - (int)cur.dyn.cartridge) : cur.dyn.leaveCartridge.value;
                    cur.dyn.cartridge += count;
                    cur.dyn.leaveCartridge -= count;
                    Deploy();
                    reloading = false;
                    break;
            }
            // This override never calls the base, so every state it needs is handled above. The
            // sub-logic sees the state only when the primary weapon's logictype1 is non-zero.
            if (primary.perf.logictype1 != 0)
            {
                subLogic.OnAnimationClipPlayEnded(state);
            }
            EventNotify.Broadcastmsg((ushort)Msg.MSG_UPDATE_BULLETS);
            // The state is handed back unchanged after the bullet display is refreshed for every
            // clip end.
            return state;
        }

        /// <summary>
        /// 发射开始
        /// </summary>
        public override void OnFireStart()
        {
            if (cur == null || cur.dyn == null)
                return;

            Equipballistic equipballistic = cur.dyn.GetCurrentBallistic(_motorState);
            // Without a ballistic for the current motor state, no projectile is produced at all.
            if (equipballistic == null)
                return;

            CalculateFireAccuracy();

            CalculateCameraAngle();

            // Accuracy and camera angle are computed once before the loop, not per projectile; the
            // loop then launches fireNum projectiles.
            for (int i = 0; i < cur.dyn.att.fireNum; i++)
            {
                RaycastHit[] hits = CalculateFireRay(Vector3.zero);
                // A miss still produces a launch: a default RaycastHit is used so that FireResult
                // runs, since the projectile data does not depend on what the ray struck.
                if ((hits == null) || (hits.Length <= 0))
                {
                    hits = new RaycastHit[1];
                    hits[0] = new RaycastHit();
                }
                FireResult(hits[0]);
            }
            _notify.broadcast((ushort)PlayerFSMMsg.SET_STATE, new object[] { PlayerFSMState.UpState, (byte)0 });
        }

        protected override void FireResult(RaycastHit hit)
        {
            MonoBehaviour m = _notify.broadcastFun<MonoBehaviour>((ushort)PlayerFSMMsg.SKIN);
            Transform firePoint = (m as CombatSkin).firePoint;

            object[] args = new object[10];

            Vector3 realFire = firePoint == null ? _look.scenecamera.transform.forward : firePoint.forward;
            realFire *= 18.0f;
            Vector2 fireVec = new Vector2(Screen.width / 2, Screen.height * 7 / 10);
            Vector3 fireStart = _look.scenecamera.ScreenToWorldPoint(fireVec);
            fireStart += _look.scenecamera.transform.forward * 1f;
            //自己的，
            args[0] = cur.formID;   //武器formID
            // The launch origin is the skin's fire point when one exists, otherwise the camera
            // position.
            args[1] = firePoint == null ? _look.scenecamera.transform.position : firePoint.position;  //发射点
            args[2] = _look.scenecamera.transform.position;   //摄像机位置
            //修改火箭筒弹道
            Vector3 shootDir = CalShootDir();
            Quaternion angle = Quaternion.Euler(0, 0, 0);
            Vector3 v = angle * Vector3.forward;
            // Both branches give the camera's world forward. Euler(0,0,0) is the identity
            // rotation, so v is Vector3.forward, and TransformDirection maps it just as the
            // rotation product does.
            args[3] = firePoint == null ? _look.scenecamera.transform.rotation * Vector3.forward : _look.scenecamera.transform.TransformDirection(v);         //发射的方向
            args[4] = -1;   //发射的目标
            args[5] = Pool.PrefabType.DRAGON;//子弹类型
            args[6] = "dragon1";//创建对象名字
            args[7] = string.Empty;                   //创建旋转
            args[8] = 0;
            // The random spread from CalShootDir travels in the last slot instead of being applied
            // to the direction here.
            args[9] = shootDir;

            if (_notify != null)
                _notify.broadcast<object[]>((ushort)CombatEventID.FIRE_START, args);
        }
        #endregion

        #region 重写武器精准度设置

        /// <summary>
        /// 设置武器跳动范围
        /// </summary>
        /// <returns></returns>
        public override Vector3 CalShootDir()
        {
            float xRandom = 0.0f;
            float zRandom = 0.0f;
            // Summing two uniform draws gives a triangular spread centred on zero: zRandom lies in
            // [-0.2, 0.2] and xRandom in [-0.4, 0.4], with values near zero most likely.
            zRandom = UnityEngine.Random.Range(-0.1f, 0.1f) + UnityEngine.Random.Range(-0.1f, 0.1f);               //X轴上下跳动
            xRandom = UnityEngine.Random.Range(-0.2f, 0.2f) + UnityEngine.Random.Range(-0.2f, 0.2f);

            // Example: kickUp 1, vecSpread 0.5 and zRandom 0.1 give x = 20*1*0.5*0.1 = 1;
            // kickLateral 1 and xRandom 0.2 give y = 1*0.5*10*0.2 = 1. The result is also stored
            // in the shared _tmpVec field.
            _tmpVec = new Vector3(20f * _recoil.kickUp * _recoil.vecSpread * zRandom, _recoil.kickLateral * 1f * _recoil.vecSpread * 10f * xRandom, 0f);
            return _tmpVec;
        }


        #endregion
    }
}
