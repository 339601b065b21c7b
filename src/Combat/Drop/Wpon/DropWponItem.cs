/*
 * Drives one dropped weapon on the local client. AddForce starts it flying along a parabola.
 * OnUpdate runs once per frame and moves it until the parabola reports ground, then measures the
 * distance to the local player's controller. While the item is within RANGE, ItemOnTriggerEnter
 * runs every frame, filters by team, mode and weapon slot, and then either picks the weapon up or
 * broadcasts a pick prompt. Leaving the range, or OnDestroy, calls ItemOnTriggerExit to withdraw
 * that prompt. The PickUpWponWill and PickUpWponIng fields on the FightController carry state
 * between frames and between drops.
 */
using UnityEngine;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;

namespace Combat.Drop.Wpon
{
    public class DropWponItem
    {
        /// <summary>
        /// Pickup radius in world units. Entering needs a distance under 2 and leaving needs a
        /// distance over 2, so a distance of exactly 2 changes nothing.
        /// </summary>
        public const float RANGE = 2;
        protected DropWpon.Drop _drop;
        protected Transform _self;
        private BasicController _player;

        protected Parabola parabola = new Parabola();
        public Parabola Parabola { get { return parabola; } }

        /// <summary>
        /// isEnter marks that the player is inside RANGE and that an exit must still be reported.
        /// enable is false before AddForce and after OnDestroy, and OnUpdate does nothing while it
        /// is false.
        /// </summary>
        protected bool enable, isEnter;
        protected object[] data;
        /// <summary>
        /// _time counts seconds since AddForce. A _destroyTime of zero or less turns off the
        /// timeout, and a negative value also selects the server exchange branch in Gun mode.
        /// </summary>
        protected float _time, _destroyTime;

        public virtual void AddForce(DropWpon.Drop drop, Vector3 velocity, int destroyTime)
        {
            // Subscribing here means each PICKUPITEM event clears isEnter through Refresh;
            // OnDestroy releases the same handler.
            EventNotify.Add((ushort)FightEvent.PICKUPITEM, new Callback(Refresh));
            _drop = drop;

            // _self is taken from the drop only when it is not already set, and an existing
            // transform is kept.
            if (_self == null && drop.go != null)
                _self = drop.go.transform;

            _destroyTime = destroyTime;
            _time = 0;

            data = new object[] { drop.orderID };
            parabola.AddForce(velocity, 0.15f, false);
            enable = true;
        }

        public virtual void Refresh()
        {
            isEnter = false;
        }

        public virtual void OnUpdate()
        {
            if (!enable)
                return;

            _time += Time.deltaTime;

            if (_destroyTime > 0 && _time > _destroyTime)
                OnDestroy();

            // While airborne the item only moves; range checks start once the parabola reports
            // ground.
            if (parabola.ground)
            {
                // The local player's controller is looked up every frame until it is found, then
                // it is cached.
                if (_player == null)
                    _player = BasicController.Get(PhotonNetwork.player.ID);

                if (_player != null)
                {
                    // Without a transform the distance is forced to 1000, so the item never comes
                    // into range.
                    float range = _self == null ? 1000 : (_player.self.position - _self.position).magnitude;

                    if (range < RANGE)
                    {
                        // Enter is called on every frame spent inside range, not only the first.
                        // The PickUpWponWill and PickUpWponIng checks in ItemOnTriggerEnter keep
                        // the repeated calls from acting twice.
                        isEnter = true;
                        ItemOnTriggerEnter(_player);
                    }
                    else if (isEnter && range > RANGE)
                    {
                        isEnter = false;
                        ItemOnTriggerExit(_player);
                    }
                }
            }
            else if (_self != null)
                _self.position += parabola.GetDeltaVelocity(_self.position);
        }

        public virtual void OnDestroy()
        {
            EventNotify.Release((ushort)FightEvent.PICKUPITEM, new Callback(Refresh));

            enable = false;
            ItemOnTriggerExit(null);

            if (_self != null)
                MonoBehaviour.Destroy(_self.gameObject);
        }

