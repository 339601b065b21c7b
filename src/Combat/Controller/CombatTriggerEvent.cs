/*
 * Turns UI and input broadcasts into actions on the local player's fight controller. InitEvent
 * registers handlers on EventNotify for weapon switching, firing, reloading, picking up and
 * dropping weapons, movement and scope events. Some handlers first require the round to be
 * playing, and most ask LimitManager whether the action is allowed; they then rebroadcast a combat
 * event on the controller's notifier or call its current character. The weapon-switch handlers
 * pick a target id from the player's weapon cache and end in ChangeToWeapon, which updates the
 * hand cache, the controller and the UI.
 */
using UnityEngine;

using Lean.Touch;
using Combat.Controller;
using Combat.Data;
using UIFight.Part;
using Combat.Game;
using Combat.Enum;

namespace Combat.Controller
{
public class CombatTriggerEvent:ObjDebug {

    bool forceClose = false;
    FightController _ctrl;

    /// <summary>
    /// Weapon cache of the local player, filled together with _ctrl the first time the controller
    /// is found.
    /// </summary>
    private PlayerWponCache useWpon;

    /// <summary>
    /// Resolves the controller for the local Photon player on first access and caches it. If no
    /// controller exists yet, or it is not a FightController, the lookup is repeated on the next
    /// access.
    /// </summary>
    FightController ctrl {
        get {
            if(_ctrl == null){
                BasicController c = BasicController.Get (PhotonNetwork.player);
                if (c != null) {
                    _ctrl = c as FightController;
                    useWpon = PlayerWponManager.Inst.Get (PhotonNetwork.player);
                }
            }
            return _ctrl;
        }
    }

    /// <summary>
    /// Resets forceClose and registers each handler under its event id.
    /// </summary>
    public void InitEvent() {
        forceClose = false;
        EventNotify.Add((ushort)(UIToBattleFieldEvent.NextWpon),UINextWpon);
        EventNotify.Add((ushort)(UIToBattleFieldEvent.PreWpon),UIPreWpon);
        EventNotify.Add((ushort)(UIToBattleFieldEvent.CurWpon),UICurWpon);
        EventNotify.Add((ushort)(UIToBattleFieldEvent.HandWponToThrow),UIHandWponToThrow);
        EventNotify.Add((ushort)(UIToBattleFieldEvent.QuickChangeWpon),UIQuickChangeWpon);

        EventNotify.Add((ushort)(UIToBattleFieldEvent.CloseMirror),CloseMirrorForce);
        EventNotify.Add<bool> ((ushort)(EventBroadcast.SingleFireForPercent), Fire);
        EventNotify.Add((ushort)(EventBroadcast.ReLoading),ReLoading);
        EventNotify.Add<int> ((ushort)(EventBroadcast.PickUpWeapon),PickUpWeapon);
        EventNotify.Add<int> ((ushort)(EventBroadcast.ThrowWeapon),ThrowWeapon);

        EventNotify.Add((ushort)(EventBroadcast.RunningJump),RunningJump);
        EventNotify.Add((ushort)(EventBroadcast.RunningCrouch),RunningCrouch);
        EventNotify.Add((ushort)(EventBroadcast.RunningWalking),RunningWalking);

        EventNotify.Add<int> ((ushort)(EventBroadcast.TransitionWeapon),TransitionWeapon);
        EventNotify.Add ((ushort)(EventBroadcast.RefreshFightRunData), RefreshFightRunData);

        EventNotify.Add<PartGunSight.FOVType>((ushort)(UIToBattleFieldEvent.SnipeValue), SnipeValue);

        EventNotify.Add((ushort)(EventBroadcast.ShowEvent),Show);
        EventNotify.Add <bool>((ushort)(EventBroadcast.Fire2),Fire2);
        EventNotify.Add<bool> ((ushort)(EventBroadcast.KickLeg),KickLeg);
    }

    /// <summary>
    /// Closing the scope also resets forceClose.
    /// </summary>
    public void Clear() {
        CloseMirror ();
    }

    public void Reborn() {
        PhotonTool.pvp.OnSelfReborn ();
    }

    public void Die(){
        PhotonTool.pvp.OnSelfDie ();
    }

    /// <summary>
    /// Needs no round-state check, only the reload action limit.
    /// </summary>
    public void ReLoading() {
        if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Reload))
        {
            return;
        }

