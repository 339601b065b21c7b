#if UNITY_EDITOR
#define BRIDGE_NET
#endif
using static Combat.Data.CombatForm;
using Combat.Data;
using Combat.Enum;
using Combat.SkinMgr.Model;
using UnityEngine;

namespace Combat.Controller.Logic
{
    public class PistolLogicFirst : SubmachineGunLogicFirst
    {

        private float _lastFireTime;

        public PistolLogicFirst()
        {
            
        }
       
        public override void OnUpdate(CombatMotorState state)
        {
            base.OnUpdate(state);
        }

        public override void CalculateFireAccuracy()
        {
            Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
            Equipattribute att = cur.dyn.att;
            _recoil.vecSpread = ball.spreaddivisor * ( 1 - _recoil.stability);
            if(_lastFireTime == 0)
            {
                _lastFireTime = Time.realtimeSinceStartup;
            }
            else
            {
                 _recoil.stability -= att.accuracydivisor * (att.accuracy - (Time.realtimeSinceStartup - _lastFireTime));
                if (_recoil.stability > att.accuracymax)
                {
                    _recoil.stability = att.accuracymax;
                }
                else if(_recoil.stability < att.minaccuracy)
                {
                    _recoil.stability = att.minaccuracy;
                }
                _lastFireTime = Time.realtimeSinceStartup;
            }
        }

        public override void CalculateCameraAngle()
        {
            float theta = 0;
            Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
            kickUp = ball.upbase;
            if (_recoil.shotCount == 1)
            {
                kickLateral = ball.lateralbase;
            }
            else
            {
                kickLateral = ball.lateralbase + _recoil.shotCount * ball.lateralmodify;
            }
            _recoil.kickUp -= kickUp;
            theta = ball.latermax;
            if (smoothShotCount > 0)
            {
                if (_recoil.dir == 1)
                {
                    _recoil.kickLateral = Mathf.Lerp(_recoil.kickLateral, ball.latermax, UnityEngine.Random.Range(0.3f, 0.8f));
                }
                else
                {
                    _recoil.kickLateral = Mathf.Lerp(_recoil.kickLateral, -ball.latermax, UnityEngine.Random.Range(0.3f, 0.8f));
                }
                smoothShotCount--;
            }
            else
            {
                if (_recoil.dir == 1)
                {
                    _recoil.kickLateral += kickLateral;
                    if (_recoil.kickLateral > theta)
                    {
                        _recoil.kickLateral = theta;
                    }
                }
                else
                {
                    _recoil.kickLateral -= kickLateral;
                    if (_recoil.kickLateral < -1 * theta)
                    {
                        _recoil.kickLateral = -1 * theta;
                    }
                }
            }
            int random = UnityEngine.Random.Range(0, ball.dirchange);
            if(random == 0)
            {
                _recoil.dir = 1 - _recoil.dir;
            }
            if(dir != _recoil.dir && Mathf.Abs(_recoil.kickLateral) == ball.latermax)
            {
                smoothShotCount = 4;
            }
            dir = _recoil.dir;

            //计算射击间隔和是否连发
            _cdTime = Time.realtimeSinceStartup + cur.dyn.att.fspeed * 0.001f + 0.01f;
            _afterFireTime = Time.realtimeSinceStartup + cur.dyn.att.idleafterfire * 0.001f;
            _recoil.shotCount++;
        }

        public override void Deploy()
        {
            Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
            _recoil.shotCount = 0;
            _recoil.kickUp = 0;
            _recoil.kickLateral = 0;
            _recoil.stability = ball.spreadbase;
        }
    }
}
