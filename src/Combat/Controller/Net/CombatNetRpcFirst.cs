/*
 * Forwards locally raised RPC events to the network. Init subscribes one handler per Rpc_ key on
 * the shared notifier, and each handler passes its data unchanged to SendRpcToServer with the
 * matching Sync_ key and a Photon target. Clear removes the same handlers. When the controller has
 * a Photon view, the call goes out as an RPC. Without a view, only targets that include the sender
 * are looped back locally, so only those events still reach the Sync_ handlers.
 */
using System;
using UnityEngine;
using Combat.Enum;
using Combat.Game;
namespace Combat.Controller.Net {
    public class CombatNetRpcFirst {

        FightController _ctrl;
        EventNotifyBase<ushort> _notify;
        public CombatNetRpcFirst(EventNotifyBase<ushort> notify, FightController ctrl)
        {
            _notify = notify;
            _ctrl = ctrl;
        }


        /// <summary>
        /// Clear mirrors this list key for key, so any key added here must be released there as
        /// well.
        /// </summary>
        public void Init()
        {
            // A null notifier leaves the object inert: nothing is registered, and Clear does
            // nothing either.
            if(_notify != null)
            {
                _notify.add<object[]>((ushort)InternalNet.Rpc_Reborn, RPC_Reborn);
                _notify.add<object[]>((ushort)InternalNet.Rpc_SelectWpon, RPC_SelectWpon);

                _notify.add<object[]>((ushort)InternalNet.Rpc_PickupWpon, RPC_PickupWpon);
                _notify.add<object[]>((ushort)InternalNet.Rpc_ThrowWpon, RPC_ThrowWpon);
                _notify.add<object[]>((ushort)InternalNet.Rpc_Fire, RPC_Fire);
                _notify.add<object[]>((ushort)InternalNet.Rpc_DoDamage, RPC_DoDamage);
                _notify.add<object[]>((ushort)InternalNet.Rpc_ZombieSpeedUP, RPC_ZombieSpeedUP);
                _notify.add<object[]>((ushort)InternalNet.Rpc_ReplaceEvent, RPC_ReplaceEvent);
                _notify.add<object[]>((ushort)InternalNet.Rpc_OtherEvent, RPC_OtherEvent);
                

                _notify.add<object[]>((ushort)InternalNet.Rpc_DamageNPC, RPC_DamageNPC);
                _notify.add<object[]>((ushort)InternalNet.Rpc_UpperAnim, RPC_UpperAnim);
                _notify.add<object[]>((ushort)InternalNet.Rpc_LowerAnim, RPC_LowerAnim);
                _notify.add<object[]>((ushort)InternalNet.Rpc_SlowWalk, RPC_SlowWalk);
                _notify.add<object[]>((ushort)InternalNet.Rpc_HandAnim, Rpc_HandAnim);              
                _notify.add<object[]>((ushort)InternalNet.Rpc_SnipeState, Rpc_SnipeState);
                _notify.add<object[]>((ushort)InternalNet.Rpc_FlashTime, Rpc_FlashTime);
                
            }
        }

        

        public void Clear()
        {
            if(_notify != null)
            {
                _notify.release<object[]>((ushort)InternalNet.Rpc_Reborn, RPC_Reborn);
                _notify.release<object[]>((ushort)InternalNet.Rpc_SelectWpon, RPC_SelectWpon);

                _notify.release<object[]>((ushort)InternalNet.Rpc_PickupWpon, RPC_PickupWpon);
                _notify.release<object[]>((ushort)InternalNet.Rpc_ThrowWpon, RPC_ThrowWpon);
                _notify.release<object[]>((ushort)InternalNet.Rpc_Fire, RPC_Fire);
                _notify.release<object[]>((ushort)InternalNet.Rpc_DoDamage, RPC_DoDamage);
                _notify.release<object[]>((ushort)InternalNet.Rpc_ZombieSpeedUP, RPC_ZombieSpeedUP);
                _notify.release<object[]>((ushort)InternalNet.Rpc_ReplaceEvent, RPC_ReplaceEvent);
                _notify.release<object[]>((ushort)InternalNet.Rpc_OtherEvent, RPC_OtherEvent);
                

                _notify.release<object[]>((ushort)InternalNet.Rpc_DamageNPC, RPC_DamageNPC);
                _notify.release<object[]>((ushort)InternalNet.Rpc_UpperAnim, RPC_UpperAnim);
                _notify.release<object[]>((ushort)InternalNet.Rpc_LowerAnim, RPC_LowerAnim);
                _notify.release<object[]>((ushort)InternalNet.Rpc_SlowWalk, RPC_SlowWalk);
                _notify.release<object[]>((ushort)InternalNet.Rpc_HandAnim, Rpc_HandAnim);              
                _notify.release<object[]>((ushort)InternalNet.Rpc_SnipeState, Rpc_SnipeState);
                _notify.release<object[]>((ushort)InternalNet.Rpc_FlashTime, Rpc_FlashTime);
                
            }
        }


