/*
 * Runs a launcher that lobs a GRENADE pool projectile per shot and reloads one round at a time.
 * Fire spends a round and calls the inherited OnFireStart. FireResult broadcasts FIRE_START with
 * an eight-slot argument array whose direction is pitched upward and scaled by the player's
 * movement. Reload starts the sequence. The end of ReloadIn and each ReloadLoop1 clip add rounds
 * through ReloadLoop until the clip reaches sclipbnum or the reserve runs out; then RELOAD_OUT and
 * Deploy finish it.
 */
using Combat.Enum;
using Combat.SkinMgr.Model;
using Combat.Controller.Move;
using UnityEngine;
namespace Combat.Controller.Logic
{
    /// <summary>
    /// 榴弹发射器
    /// </summary>
    public class GrenadeGunLogicFirst : SubmachineGunLogicFirst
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
            // Reloading is not checked here; firing clears the reloading flag below.
            if (cur == null || _taking || pause) return;
            if (!CanFire()) return;

            if (!OnWaitFire(cur))
            {
                reloading = false;
                showing = false;
                cur.dyn.MinusCartridge();
                EventNotify.Broadcastmsg((ushort)Msg.MSG_UPDATE_BULLETS);
                _notify.broadcast<int>((ushort)PlayerFSMMsg.BEGIN_IDLE, cur.attr.fspeed);
                _notify.broadcast((ushort)PlayerFSMMsg.SET_STATE, new object[] { (byte)NewAnimBlend.EUpperState.Fire, (byte)0 });//[3, 0]
                OnFireStart();
            }
        }

        protected override void Reload()
        {
            // A reload already in progress, or a weapon still being taken out, ignores the
            // request.
            if (cur == null || reloading || _taking)
                return;
            // The field of view is reset before the ammo check, so this happens even when no
            // reload starts.
            ResetFov();
            // A reload needs reserve ammo and a clip below sclipbnum; otherwise the flag is simply
            // cleared.
            if ((int)cur.dyn.leaveCartridge > 0 && (int)cur.dyn.cartridge < cur.dyn.att.sclipbnum)
            {
                reloading = true;
                showing = false;
                _notify.broadcast<int>((ushort)PlayerFSMMsg.RELOAD, 0);
                _notify.broadcast((ushort)PlayerFSMMsg.PLAYER_EFFECT_SENARIO_PLAY, cur.perf.reloadSound, 0);
                _notify.broadcast((ushort)PlayerFSMMsg.SET_STATE, new object[] { (byte)NewAnimBlend.EUpperState.Reload, (byte)0 });
            }
            else
            {
                reloading = false;
            }
        }

        /// <summary>
        /// Unlike Reload, this has no guards and does not reset the field of view, and it
        /// broadcasts RELOAD_LOOP instead of RELOAD.
        /// </summary>
        private void ReloadLoop()
        {
            reloading = true;
            showing = false;
            _notify.broadcast((ushort)PlayerFSMMsg.PLAYER_EFFECT_SENARIO_PLAY, cur.perf.reloadSound, 0);
            _notify.broadcast<int>((ushort)PlayerFSMMsg.RELOAD_LOOP, 0);
            _notify.broadcast((ushort)PlayerFSMMsg.SET_STATE, new object[] { (byte)NewAnimBlend.EUpperState.Reload, (byte)0 });
        }

        public override global::Combat.Enum.AnimState OnAnimationClipPlayEnded(global::Combat.Enum.AnimState state)
        {
            switch (state)
            {
                // 开火结束
                case global::Combat.Enum.AnimState.Fire1Out:
                case global::Combat.Enum.AnimState.Fire2Out:
                    _press = false;
                    break;
                case global::Combat.Enum.AnimState.Show:
                    showing = false;
                    break;
                case global::Combat.Enum.AnimState.ReloadIn:
                    ReloadLoop();
                    break;
                case global::Combat.Enum.AnimState.TakeIn:
                    _taking = false;
                    break;
                case global::Combat.Enum.AnimState.ReloadLoop1:
                    // Example: sclipbnum 4, clip 1, reserve 2. The first loop end gives 2/1 and
                    // loops again. The second gives 3/0 and loops again. The third finds reserve 0
                    // and ends the reload with the clip at 3.
                    if ((int)cur.dyn.leaveCartridge > 0)
                    {
                        cur.dyn.cartridge += 1;
                        cur.dyn.leaveCartridge -= 1;
                        if ((int)cur.dyn.cartridge < cur.dyn.att.sclipbnum)
                            ReloadLoop();
                        else
                        {
                            reloading = false;
                            _notify.broadcast<int>((ushort)PlayerFSMMsg.RELOAD_OUT, 0);
                            Deploy();
                        }
                    }
                    else
                    {
                        reloading = false;
                        _notify.broadcast<int>((ushort)PlayerFSMMsg.RELOAD_OUT, 0);
                        Deploy();
                    }
                    break;
                // ReloadOut only clears the flag and deploys; no ammo moves here because rounds
                // were added per loop.
                case AnimState.ReloadOut:
                    reloading = false;
                    Deploy();
                    break;
            }
            // The sub-logic sees the state only when the primary weapon's logictype1 is non-zero;
            // the bullet display is refreshed for every state.
            if ((primary.perf.logictype1 != 0))
            {
                subLogic.OnAnimationClipPlayEnded(state);
            }
            EventNotify.Broadcastmsg((ushort)Msg.MSG_UPDATE_BULLETS);
            return state;
        }

        protected override void FireResult(RaycastHit hit)
        {
            MonoBehaviour m = _notify.broadcastFun<MonoBehaviour>((ushort)PlayerFSMMsg.SKIN);
            Transform firePoint = (m as CombatSkin).firePoint;

            object[] args = new object[8];

            Vector3 realFire = firePoint == null ? _look.scenecamera.transform.forward : firePoint.forward;
            realFire *= 18.0f;
            Vector2 fireVec = new Vector2(Screen.width / 2, Screen.height * 7 / 10);
            Vector3 fireStart = _look.scenecamera.ScreenToWorldPoint(fireVec);
            fireStart += _look.scenecamera.transform.forward * 1f;
            //自己的，
            args[0] = cur.formID;   //武器formID
            args[1] = firePoint == null ? _look.scenecamera.transform.position : firePoint.position;  //发射点
            args[2] = firePoint == null ? _look.scenecamera.transform.position : firePoint.position;   //发射位置

            {
                //修改火箭筒弹道
                float speed = 1.0f; //速度加成倍率
                CombatFPSController fpsController = ((FightController)CombatTool.first).motor as CombatFPSController;
                CombatMotorState state = fpsController.GetCurState();
                // A negative pitch tilts the launch upward: Euler(-22,0,0) turns forward into
                // about (0, 0.37, 0.93).
                int degree = -22; // 射击角度 (-180, 180]
                // Only walking changes the launch. Forward-leaning directions give speed 1.5;
                // backward-leaning ones give 0.75 with the pitch unchanged. Any other state or
                // direction keeps speed 1 and -22.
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
                // With a fire point, the camera turns the pitched vector into world space. Without
                // one, the camera's plain forward is used and the pitch is not applied.
                args[3] = firePoint == null ? _look.scenecamera.transform.rotation * Vector3.forward : _look.scenecamera.transform.TransformDirection(v);         //发射的方向
                // Scaling by speed sets the launch vector's length, for example 1.5 when walking
                // forward.
                args[3] = (Vector3)args[3] * speed;
                args[4] = -1;   //发射的目标
                args[5] = Pool.PrefabType.GRENADE;//子弹类型
                args[6] = "grenade1";//创建对象名字
                args[7] = string.Empty;                   //创建旋转
            }

            if (_notify != null)
                _notify.broadcast<object[]>((ushort)CombatEventID.FIRE_START, args);
        }


        #endregion
    }
}
