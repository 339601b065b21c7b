/*
 * C4 placement logic that replaces ordinary gun behaviour. Firing, recoil, camera, reload and show
 * overrides do nothing, and OnWaitFire always reports waiting. The work is driven by the START_C4,
 * BREAK_C4 and FINISH_C4 mode events. START_C4 starts a timer and sends SHOOT, and OnUpdate
 * advances the timer each frame, resetting it through C4Interrupt once it passes C4_INSTALL
 * seconds.
 */
using UnityEngine;
using Combat.Enum;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Game;

namespace Combat.Controller.Logic
{
    public class C4LogicFirst : SubmachineGunLogicFirst
    {
        const float C4_INSTALL = 5;

        private float time = 0f;
        private bool _running = false;

        public C4LogicFirst() : base() { }

        public override void Init(EventNotifyBase<ushort> notify, CombatFormUnit[] unit, Recoil recoil, LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);
            // Releasing before adding keeps a repeated Init from subscribing the handlers twice.
            // Clear releases them again before the base class drops its model events.
            ModeNotify.Release(ModeEvent.START_C4, C4Start);
            ModeNotify.Release(ModeEvent.BREAK_C4, C4Interrupt);
            ModeNotify.Release(ModeEvent.FINISH_C4, C4Finish);
            ModeNotify.Add(ModeEvent.START_C4, C4Start);
            ModeNotify.Add(ModeEvent.BREAK_C4, C4Interrupt);
            ModeNotify.Add(ModeEvent.FINISH_C4, C4Finish);
        }

        private void C4Start()
        {
            _running = true;
            // SHOOT carries the current unit's fire speed.
            _notify.broadcast<int>((ushort)ModelEvent.SHOOT, cur.attr.fspeed);
        }

        public override void Clear()
        {
            ModeNotify.Release(ModeEvent.START_C4, C4Start);
            ModeNotify.Release(ModeEvent.BREAK_C4, C4Interrupt);
            ModeNotify.Release(ModeEvent.FINISH_C4, C4Finish);
            base.Clear();
        }

        private void C4Interrupt()
        {
            _running = false;
            time = 0f;
        }

        private void C4Finish()
        {
        }

        public override void OnUpdate(CombatMotorState state)
        {
            // FINISH_C4 changes nothing, so once started the timer runs until BREAK_C4 arrives or
            // it exceeds 5 seconds.
            if (!_running)
            {
                return;
            }
            time += Time.deltaTime;
            // Strictly greater: the reset happens on the first frame where the accumulated time is
            // above 5. It also zeroes time for the next start.
            if (time > C4_INSTALL)
            {
                C4Interrupt();
            }
        }

        public override AnimState OnAnimationClipPlayEnded(AnimState state)
        {
            return state;
        }

        public override void CalculateCameraAngle()
        {
        }

        public override void CalculateFireAccuracy()
        {
        }

        protected override Vector3 CalculateFireBallistic(Equipattribute att, Vector3 center)
        {
            return Vector3.zero;
        }

        protected override void CalculateFireBallisticTarget(Equipattribute att, Vector3 center, ref Vector3 point, ref Transform hurter)
        {
        }

        public override RaycastHit[] CalculateFireRay(Vector3 fireAngle)
        {
            return null;
        }

        protected override void CalculateFireRecoil(Equipattribute att)
        {

        }

        public override void Deploy()
        {
        }
        protected override void Fire(bool press)
        {

        }

        protected override void Fire2(bool press)
        {
        }

        public override void OnFireStart()
        {

        }

        public override bool OnWaitFire(CombatFormUnit unit)
        {
            // Always waiting, so add-ons whose OnWaitFire defers to this logic never start an
            // attack.
            return true;
        }

        public override void OnResume()
        {
        }

        protected override void Reload()
        {

        }

        protected override void TakIn()
        {
        }

        protected override void Show()
        {
        }
    }
}
