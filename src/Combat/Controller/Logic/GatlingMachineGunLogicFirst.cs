/*
 * Adds a spin-up delay and alternating barrels to the submachine-gun logic. The first accepted
 * Fire call starts a 0.5 second warm-up, plays a spin effect and halves fps.addtion.gatlingSpeed.
 * Shots go out only after the warm-up has passed. The warm-up restarts whenever _press is cleared
 * by Clear, Reload, Show or the end of the Fire1In clip. Each shot's FireResult alternates between
 * right and left fire points, skips roots already recorded in _trans, and launches a visible
 * bullet when the weapon's Penetration is 1.
 */
using UnityEngine;
using Combat.Data;
using Combat.Enum;
using Combat.SkinMgr.Model;
using Combat.Controller.Move;

namespace Combat.Controller.Logic
{
    /// <summary>
    /// 加特林武器逻辑
    /// </summary>
    public class GatlingMachineGunLogicFirst : SubmachineGunLogicFirst
    {
        #region private field

        /// <summary>
        /// 按下
        /// </summary>
        protected bool _press = false;
        /// <summary>
        /// 当前时间
        /// </summary>
        protected float _curTime = 0f;
        /// <summary>
        /// 等待发射时间
        /// </summary>
        protected float _fireTime = 0f;

        /// <summary>
        /// Warm-up length in seconds, compared against Time.realtimeSinceStartup.
        /// </summary>
        protected float _preTime = 0.5f; //预热时间
        #endregion

        /// <summary>
        /// Shot counter whose parity picks the barrel in FireResult.
        /// </summary>
        private int count = 0;

        private CombatFPSController fps;

        public override void Init(EventNotifyBase<ushort> notify, Data.CombatForm.CombatFormUnit[] unit, Data.Recoil recoil, Data.LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);
            // SetPressState, reached from Clear, Reload and Show, dereferences fps, so Init has to
            // run before any of them.
            fps = ((FightController)CombatTool.first).motor as CombatFPSController;
        }

        public override void Clear()
        {
            base.Clear();
            SetPressState();
        }

        protected override void Reload()
        {
            base.Reload();
            SetPressState();
        }

        protected override void Show()
        {
            base.Show();
            SetPressState();
        }

        /// <summary>
        /// 设置跳枪滴状态
        /// </summary>
        protected override void SetPressState()
        {
            // Returns to the cold state: the next Fire starts a new warm-up, and gatlingSpeed goes
            // back to 1.
            _press = false;
            fps.addtion.gatlingSpeed = 1f;
        }

        /// <summary>
        /// 发射
        /// </summary>
        protected override void Fire(bool press)
        {
            // Unlike the other subclasses here, this guard also blocks firing while reloading or
            // while the sub-logic is busy.
            if (cur == null || reloading || _taking || pause || (subLogic != null && subLogic.Doing)) return;
            if (!CanFire()) return;
            if (!OnWaitFire(cur))
            {
                // Only the first accepted call of a burst arms the warm-up; later calls keep the
                // original _fireTime.
                if (!_press)
                {
                    _notify.broadcast((ushort)PlayerFSMMsg.PLAYER_EFFECT_SENARIO_PLAY, "gatling_circle", 0);
                    _press = true;
                    fps.addtion.gatlingSpeed = 0.5f; //开启预热开火时设置为不可跳枪
                    _curTime = Time.realtimeSinceStartup;
                    _fireTime = _curTime + _preTime;
                }
                showing = false;
                // Example: a first press at t = 10.0 sets _fireTime to 10.5. Calls before 10.5
                // only send the idle broadcast and spend no ammo.
                if (Time.realtimeSinceStartup < _fireTime)
                {
                    _notify.broadcast<int>((ushort)PlayerFSMMsg.BEGIN_IDLE, cur.attr.fspeed);
                    return;
                }
                _notify.broadcast((ushort)PlayerFSMMsg.FIRE_START, true);
                //引导对象中不消耗子弹
                if (GuideManager.Inst == null || !GuideManager.Inst.IsGuideRuning())
                {
                    // A round is spent only when no guide is running; during a guide, shots cost
                    // nothing.
                    cur.dyn.MinusCartridge();
                }

                EventNotify.Broadcastmsg((ushort)Msg.MSG_UPDATE_BULLETS);
                _notify.broadcast<int>((ushort)PlayerFSMMsg.IDLE, cur.attr.fspeed);
                _notify.broadcast((ushort)PlayerFSMMsg.SET_STATE, new object[] { NewAnimBlend.EUpperState.Fire, 0 });//[3, 0]

                OnFireStart();
            }
        }

