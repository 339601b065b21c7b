#if UNITY_EDITOR
#define BRIDGE_NET
#endif
using Combat;
using Combat.Data;
using UnityEngine;
using static Combat.Data.CombatForm;
using Combat.Enum;
using Combat.SkinMgr.Model;

namespace Combat.Controller.Logic
{
    /// <summary>
    /// 近战蓄力武器发射
    /// </summary>
    public class MeleeStoragePowerLogicFirst : MeleeLogicFirst
    {
        protected bool _fire2Press;
        protected bool _canPlay;
        protected bool _fire2AtkPause = true;

        public MeleeStoragePowerLogicFirst()
        {

        }

        public override void Init(EventNotifyBase<ushort> notify, CombatFormUnit[] unit, Recoil recoil, LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);
            _fire2AtkPause = true;
            _fire2Press = false;
            _canPlay = false;
        }

        public override void OnUpdate(CombatMotorState state)
        {
            base.OnUpdate(state);

            if (!_fire2AtkPause && !_fire2Press)
            {
                _fire2AtkPause = true;
                if (subLogic != null)
                {
                    showing = false;
                    subLogic.Trigger();
                }
            }

        }

        public override AnimState OnAnimationClipPlayEnded(AnimState state)
        {
            switch (state)
            {
                case AnimState.Fire1Loop0:
                case AnimState.Fire1Loop1:
                case AnimState.Fire1Loop2:
                    _atkPause = true;
                    break;
                case AnimState.Fire1In:
                    _atkPause = false;
                    break;

                case AnimState.Fire2In:
                    if (!_fire2Press)
                    {
                        _fire2AtkPause = false;
                        _notify.broadcast(CombatNotify.CLI_CX_DAODAO_COLLIDERCONTROL, true);
                    }
                    else
                    {
                        _canPlay = true;
                        if (Cur.formID == 20126011)
                        {
                            _notify.broadcast(CombatNotify.CLI_CX_AUDIO_CHANGESOUND, "metalhammer_circle", 0);
                        }
                    }
                    break;
                case AnimState.Fire2Loop0:
                    _fire2AtkPause = true;
                    _canPlay = false;
                    _notify.broadcast(CombatNotify.CLI_CX_DAODAO_COLLIDERCONTROL, false);
                    break;
                case AnimState.TakeIn:
                    _taking = false;
                    break;
                case AnimState.Show:
                    showing = false;
                    break;
                case AnimState.Form1:
                    break;
            }
            if (sub != null)
            {
                subLogic.OnAnimationClipPlayEnded(state);
            }
            return state;
        }


        protected override void Fire2(bool press)
        {
            if (cur == null || pause)
            {
                return;
            }
            if (press)
            {
                if (!OnWaitFire(cur))
                {
                    if (!_fire2Press)
                    {
                        if (Cur.formID == 20126011)
                        {
                            _notify.broadcast(CombatNotify.CLI_CX_AUDIO_CHANGESOUND, "metalhammer_circle", 0);
                        }
                        _fire2Press = true;
                        if (_notify != null)
                        {
                            _notify.broadcast(CombatNotify.CLI_CX_MODE_ForEnd, cur.attr.fspeed);
                        }
                    }
                }
            }
            else
            {
                if (_fire2Press)
                {
                    _fire2Press = false;
                    if (_canPlay)
                    {
                        _fire2AtkPause = false;
                        _notify.broadcast(CombatNotify.CLI_CX_DAODAO_COLLIDERCONTROL, true);
                    }
                }
            }
        }
    }
}
