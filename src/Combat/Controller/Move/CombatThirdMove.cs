/*
 * Third-person variant that skips the base Init, only fetching the motor and disabling it, and
 * whose empty OnUpdate never drives movement, so look, recoil and zone stay unset.
 */
using UnityEngine;
using Combat.Enum;
using Combat.Data;

namespace Combat.Controller.Move
{
    public class CombatThirdMove : CombatFirstMove
    {
        private RotateParameter _rotate;
        private CombatFPSController fpscontroller;
      
        public override void Init(EventNotifyBase<ushort> notify)
        {
            if (_isInit)
                return;
            _isInit = true;
            _notify = notify;
            if (_notify != null)
            {
                _motor = _notify.broadcastFun<CombatMotor>((ushort)ECombatBroadcast.Motor);
                _motor.enabled = false;
            }
        }        

        public override void OnUpdate()
        {
        }
    }
}
