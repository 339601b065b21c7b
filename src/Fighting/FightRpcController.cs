/*
 * Sends each fight event over the controller's Photon view as a named RPC with a fixed target set,
 * so peers run the matching SyncReceive_ handler. Methods return without sending when the view is
 * null, except RPC_TransitionWeapon, which calls the view directly. Initialization uses
 * OthersBuffered so players who join later still get it, while pickups, throws, damage, bombs and
 * team notices use AllViaServer, so the sender's own client also receives them through the server.
 * RPC_ThrowWpon and RPC_TransitionWeapon write extra fields into the caller's array before
 * sending.
 */
using UnityEngine;
using Interface.Fight;

namespace Fighting
{
    public class FightRpcController : ObjDebug,IFPSRpc
    {
        private FightController ctl;

        public FightRpcController(FightController ctl)
        {
            this.ctl = ctl;
        }

        /// <summary>
        /// Passes through the controller's ownership flag.
        /// </summary>
        public bool isMine { get { return ctl.isMine; } }

        /// <summary>
        /// 初始化
        /// </summary>
        public void RPC_Initialize(object[] data)
        {
	        if( ctl.view == null )
	        {
		        return;
	        }

            ctl.view.RPC("SyncReceive_Initialize", PhotonTargets.OthersBuffered,data);
        }

        /// <summary>
        /// 重生
        /// </summary>
        public void RPC_Reborn(object[] data)
        {
	        if( ctl.view == null )
	        {
		        return;
	        }

            ctl.view.RPC("SyncReceive_Reborn", PhotonTargets.ReplaceCacheOther,data);
        }


        /// <summary>
        /// 切换武器
        /// </summary>
        /// <param name="data"></param>
        public void RPC_TransitionWeapon(object[] data, FightTeam teamName)
        {
            // Overwrites slots 7 and 8 with the team and the controller's skin id, so the caller's
            // array must have at least nine elements.
            data[7] = teamName;
            data[8] = ctl.skin.skinid;
            ctl.view.RPC("SyncReceive_TransitionWeapon", PhotonTargets.ReplaceCacheOther, data);
        }

        /// <summary>
        /// 上半身动画切换
        /// </summary>
        /// <param name="data"></param>
        public void RPC_UpperAnim(object[] data)
        {
	        if( ctl.view == null )
	        {
		        return;
	        }

			ctl.view.RPC("SyncReceive_UpperAnim", PhotonTargets.UnreliableOthers, data);
		}

        /// <summary>
        /// Sends the upper-body state as a byte and the killer id, as Sync_UpperAnim reads them
        /// (-1 marks a death act).
        /// </summary>
        public void RPC_UpperAnim(NewAnimBlend.EUpperState state, int killerId)
        {
            RPC_UpperAnim(new object[] { (byte)state, killerId });
        }

        /// <summary>
        /// 开火次数同步协议
        /// </summary>
        /// <param name="data"></param>
        public void RPC_Fire(object[] data)
        {
            if (ctl.view == null)
            {
	            return;
            }

	        ctl.view.RPC("SyncReceive_Fire",PhotonTargets.UnreliableOthers,data);
		}

        public void RPC_PickUpWpon(object[] data)
        {
            if( ctl.view == null )
			{
				return;
			}

            Log("RPC_PickUpWpon : ", ExtendLog.ToLog(data));
            ctl.view.RPC("SyncReceive_PickUpWpon", PhotonTargets.AllViaServer, data);
        }

        public void RPC_ThrowWpon(object[] data, int ownerID)
        {
			if( ctl.view == null )
			{
				return;
			}

			if( data != null  )
            {
                // Slot 1 must hold a boxed int, or the cast throws before anything is sent.
                var wpType = (int)data[1];
                // Slot 2 is replaced with the owner id, so the array needs at least three
                // elements; a null array sends nothing.
                data[2] = ownerID;
                Log("RPC_ThrowWpon : ", ExtendLog.ToLog(data));
                ctl.view.RPC("SyncReceive_ThrowWpon", PhotonTargets.AllViaServer, data);
            }
        }

        public void RPC_DoDamage(object[] data)
        {
            if (ctl.view == null)
		    {
			    return;
		    }

            // Teams are looked up for the view's owner and for the local player.
            FightTeam ownerTeam = FightPlayerDataManager.Inst.GetPlayerTeam(ctl.view.ownerId);
            FightTeam currentTeam = FightPlayerDataManager.Inst.GetPlayerTeam(PhotonNetwork.player.ID);

            // Both unassigned sends here; the next test is then false because the teams are equal,
            // so exactly one RPC goes out.
            if (ownerTeam == FightTeam.None && currentTeam == FightTeam.None)
            {
                ctl.view.RPC("SyncReceive_DoDamage", PhotonTargets.AllViaServer, data);
            }
            // Owner TeamA and local TeamB sends once; both TeamA sends nothing, so damage between
            // teammates is never broadcast.
            if (currentTeam != ownerTeam)
            {
                ctl.view.RPC("SyncReceive_DoDamage", PhotonTargets.AllViaServer, data);
            }
	    }

        public void RPC_FixingBomb(object[] data)
        {
            if( ctl.view == null )
			{
				return;
			}

            ctl.view.RPC("SyncReceive_FixingBomb", PhotonTargets.AllViaServer, data);
        }

        public void RPC_OtherEvent(object[] data)
        {
            if( ctl.view == null )
			{
				return;
			}
            // Sent to other clients only, unlike the AllViaServer events that also reach the
            // sender.
            ctl.view.RPC("SyncReceive_OtherEvent", PhotonTargets.Others, data);
        }

        public void RPC_ZombieSpeedUP(object[] data)
        {
            if( ctl.view == null )
		    {
			    return;
		    }

            ctl.view.RPC("SyncReceive_ZombieSpeedUp", PhotonTargets.ReplaceCacheOther, data);
        }

        public void RPC_ReplaceEvent(object[] data)
        {
            if( ctl.view == null )
		    {
			    return;
		    }

            ctl.view.RPC("SyncReceive_ReplaceEvent", PhotonTargets.ReplaceCacheOther, data);
        }

        public void RPC_DamageNPC(object[] data)
        {
            // Same null-view guard as the other methods, written as a positive test.
            if (ctl.view != null)
            {
                ctl.view.RPC("SyncReceive_DamageNPC", PhotonTargets.AllViaServer, data);
            }
        }

        /// <summary>
        /// 同队人员通知
        /// </summary>
        /// <param name="data"></param>
        public void RPC_NotifyTM(object[] data)
        {
            if (ctl.view != null)
            {
                ctl.view.RPC("SyncReceive_NotifyTeam", PhotonTargets.AllViaServer, data);
            }
        }

    }
}