        public override global::Combat.Enum.AnimState OnAnimationClipPlayEnded(global::Combat.Enum.AnimState state)
        {
            // The end of Fire1In drops the spin state so the next shot warms up again. Every state
            // then goes through the base handling.
            if (state == global::Combat.Enum.AnimState.Fire1In)
            {
                _press = false;
                fps.addtion.gatlingSpeed = 1f;
            }
            return base.OnAnimationClipPlayEnded(state);
        }


        /// <summary>
        /// 开火结果
        /// </summary>
        protected override void FireResult(RaycastHit hit)
        {
            MonoBehaviour skin = _notify.broadcastFun<MonoBehaviour>((ushort)PlayerFSMMsg.SKIN);
            if (skin == null) return;

            Transform temp = null;
            FirePoint fp = FirePoint.right;
            // Even counts use the right fire point. Odd counts use the left one if the skin has
            // it; otherwise temp stays null, the shot starts from the camera, and fp stays right.
            if (count % 2 == 0)
            {
                temp = (skin as CombatSkin).firePoint;
                fp = FirePoint.right;
            }
            else
            {
                Transform temp2 = (skin as CombatSkin).firePointLeft;
                if (temp2 != null)
                {
                    temp = temp2;
                    fp = FirePoint.left;
                }
            }
            object[] args = new object[9];
            args[0] = cur.formID;   //武器formID
            // On a miss, the target point is 100 units ahead of the camera.
            args[1] = (hit.transform != null) ? hit.point : _look.scenecamera.transform.position + _look.scenecamera.transform.forward * 100.0f;    //发射武器方向命中点
            args[2] = (temp == null ? _look.scenecamera.transform.position : temp.position);   //发射点
            // The value in slot 4 is replaced by the struck object's layer when a new root is hit.
            args[4] = 8;   //发射的目标
            args[5] = Pool.PrefabType.BULLET;//子弹类型
            args[6] = "bullet1";//创建对象名字
            args[7] = ((hit.transform != null) ? (hit.transform.root.gameObject.tag) : string.Empty);
            args[8] = fp;
            Transform trans = hit.transform;
            // An object whose root is already in _trans gets no further hit or effect messages
            // from here.
            if (trans != null && !_trans.Contains(trans.root))
            {
                int layer = trans.gameObject.layer;
                // Neutral players compare against MyRoleLayer, TeamA players against TeamBLayer,
                // and anyone else against TeamALayer.
                int myLayer = _player.team == FightTeam.Neutral ? Utils.MaskDef.MyRoleLayer : _player.team == FightTeam.TeamA ? Utils.MaskDef.TeamBLayer : Utils.MaskDef.TeamALayer;
                args[1] = hit.point;
                args[4] = layer;

                // FIRE_HIT is skipped only when the hit layer equals myLayer and is not
                // MyRoleLayer, so a neutral player's hits always pass. Example: a TeamA player
                // striking a TeamBLayer collider gets only the effect below.
                if (layer != myLayer || layer == Utils.MaskDef.MyRoleLayer)
                {
                    _trans.Add(hit.transform.root);//保存已经被击的目标，防止重复被击导致伤害计算出问题
                    _notify.broadcast((ushort)CombatEventID.FIRE_HIT, hit, cur);
                }
                _notify.broadcast((ushort)CombatEventID.FIRE_HIT_EFFECT, hit, cur);
            }

            // The visible bullet is launched only when Penetration is 1; the hit handling above
            // runs for any value.
            if (_notify != null && cur.dyn.Penetration == 1)
                _notify.broadcast<object[]>((ushort)CombatEventID.FIRE_START, args);

            // Incremented after every call, hit or miss, so the barrels alternate shot by shot.
            count++;
        }
    }
}