        public virtual void ItemOnTriggerEnter(BasicController player)
        {
            PlayerWponCache cache = CombatTool.firstCache;
            // With no weapon cache, the prompt is withdrawn instead of offered.
            if (cache == null)
            {
                ItemOnTriggerExit(player);
                return;
            }

            Equipui eq = EquipTool.GetEquipuiDataByEquip(_drop.baseID);
            if (eq == null)
                return;
            WponSoft soft = (WponSoft)eq.weaponsoft;
            // C4 can only be taken by TeamB, and in Gost mode TeamB can take nothing but C4.
            if (soft == WponSoft.C4 && PhotonTool.round.selfTeam != FightTeam.TeamB)
                return;
            if (PhotonTool.lastRoomData.gameMode == "Gost" && PhotonTool.round.selfTeam == FightTeam.TeamB &&
                soft != WponSoft.C4)
                return;
            if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")//喷雾剂模式无法捡枪
            {
                FightController me = player as FightController;
                if (me != null && me.player.InfType == EInfType.MonKiller)
                    return;
            }

            if (cache.curWeaponItem != null && cache.curWeaponItem.curForm.ui.weaponsoft != 15)//近战武器无法切换
            {
                // In Gun mode, an item with a negative destroy time asks the server for the next
                // gun instead of being picked up.
                if (PhotonTool.lastRoomData.gameMode == "Gun" && _destroyTime < 0)
                {
                    if (player is FightController)
                        PhotonEventCall.SendToServer((byte)FightEventCode.Exchagne_GunModeNext);
                }
                else if (!cache.Contanier(soft)&& !PhotonTool.pvp.guide.OnGuideCombatUI(null))
                {
                    // The slot is empty here, so pickup happens by itself over two frames. On the
                    // first frame in range the drop claims PickUpWponWill and broadcasts the Pick
                    // prompt. On the next frame it finds its own orderID there with nothing in
                    // progress, sets PickUpWponIng and calls PickupWpon. A claim held by another
                    // drop blocks both steps.
                    if (player is FightController)
                    {
                        int orderID = (player as FightController).PickUpWponWill;
                        if (orderID == _drop.orderID && (player as FightController).PickUpWponIng == 0)
                        {
                            (player as FightController).PickUpWponIng = _drop.orderID;
                            (player as FightController).current.PickupWpon(_drop.orderID);
                        }
                        else if (orderID == 0)
                        {
                            (player as FightController).PickUpWponWill = _drop.orderID;
                            EventNotify.Broadcastmsg<PickAndThrow, int, int>((ushort)HallEvent.PICK_AND_EQUIP, PickAndThrow.Pick, _drop.baseID, _drop.orderID);
                        }
                    }
                }
                else if ((player as FightController).PickUpWponWill == 0)
                {
                    (player as FightController).PickUpWponWill = _drop.orderID;
                    // When the slot is already filled or the guide UI takes the click, only the
                    // prompt is shown, and only if no other drop holds the claim.
                    EventNotify.Broadcastmsg<PickAndThrow, int, int>((ushort)HallEvent.PICK_AND_EQUIP, PickAndThrow.Pick, _drop.baseID, _drop.orderID);
                }
            }
        }

        public virtual void ItemOnTriggerExit(BasicController player)
        {
            // Nothing is broadcast before AddForce has set a drop. A null player, as passed by
            // OnDestroy, withdraws the prompt without clearing any player's claim.
            if (_drop != null)
            {
                if (player != null)
                {
                    (player as FightController).PickUpWponWill = 0;
                }
                EventNotify.Broadcastmsg<PickAndThrow, int, int>((ushort)HallEvent.PICK_AND_EQUIP, PickAndThrow.None, _drop.baseID, _drop.orderID);
            }
        }
    }
}
