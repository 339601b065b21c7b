/*
 * Provides the same Rpc_ to Sync_ forwarding as CombatNetRpcFirst, but Init subscribes only
 * Rpc_DoDamage on the notifier. The other handlers are public and reach SendRpcToServer only when
 * called directly. Each handler sends its data unchanged with the matching Sync_ key and a fixed
 * Photon target.
 */
using System;
using UnityEngine;
using Combat.Enum;
using Combat.Game;

namespace Combat.Controller.Net {
    public class CombatNetRpcThird {

        FightController _ctrl;
        EventNotifyBase<ushort> _notify;
        public CombatNetRpcThird(EventNotifyBase<ushort> notify, FightController ctrl)
        {
            _notify = notify;
            _ctrl = ctrl;
        }


        /// <summary>
        /// Init and Clear both touch only the Rpc_DoDamage key, so they stay in step as long as
        /// these two lines match.
        /// </summary>
        public void Init()
        {
            if (_notify != null)
            {

                _notify.add<object[]>((ushort)InternalNet.Rpc_DoDamage, RPC_DoDamage);
            }
        }

        public void Clear()
        {
            if (_notify != null)
            {
                _notify.release<object[]>((ushort)InternalNet.Rpc_DoDamage, RPC_DoDamage);
            }
        }


        public void RPC_Reborn(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_Reborn, PhotonTargets.ReplaceCacheOther, data);
        }

        public void RPC_SelectWpon(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_SelectWpon, PhotonTargets.ReplaceCacheOther, data);
        }

        public void RPC_Fire(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_Fire, PhotonTargets.UnreliableOthers, data);
        }


        public void RPC_PickupWpon(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_PickupWpon, PhotonTargets.AllViaServer, data);
        }


        public void RPC_ThrowWpon(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_ThrowWpon, PhotonTargets.AllViaServer, data);
        }



        public void RPC_DoDamage(object[] data)
        {
            // Damage uses AllViaServer, so with a view the sender also receives Sync_DoDamage.
            SendRpcToServer(InternalNet.Sync_DoDamage, PhotonTargets.AllViaServer, data);
        }

        public void RPC_OtherEvent(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_OtherEvent, PhotonTargets.Others, data);
        }

        public void RPC_ZombieSpeedUP(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_ZombieSpeedUP, PhotonTargets.ReplaceCacheOther, data);
        }


        public void RPC_ReplaceEvent(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_ReplaceEvent, PhotonTargets.ReplaceCacheOther, data);
        }


        public void RPC_DamageNPC(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_DamageNPC, PhotonTargets.AllViaServer, data);
        }


        public void RPC_UpperAnim(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_UpperAnim, PhotonTargets.ReplaceCacheOther, data);
        }


        public void RPC_LowerAnim(object[] data)
        {
            // Unlike CombatNetRpcFirst, this does not change the controller's blend before
            // sending.
            SendRpcToServer(Combat.Enum.InternalNet.Sync_LowerAnim, PhotonTargets.ReplaceCacheOther, data);
        }


        /// <summary>
        /// Unlike CombatNetRpcFirst, the branch without a view rebroadcasts every event locally
        /// whatever the target. For example, RPC_Fire with UnreliableOthers still reaches local
        /// Sync_Fire subscribers when there is no Photon view. The RPC name is the enum member's
        /// name.
        /// </summary>
        protected void SendRpcToServer(InternalNet netState, PhotonTargets target, object[] data)
        {
            if (_ctrl.view != null)
            {
                _ctrl.view.RPC(netState.ToString(), target, data);
            }
            else _notify.broadcast((ushort)netState, data);
        }
    }
}
