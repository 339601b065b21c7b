/*
 * Photon component on the fighter that takes PunRPC calls and serialize-view ticks and passes each
 * one to the FightSyncController held in FightController.sync. Each RPC checks ctl and ctl.sync
 * first, so messages that arrive before the controller or its sync object exists are dropped
 * quietly. Initialize goes straight to FightController, and OtherEvent is dispatched by its name
 * without touching the controller.
 */
using Fighting;
using UnityEngine;
using Interface.Fight;
namespace Fighting
{
    /// <summary>
    /// 这是一个接受同步数据，并将数据告诉逻辑处理脚本FightSyncController的同步接收类，
    /// </summary>
    public class FightSyncReceiveController : Photon.MonoBehaviour, IFPSSyncReceive, Interface.IPhotonSerializeView
    {
        public FightController _ctl;
        /// <summary>
        /// The controller is cached on first use; Unity's null check makes a destroyed component be
        /// looked up again.
        /// </summary>
        public FightController ctl
        {
            get
            {
                if (_ctl == null)
                {
                    _ctl = GetComponent<FightController>();
                }
                return _ctl;
            }
        }
        /// <summary>
        /// Only ctl is needed here, because initialization does not go through the sync object.
        /// </summary>
        [PunRPC]
        public void SyncReceive_Initialize(object[] data)
        {
            if(ctl==null)
            {
                return;
            }
            ctl.Initialize(data);
        }

        [PunRPC]
        public void SyncReceive_Reborn(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_Reborn(data);
        }

        [PunRPC]
        public void SyncReceive_TransitionWeapon(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_TransitionWeapon(data);
        }
        /// <summary>
        /// 动画同步。
        /// </summary>
        /// <param name="data"></param>
        [PunRPC]
        public void SyncReceive_UpperAnim(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_UpperAnim(data);
        }

        /// <summary>
        /// 开枪同步，
        /// </summary>
        /// <param name="data"></param>
        [PunRPC]
        public void SyncReceive_Fire(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_Fire(data);
        }
        /// <summary>
        /// 玩家拾取武器的同步事件
        /// </summary>
        /// <param name="data"></param>
        [PunRPC]
        public void SyncReceive_PickUpWpon(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_PickupWpon(data);
        }
        /// <summary>
        /// 别人扔其他武器，比如投刀，c4炸弹，
        /// </summary>
        /// <param name="data"></param>
        [PunRPC]
        public void SyncReceive_ThrowWpon(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_ThrowWpon(data);
        }
        /// <summary>
        /// 伤害同步有可能是玩家掉血，也有可能是随机其他物体的被摧毁，
        /// </summary>
        /// <param name="data"></param>
        [PunRPC]
        public void SyncReceive_DoDamage(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_DoDamage(data);
        }
        [PunRPC]
        public void SyncReceive_FixingBomb(object[] data)
        {
        }
        /// <summary>
        /// data[0] is the event name, and the whole array, name included, is forwarded as the event
        /// data.
        /// </summary>
        [PunRPC]
        public void SyncReceive_OtherEvent(object[] data)
        {
            //从数据中取出事件名
            string evname = (string)data[0];
            FightEventManager.Instance.DispatchEvent(evname,data);
        }
        [PunRPC]
        public void SyncReceive_ZombieSpeedUp(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_ZombieSpeedUP(data);
        }
        [PunRPC]
        public void SyncReceive_ReplaceEvent(object[] data)
        {
            if (ctl == null || ctl.sync == null)
            {
                return;
            }
            ctl.sync.Sync_ReplaceEvent(data);
        }
        /// <summary>
        /// 打怪掉血的同步，
        /// </summary>
        /// <param name="data"></param>
        [PunRPC]
        public void SyncReceive_DamageNPC(object[] data)
        {
            // The same guard as the other handlers, written as a positive check.
            if (ctl != null && ctl.sync != null)
            {
                ctl.sync.Sync_DamageNPC(data);
            }
        }

        [PunRPC]
        public void SyncReceive_NotifyTeam(object[] data)
        {
            if (ctl != null && ctl.sync != null)
            {
                ctl.sync.Sync_NotifyTeam(data);
            }
        }

        /// <summary>
        /// PUN calls this on every tick; the owner writes and the others read, both through the
        /// sync object, which is checked first.
        /// </summary>
        public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {
            if (ctl.sync == null)
            {
                return;
            }
            if (stream.isWriting)
            {
                ctl.sync.Sync_WriteSerializeView(stream);
            }
            else
            {
                ctl.sync.Sync_ReadSerializeView(stream);
            }
        }
    }
}
