/*
 * Placement logic driven by mode events instead of rays: firing never waits and OnFireReady does
 * nothing else. C4Start plays the fire animation and hooks OnUpdate, which calls C4Interrupt once
 * more than five seconds pass, returning to idle and resetting the timer. The constructor
 * registers three mode listeners and Clear releases them, so every instance must be cleared to
 * drop its handlers.
 */
using UnityEngine;
using Combat.Game;

namespace Fighting
{
    public class SatchelLogic : BaseGunLogic
    {
        private const float C4_INSTALL = 5;
        float time = 0;
        public SatchelLogic(FightWeaponManager fwm)
        {
            this.fwm = fwm;
            ModeNotify.Add(ModeEvent.C4Start, C4Start);
            ModeNotify.Add(ModeEvent.C4Interrupt, C4Interrupt);
            ModeNotify.Add(ModeEvent.C4Finish, C4Finish);
        }

        private void C4Start()
        {
            fwm.curWpon.anim.Fire();
            fwm.onUpdate = OnUpdate;

        }

        private void C4Interrupt()
        {
            fwm.curWpon.anim.Idling();
            fwm.onUpdate = null;
            time = 0;
        }

        private void C4Finish()
        {

        }

        private void OnUpdate()
        {
            time += Time.deltaTime;
            if (time > C4_INSTALL)
            {
                C4Interrupt();
            }
        }

        public override void onReloadFinish(FightWeaponScript script)
        {

        }

        public override bool OnFireReady(FireRay fireRay, FightWeaponScript wpon)
        {
            return true;
        }

        public override void OnFire(Collider[] collider, object[] data)
        {

        }
        public override bool OnWaitFire(FightWeaponScript wpon)
        {
            return false;
        }

        public override void OnFireLoop()
        {
        }

        /// <summary>
        /// Replays the fire animation only while the timer is at most C4_INSTALL seconds.
        /// </summary>
        public override void OnFireFinish()
        {
            FightWeaponScript script = fwm.curWpon;
            if (time <= C4_INSTALL)
            {
                script.anim.Fire();
            }
        }

        /// <summary>
        /// C4Interrupt runs first so the timer and the onUpdate hook are reset. Unlike the base
        /// version, fwm is kept.
        /// </summary>
        public override void Clear()
        {
            C4Interrupt();
            ModeNotify.Release(ModeEvent.C4Start, C4Start);
            ModeNotify.Release(ModeEvent.C4Interrupt, C4Interrupt);
            ModeNotify.Release(ModeEvent.C4Finish, C4Finish);
        }
    }
}
