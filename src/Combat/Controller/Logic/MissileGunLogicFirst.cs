#if UNITY_EDITOR
#define BRIDGE_NET
#endif
using Combat.Data;
using Combat.Enum;
using Combat.SkinMgr.Model;
using UnityEngine;

namespace Combat.Controller.Logic
{
    public class MissileGunLogicFirst : SubmachineGunLogicFirst
    {
        private bool _press;
        public MissileGunLogicFirst()
        {
            
        }

        public override void Init(EventNotifyBase<ushort> notify, Data.CombatForm.CombatFormUnit[] unit, Recoil recoil, LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);
            _press = false;
        }

        protected override void Fire(bool press)
        {
            if (cur == null || pause)
            {
                return;
            }
            if (press)
            {
                if (!_press)
                {
                    _press = true;
                    base.Fire(press);
                }
            }
            else
            {
                _press = false;
            }
        }

        protected override void Reload()
        {
            
        }

        public override AnimState OnAnimationClipPlayEnded(AnimState state)
        {
            switch(state)
            {
                case AnimState.Fire1Out:
                case AnimState.Fire2Out:
                    _press = false;
                    break;
            }
            return base.OnAnimationClipPlayEnded(state);
        }

        protected override void FireResult(RaycastHit hit)
        {
            MonoBehaviour ske = _notify.broadcastFun<MonoBehaviour>(CombatNotify.CLI_CX_GETSKIN);
            Transform firePos = ((CombatSkin)ske).firePoint;
            object[] objs = new object[8];
            Vector3 dir = firePos == null ? _look.scenecamera.transform.forward : firePos.forward;dir *= 18;
            Vector2 clientPos = new Vector2(Screen.width / 2, Screen.height * 7 / 10);
            Vector3 direction = _look.scenecamera.ScreenToWorldPoint(clientPos);
            direction = direction + _look.scenecamera.transform.forward * 1;
            objs[0] = cur.formID;
            objs[1] = firePos == null ? _look.scenecamera.transform.position : firePos.position;
            objs[2] = _look.scenecamera.transform.position + _look.scenecamera.transform.forward * 0.5f - Vector3.up * 0.1f + _look.scenecamera.transform.right * 0.1f;
            Controller.Move.CombatFPSController fps = ((FightController)CombatTool.first).motor as Controller.Move.CombatFPSController;
            CombatMotorState curState = fps.GetCurState();
            Quaternion rotation = Quaternion.Euler(0, 0, 0);
            Vector3 direction2 = rotation * Vector3.forward;
            objs[3] = firePos == null ? _look.scenecamera.transform.rotation * Vector3.forward : _look.scenecamera.transform.TransformDirection(direction2);
            objs[3] = (Vector3)objs[3];
            objs[4] = -1;
            Pool.PrefabType type = Pool.PrefabType.MISSILE;
            string str = "missile1";
            if(cur.formID == 10309652)
            {
                str = "missile3";
            }
            objs[5] = type;
            objs[6] = str;
            objs[7] = string.Empty;
            if (_notify != null)
            {
                _notify.broadcast(CombatNotify.CLI_CX_NETWORK_FIREWEAPON, objs);
            }
        }
    }
}
