#if UNITY_EDITOR
#define BRIDGE_NET
#endif
using static Combat.Data.CombatForm;
using Combat.Data;
using Combat.Enum;
using UnityEngine;
using System;
using Combat.SkinMgr.Model;
using Combat.Controller.Move;

namespace Combat.Controller.Logic
{
    public class ShotGunLogicFirst : SubmachineGunLogicFirst
    {
        private bool _reloadClip;

        public ShotGunLogicFirst()
        {
            
        }

        public override void CalculateFireAccuracy()
        {
            Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
            Equipattribute att = cur.dyn.att;
            _recoil.vecSpread = ball.spreadbase;
        }

        public override void CalculateCameraAngle()
        {
            Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
            kickUp = UnityEngine.Random.Range(ball.upbase, ball.upmax);
            _recoil.kickUp -= kickUp;
            _recoil.vecSpread = ball.spreadbase;
            _afterFireTime = Time.realtimeSinceStartup + cur.dyn.att.idleafterfire * 0.001f;
            _recoil.shotCount = 0;
        }

        public override void OnFireStart()
        {
            if(cur == null || cur.dyn == null)
            {
                return;
            }
            Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
            if(ball == null)
            {
                return;
            }
            CalculateFireAccuracy();
            CalculateCameraAngle();
            for(int i = 0; i < cur.dyn.att.fireNum; i++)
            {
                int random = UnityEngine.Random.Range(0, ball.dirchange);
                if(random == 0)
                {
                    _recoil.dir = 1 - _recoil.dir;
                }
                if(_recoil.dir == 1)
                {
                    kickLateral = UnityEngine.Random.Range(ball.lateralbase, ball.latermax);
                }
                else
                {
                    kickLateral = UnityEngine.Random.Range(-ball.lateralbase, -ball.latermax);
                }
                Vector3 shootDir = CalShootDir();
                RaycastHit[] tmp = CalculateFireRay(shootDir);
                Sort(tmp);
                Penetration(tmp);
            }
            
            _notify.broadcast(CombatNotify.CLI_CX_NETWORK_SYNCMOTOR, new object[] { (byte)MotionSyncType.Action, (byte)StateSignType.LeftHitting });
        }

        public override Vector3 CalShootDir()
        {
          
            float x;
            float y = 0f;
             
            x = UnityEngine.Random.Range(-0.5f, 0.5f) + UnityEngine.Random.Range(-0.5f, 0.5f);
            y = UnityEngine.Random.Range(-0.5f, 0.5f) + UnityEngine.Random.Range(-0.5f, 0.5f);
            int add = _recoil.dir == 0 ? -1 : 1;
            _tmpVec = new Vector3( 10 * kickUp * x * _recoil.vecSpread, kickLateral * 30* _recoil.vecSpread * y, 0);
            return _tmpVec;
        }

        protected override void Fire(bool press)
        { 
        
            if (cur == null || _taking ||pause || (subLogic != null && subLogic.Doing))
            {
                return;
            }
            if (!CanFire())
                return;
            if (!OnWaitFire(cur))
            {
                reloading = false;
                showing = false;
                cur.dyn.MinusCartridge();
                //通知客户端更新界面
                EventNotify.Broadcastmsg(INotifyPProtoc.MSG_DYNAMIC_BULLET);
                _notify.broadcast(CombatNotify.CLI_CX_MODE_Going, cur.attr.fspeed);
                _notify.broadcast(CombatNotify.CLI_CX_NETWORK_SYNCMOTOR, new object[] { (byte)MotionSyncType.Action, (byte)StateSignType.LeftHitting });
                OnFireStart();
            }
        }

        protected override void Reload()
        {
            if (cur == null || reloading || _taking)
            {
                return;
            }
            ResetFov();
            if (cur.dyn.leaveCartridge > 0 && cur.dyn.cartridge < cur.dyn.att.sclipbnum)
            {
                reloading = true;
                showing = false;
                _notify.broadcast(CombatNotify.CLI_CX_MODE_Loop, (int)CombatMotorState.Stand);
                _notify.broadcast(CombatNotify.CLI_CX_AUDIO_CHANGESOUND, cur.perf.reloadSound, 0);//播放换弹
                _notify.broadcast(CombatNotify.CLI_CX_NETWORK_SYNCMOTOR, new object[] { (byte)MotionSyncType.Action, (byte)StateSignType.Replace });
            }
            else
            {
                reloading = false;
            }
        }

        protected void ReloadLoop()
        {
            reloading = true;
            showing = false;
            _notify.broadcast(CombatNotify.CLI_CX_AUDIO_CHANGESOUND, cur.perf.reloadSound, 0);//播放换弹
            _notify.broadcast(CombatNotify.CTRL_CX_KEYCALL_Loop, (int)CombatMotorState.Stand);
            _notify.broadcast(CombatNotify.CLI_CX_NETWORK_SYNCMOTOR, new object[] { (byte)MotionSyncType.Action, (byte)StateSignType.Replace });
        }

        public override AnimState OnAnimationClipPlayEnded(AnimState state)
        {
               

                switch (state)
                {
                    case AnimState.Show:
                        showing = false;
                        break;
                    case AnimState.ReloadIn:
                        ReloadLoop();
                        break;
                    case AnimState.TakeIn:
                        _taking = false;
                        break;
                    case AnimState.ReloadLoop1:
                        if (cur.dyn.leaveCartridge > 0)
                        {
                            cur.dyn.cartridge += 1;
                            cur.dyn.leaveCartridge -= 1;
                            if (cur.dyn.cartridge < cur.dyn.att.sclipbnum)
                            {
                                ReloadLoop();
                            }
                            else
                            {
                                reloading = false;
                                _notify.broadcast(CombatNotify.CLI_CX_CULLORESCAPE_CHANGE, 0);
                                Deploy();
                            }
                        }
                        else
                        {
                            reloading = false;
                            _notify.broadcast(CombatNotify.CLI_CX_CULLORESCAPE_CHANGE, 0);
                            Deploy();
                        }
                        break;
                    case AnimState.ReloadOut:
                        reloading = false;
                        Deploy();
                        break;
                    case AnimState.Form1:
                        EquipformType formType = EquipTool.GetNextFormType(cur.formType);
                        Equipcontainer data = VirtualData.Inst.con.GetDataByID(cur.wponID);
                        subLogic.Doing = false;
                        _notify.broadcast(CombatNotify.CLI_CX_MSGFORM, data, formType);
                        EventNotify.Broadcastmsg(INotifyPProtoc.MSG_DYNAMIC_BULLET);
                        return state;
                }

            if (primary.perf.logictype1 != 0)
            {
                subLogic.OnAnimationClipPlayEnded(state);
            }
            EventNotify.Broadcastmsg(INotifyPProtoc.MSG_DYNAMIC_BULLET);
            return state;
        }
    }
}