        public void RPC_Reborn(object[] data)
        {
            // Reborn, weapon selection, upper and lower animation, slow walk, zombie speed-up,
            // replace event and snipe state all use ReplaceCacheOther, so without a view they are
            // not looped back.
            SendRpcToServer(InternalNet.Sync_Reborn, PhotonTargets.ReplaceCacheOther, data);
        }
        
        public void RPC_SelectWpon(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_SelectWpon, PhotonTargets.ReplaceCacheOther, data);
        }

        public void RPC_Fire(object[] data)
        {
            // Fire uses UnreliableOthers, so without a view it is dropped rather than looped back
            // locally.
            SendRpcToServer(InternalNet.Sync_Fire, PhotonTargets.UnreliableOthers, data);
        }

        
        public void RPC_PickupWpon(object[] data)
        {
            // Pickup uses AllViaServer, so the sender also receives Sync_PickupWpon, and without a
            // view it is broadcast locally instead.
            SendRpcToServer(InternalNet.Sync_PickupWpon, PhotonTargets.AllViaServer, data);
        }

        
        public void RPC_ThrowWpon(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_ThrowWpon, PhotonTargets.AllViaServer, data);
        }


        
        public void RPC_DoDamage(object[] data)
        {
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
            // Applies the walk type to this controller's blend before sending. data[0] must be a
            // boxed byte, since unboxing to byte throws InvalidCastException for any other boxed
            // type, such as an int.
            _ctrl.blend.walkType = (NewAnimBlend.EWalkType)(byte)data[0];
            SendRpcToServer(Combat.Enum.InternalNet.Sync_LowerAnim, PhotonTargets.ReplaceCacheOther, data);
        }

        
        public void RPC_SlowWalk(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_SlowWalk, PhotonTargets.ReplaceCacheOther, data);
        }

        
        
        public void Rpc_HandAnim(object[] data)
        {
            // Hand gestures, like fire, use UnreliableOthers, so delivery is not guaranteed.
            SendRpcToServer(InternalNet.Sync_HandAnim, PhotonTargets.UnreliableOthers, data);
        }

        public void Rpc_SnipeState(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_SnipeState, PhotonTargets.ReplaceCacheOther, data);
        }

        public void Rpc_FlashTime(object[] data)
        {
            SendRpcToServer(InternalNet.Sync_FlashTime, PhotonTargets.AllViaServer, data);
        }
        
        
        
        /// <summary>
        /// The RPC name is the Sync_ enum member's name, so the receiving method must be named
        /// exactly like it. Without a view, only the four All targets are rebroadcast on the Sync_
        /// key, and calls with Others, UnreliableOthers or ReplaceCacheOther do nothing. For
        /// example, RPC_DoDamage without a view broadcasts Sync_DoDamage locally, while RPC_Fire
        /// without a view does nothing.
        /// </summary>
        protected void SendRpcToServer(InternalNet netState, PhotonTargets target, object[] data)
        {
            // _ctrl must be set; a null controller throws NullReferenceException here before
            // either branch.
            if(_ctrl.view != null)
            { 
                _ctrl.view.RPC(netState.ToString(), target, data);
            }
            else if(target == PhotonTargets.All || target == PhotonTargets.AllBuffered || target == PhotonTargets.AllBufferedViaServer || target == PhotonTargets.AllViaServer)
            {
                _notify.broadcast((ushort)netState, data);
            }
        }
    }
}
