#if UNITY_EDITOR
#define BRIDGE_NET
#endif
using static Combat.Data.CombatForm;
using Combat.Data;
using Combat.Enum;
using UnityEngine;
using System;
using Combat.SkinMgr.Model;

namespace Combat.Controller.Logic
{
    public class MirrorGunLogicFirst : SubmachineGunLogicFirst
    {

        public MirrorGunLogicFirst()
        {
            _screen = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
        }

        protected override void Fire(bool press)
        {
            if (cur == null || reloading || _taking || pause)
            {
                return;
            }
            if (!CanFire())
            {
                return;
            }
            if (!OnWaitFire(cur))
            {
                showing = false;
                cur.dyn.MinusCartridge();
                SyncEquipperformance();
                //通知客户端更新界面
                EventNotify.Broadcastmsg(INotifyPProtoc.MSG_DYNAMIC_BULLET);
                _notify.broadcast(CombatNotify.CLI_CX_MODE_Going, cur.attr.fspeed);
                _notify.broadcast(CombatNotify.CLI_CX_NETWORK_SYNCMOTOR, new object[] { (byte)MotionSyncType.Action, (byte)StateSignType.LeftHitting });
                OnFireStart();
            }
        }
    }
}
