/*
 * Drives a third-person character's Animator from shared notifier data. Init pulls the blend data,
 * recoil/rotation and look parameters from the notifier, caching each one. It subscribes to
 * upper-body and walk state events, sets the skin's joint layer by team, and applies the current
 * walk state at once. OnUpdate runs each frame: it copies the target rotation onto the body with
 * the pitch clamped, then pushes the blend data to the animator manager. Clear removes the event
 * subscriptions and resets the init flag, so the next Init subscribes again. The weapon action
 * overrides are empty.
 */
using System;
using Combat.Data;
using Combat.Enum;
using UnityEngine;
using UMath = System.Math;
using Combat.SkinMgr;
using NewAnimBlend;
using Combat.SkinMgr.Model;
using Combat.Controller.AnimatorStateMachine;

namespace Combat.Controller.AnimatorStateMachine
{
    public class CombatAnimStateMacThird : CombatAnimStateMac<Animator>
    {
        protected WponType _type;

        protected Recoil _recoil;
        protected LookParameter _look;
        protected RotateParameter _rotate;
        /// <summary>
        /// Looked up on the same GameObject as the Animator. The SetUpperAnimState/SetWalkAnimState
        /// wrappers and OnUpdate skip it when it is missing.
        /// </summary>
        protected ThirdAnimatorManager _animStateMac;
        protected AnimDataThirdBlend _blend;
        protected CombatSkinPersonThird _skinThird;
        protected bool _isInit = false;
        /// <summary>
        /// Maximum pitch, in degrees either way, applied to the body's x euler angle in OnUpdate.
        /// </summary>
        protected float _limitUp = 60f;


        public CombatAnimStateMacThird()
        {
        }

        public override WponType type
        {
            get { return _type; }
        }

        public override void Init(EventNotifyBase<ushort> notify, Animator anim)
        {
            _notify = notify;
            // With a null animator, only the notifier is stored: no components, data or
            // subscriptions are set up.
            if (anim != null)
            {
                _animStateMac = anim.GetComponent<ThirdAnimatorManager>();
                _skinThird = anim.GetComponent<CombatSkinPersonThird>();

                // Each parameter object is fetched only while its field is still null, so repeated
                // Init calls reuse the first instances. _rotate is taken from the recoil object in
                // the same step, so it is refreshed only when _recoil is.
                if (_blend == null)
                {
                    _blend = _notify.broadcastFun<AnimDataThirdBlend>(22);
                }
                if (_recoil == null)
                {
                    _recoil = _notify.broadcastFun<Recoil>(4);
                    _rotate = _recoil.rotate;
                }

                if (_look == null)
                {
                    _look = _notify.broadcastFun<LookParameter>(3);
                }

                CombatPlayer player = notify.broadcastFun<CombatPlayer>(2);

                FightTeam team = player.team;
                // ALL maps to layer 19, TeamA to 17, and any other team to 18.
                int setLayer = team == FightTeam.ALL ? 19 : (team == FightTeam.TeamA ? 17 : 18);
                // The guard stops duplicate handlers when Init runs again without a Clear in
                // between. Clear resets the flag.
                if (!_isInit)
                {
                    _isInit = true;
                    _notify.add<EUpperState>(134, SetUpperAnimState);
                    _notify.add<EWalkType>(135, SetWalkAnimState);
                }
                _skinThird.SetJointTagAndLayer(player.ownerID, setLayer, string.Empty);

                // Applies the blend's current walk type immediately, so the animator matches it
                // before any walk event arrives.
                SetWalkAnimState(_blend.walkType);


                if(PhotonTool.lastRoomData.gameMode == "Bighead")
                {
                    ModeNotify.Broadcastmsg(Combat.Game.ModeEvent.BigHeadModeInit, player.ownerID);
                }
            }
        }

        private void SetUpperAnimState(EUpperState state)
        {
            if (_animStateMac != null)
            {
                _animStateMac.SetUpperAnimState(state);
            }
        }

        private void SetWalkAnimState(EWalkType state)
        {
            if (_animStateMac != null)
            {
                _animStateMac.SetWalkAnimState(state);
            }
        }

        /// <summary>
        /// Checks max before min. For example, (75, -60, 60) returns 60 and (-80, -60, 60) returns
        /// -60.
        /// </summary>
        protected float ClampFloat(float val, float min, float max)
        {
            if (val > max)
            {
                val = max;

            }
            else if (val < min)
            {
                val = min;
            }
            return val;
        }

        public override void OnUpdate()
        {
            if (_skinThird != null)
            {
                _skinThird.bodyAnim.EulerAngle = _rotate.targEuler;
                // The full euler is copied first, then only x is replaced by the clamped pitch.
                // With _limitUp at 60, a target x of 75 becomes 60 and -80 becomes -60, while y
                // and z pass through.
                _skinThird.bodyAnim.EulerAngle.x = ClampFloat(_rotate.targEuler.x, _limitUp * -1f, _limitUp);
            }

            if (_animStateMac != null)
            {
                _animStateMac.OnAnimationDataChangeBlend(_blend);

                if (_animStateMac.IsDieing())
                    return;
            }
        }


        public override void Clear()
        {
            _isInit = false;
            if (_notify != null)
            {
                // Releases the same codes and handlers added in Init. Clear is safe to call before
                // Init because _notify is null-checked.
                _notify.release<EUpperState>(134, SetUpperAnimState);
                _notify.release<EWalkType>(135, SetWalkAnimState);
            }
        }

        public override void Fire(int val)
        {
        }

        public override void Fire2(int val)
        {
        }

        public override void Reload(int val)
        {
        }

        public override void Show(int val)
        {
        }

        public override void TakeIn(int val)
        {
        }

        public override void Form(int val)
        {
        }
    }
}