        if (ctrl != null) {
            ctrl.notify.broadcast ((ushort)CombatLogicEvent.ReLoad);
        }
    }

    /// <summary>
    /// Requires a playing round, then ignores negative order ids before the action check.
    /// </summary>
    public void PickUpWeapon(int orderID) {
        if (PhotonTool.roundState != RoundState.Playing)
            return;

        if (orderID < 0)
        {
            return;
        }

        if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Pick))
        {
            return;
        }

        if (ctrl != null) {
            ctrl.current.PickupWpon(orderID);
        }
    }

    /// <summary>
    /// Throws the weapon with the given id, or the last normal weapon when that id is not in hand.
    /// Melee weapons are never thrown, and throwing the C4 sets its owner to -1. The id passed on
    /// is wp.baseID, which differs from the argument when the fallback was taken.
    /// </summary>
    public void ThrowWeapon(int baseID) {
        if (PhotonTool.roundState != RoundState.Playing){
            return;
        }

        if (!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Throw))
        {
            return;
        }

        if (ctrl != null) {
            FightRunData wp = useWpon.GetWeaponAtHand(baseID);

            if (wp == null) {
                wp = useWpon.lastNorWponItem;
            }

            if (wp == null) {
                return;
            }
                
            WponSoft wf = (WponSoft)wp.curForm.ui.weaponsoft;
                
            if (wf == WponSoft.Melee) {
                return;
            }else if (wf == WponSoft.C4)
            {
                PhotonTool.round.c4Owner = -1;
            }

            ModeNotify.Broadcastmsg<bool>(ModeEvent.ThrowReset,true);
            ctrl.current.ThrowdownWpon(wp.baseID);
        }
    }

    /// <summary>
    /// The round state is checked before the action limit.
    /// </summary>
    public void RunningJump(){
        if (PhotonTool.roundState != RoundState.Playing)
            return;

        if (!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Jumping))
        {
            return;
        }

        if (ctrl != null) {
          ctrl.notify.broadcast((ushort)CombatMoveEvent.Jump);
        }
    }

    /// <summary>
    /// Sent without any round-state or action-limit check.
    /// </summary>
    public void RunningWalking(){
        if (ctrl != null) {
            ctrl.notify.broadcast((ushort)CombatMoveEvent.Walking);
        }
    }

    /// <summary>
    /// Crouch is a toggle: the event carries the opposite of the motor's current crouch input, so
    /// true while standing and false while crouched.
    /// </summary>
    public void RunningCrouch(){
        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Crouching))
            {
                return;
            }

            ctrl.notify.broadcast((ushort)CombatMoveEvent.Crouch,!ctrl.motor.inputCrouch);
        }
    }

    /// <summary>
    /// Clears forceClose before the switch; unlike the UI handlers, it passes the id straight
    /// through without consulting the weapon cache.
    /// </summary>
    public void TransitionWeapon(int baseID) {
        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_TransWpon))
            {
                return;
            }

            forceClose = false;
            ChangeToWeapon(baseID);
        }
    }

    /// <summary>
    /// Press and release pass the same checks and are forwarded with the flag.
    /// </summary>
    public void Fire(bool press) {
        if (PhotonTool.roundState != RoundState.Playing)
            return;

        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Shooting))
            {
                return;
            }

            ctrl.notify.broadcast ((ushort)CombatLogicEvent.Fire,press);
        }
    }

    public void Fire2(bool press) {
        if (PhotonTool.roundState != RoundState.Playing)
            return;

        if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Fire2))
        {
            return;
        }

        if (ctrl != null) {
            ctrl.notify.broadcast ((ushort)CombatLogicEvent.Fire2,press);
        }
    }

    public void KickLeg(bool press) {
        if (PhotonTool.roundState != RoundState.Playing)
            return;

        if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_KickLeg))
        {
            return;
        }

        if (ctrl != null) {
            ctrl.notify.broadcast ((ushort)CombatLogicEvent.KickLeg,press);
        }
    }

    /// <summary>
    /// Needs no round-state check, only the show action limit.
    /// </summary>
    public void Show(){
        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Show))
            {
                return;
            }

            ctrl.notify.broadcast((ushort)CombatLookEvent.Show);
        }
    }

    /// <summary>
    /// Closes the scope without resetting forceClose, unlike CloseMirror.
    /// </summary>
    public void CloseMirrorForce() {

        EventNotify.Broadcastmsg<bool> ((ushort)ModeEvent.OpenMirror,false);
    }

    protected virtual void OpenMirror() {
        EventNotify.Broadcastmsg<bool> ((ushort)ModeEvent.OpenMirror,true);
    }

    protected virtual void CloseMirror() {
        forceClose = false;
        EventNotify.Broadcastmsg<bool> ((ushort)ModeEvent.OpenMirror,false);

    }

    /// <summary>
    /// The field-of-view change is forwarded only once the local controller exists.
    /// </summary>
    protected virtual void SnipeValue(PartGunSight.FOVType type){
        if (ctrl != null) {
            EventNotify.Broadcastmsg<PartGunSight.FOVType> ((ushort)ModeEvent.SnipeValue, type);
        }
    }

    private bool OnSnipe(bool press) {
        return false;
    }

    protected virtual void UINextWpon()
    {
        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_NextWpon))
            {
                return;
            }

            // A result of -1 means no next weapon. Landing on the last normal weapon is also
            // skipped when one exists.
            int wpon  = useWpon.TryToNextWeapon();
            int lastNor = useWpon.lastNorWponItem != null ? useWpon.lastNorWponItem.baseID : -1;

            if (wpon == -1) {
                return;
            } else if (wpon == lastNor) {
                return;
            }

            ChangeToWeapon(wpon);
        }
    }

    /// <summary>
    /// Returns to the last normal weapon. With nothing in hand it falls back to UINextWpon, which
    /// applies its own action check; nothing happens when that weapon is already current.
    /// </summary>
    protected virtual void UICurWpon(){
        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_CurWpon))
            {
                return;
            }

            int baseID = -1;

            if (useWpon.curWeaponItem == null) {
                LogError ("UICurWpon","CurWponItem is Null");
                UINextWpon ();
                return;
            }

            baseID = useWpon.lastNorWponSID;

            if (baseID == -1) {
                LogError ("UICurWpon","baseID is -1");
                return;
            }

            if (useWpon.curWponSID != baseID) {
                ChangeToWeapon (baseID);
            }
        }
    }

    protected virtual void UIPreWpon()
    {
        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_PreWpon))
            {
                return;
            }

            // Same rule as the next-weapon handler: no result, or the last normal weapon, means no
            // switch.
            int wpon = useWpon.TryToPreWeapon ();
            int lastNor = useWpon.lastNorWponItem != null ? useWpon.lastNorWponItem.baseID : -1;

            if (wpon == -1) {
                return;
            } else if (wpon == lastNor) {
                return;
            }

            ChangeToWeapon (wpon);
        }
    }

    /// <summary>
    /// Starts from the last grenade; when a throwable is already in hand, it steps to the next
    /// throwable instead, so repeated presses cycle through them.
    /// </summary>
    protected virtual void UIHandWponToThrow(){
        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_HandWponToThrow))
            {
                return;
            }

            int baseID = useWpon.lastGrenadeSID;

            if (useWpon.curWeaponItem != null && useWpon.curWeaponItem.curForm.ui.weaponsoft == (int)(WponSoft.Throw)) {
                baseID = useWpon.TryToNextThrow ();
            }

            ChangeToWeapon (baseID);
        }
    }

    /// <summary>
    /// Swaps back to the previously held weapon. Nothing happens when there is no previous weapon
    /// or when it is already in hand.
    /// </summary>
    protected virtual void UIQuickChangeWpon() {
        if (ctrl != null) {
            if(!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_Quick))
            {
                return;
            }

            FightRunData lastWponItem = useWpon.lastWeaponItem;
            FightRunData curWponItem = useWpon.curWeaponItem;

            if (lastWponItem == null) {
                return;
            }

            int baseID = lastWponItem.baseID;
            //如果和当前的相同则返回
            if (curWponItem != null && curWponItem.baseID == baseID) {
                return;
            }

            //如果是c4则需要找到一个可以使用的武器
            if (baseID == BattleNormalConst.C4BurstID) {
                baseID = useWpon.TryToNextWeapon();
            }

            ChangeToWeapon(baseID);
        }
    }

    private void RefreshUIWeaponData()
    {
        EventNotify.Broadcastmsg((ushort)(UIToBattleFieldEvent.RefreshWeapon));
    }

    /// <summary>
    /// Updates the first-person hand cache before the controller selects the weapon. Without a
    /// controller only the UI refresh is broadcast, and the RefreshWeapon event on the first-person
    /// notifier goes out in both cases.
    /// </summary>
    private void ChangeToWeapon(int baseID)
    {
        FightRunData old = useWpon.curWeaponItem;
        if (ctrl != null)
        {
            CombatTool.firstCache.ChangeHandToWeapon(baseID);
            ctrl.current.SelectWpon(baseID);
        }
        else
        {
            RefreshUIWeaponData();
        }

        CombatTool.first.notify.broadcast((ushort)UIFightEvent.RefreshWeapon);

        //c4 以外的武器才重置投掷状态
        if (baseID != BattleNormalConst.C4BurstID)
        {
            ModeNotify.Broadcastmsg<bool>(ModeEvent.ThrowReset, true);
        }
    }

    private void RefreshFightRunData()
    {
    }
}
}
