#if UNITY_EDITOR
#define BRIDGE_NET
#endif
using Combat.Enum;
using Combat;
using static Combat.Data.CombatForm;
using Combat.Data;

namespace Combat.Controller.Logic
{
    public class ShotGunDoubleLogicFirst : ShotGunLogicFirst
    {
        public ShotGunDoubleLogicFirst()
        {
           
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
                            int cartridge = 2;
                            if (cur.dyn.leaveCartridge == 1 || cur.dyn.att.sclipbnum - cur.dyn.cartridge == 1)
                            {
                                cartridge = 1;
                            }
                            else
                            {
                                cartridge = 2;
                            }
                            cur.dyn.cartridge += cartridge;
                            cur.dyn.leaveCartridge -= cartridge;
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
