/*
 * Routes the fight UI's input events to the local player's FightController. InitEvent registers
 * each handler with EventNotify, and SetPlayer must supply the controller; without it, calls to
 * the controller are skipped. Weapon choices come from the shared FightSkada.useWeapon state and
 * reach the controller through ChangeToWeapon or TransitionWeapon. Fire, OnSnipe, OpenMirror and
 * CloseMirror run the scope together: pressing with an aim weapon opens it, releasing fires and
 * closes it, and forceClose keeps it shut after a forced close. Most gameplay actions are ignored
 * unless the round state is Playing.
 */
using UnityEngine;

/// <summary>
/// Fight mode controler.
/// 战斗模式控制器
/// </summary>
/// <remarks>
/// 这是一个UI事件分发器?
/// </remarks>

namespace Fighting
{
    //处理游戏中UI事件
    public class FightTriggerEvent : ObjDebug, IInitEvent, IUIMode
    {
        /// <summary>
        /// Set by CloseMirrorForce and cleared by CloseMirror, TransitionWeapon and InitEvent.
        /// While it is true, OnSnipe neither opens the scope on press nor fires on release.
        /// </summary>
        bool forceClose = false;

        public static float Snipe = 15;

        FightController ctrl;

        FightUseWeapon useWpon
        {
            get
            {
                return Fighting.FightSkada.useWeapon;
            }
        }

        public void InitEvent()
        {
            forceClose = false;
            EventNotify.Add((ushort)EventKey.UINextWeapon, UINextWpon);
            EventNotify.Add((ushort)EventKey.UIPreWeapon, UIPreWpon);
            EventNotify.Add((ushort)EventKey.UICurWeapon, UICurWpon);
            EventNotify.Add((ushort)EventKey.UIHandWeaponToThrow, UIHandWponToThrow);
            EventNotify.Add((ushort)EventKey.UIQuickChangeWeapon, UIQuickChangeWpon);
            EventNotify.Add((ushort)EventKey.UILookatForce, CloseMirrorForce);

            // UIFire passes the press state (true on press, false on release), and UIThrowWeapon
            // and UITransWeapon pass a weapon server id.
            EventNotify.Add<bool>((ushort)EventKey.UIFire, Fire);
            EventNotify.Add((ushort)EventKey.UIReLoadBullet, ReLoading);
            EventNotify.Add((ushort)EventKey.UIPickUpWeapon, PickUpWeapon);
            EventNotify.Add<int>((ushort)EventKey.UIThrowWeapon, ThrowWeapon);
            EventNotify.Add((ushort)EventKey.UIRunningJump, RunningJump);
            EventNotify.Add((ushort)EventKey.UIRunningCrouch, RunningCrouch);
            EventNotify.Add<int>((ushort)EventKey.UITransWeapon, TransitionWeapon);
            EventNotify.Add((ushort)EventKey.UIRefreshWeaponData, RefreshFightRunData);
            EventNotify.Add((ushort)EventKey.UISnipeValue, SnipeValue);
        }

        public void SetPlayer(FightController ctrl)
        {
            this.ctrl = ctrl;
        }
        /// <summary>
        /// If the object has no FightController, ctrl ends up null and the handlers then skip their
        /// controller calls.
        /// </summary>
        public void SetPlayer(GameObject ctrl)
        {
            this.ctrl = ctrl.GetComponent<FightController>();
        }

        public void Clear()
        {
            CloseMirror();
        }
        public void Reborn()
        {
            PhotonTool.pvp.OnSelfReborn();
        }
        public void Die()
        {
            PhotonTool.pvp.OnSelfDie();
        }

        public void ReLoading()
        {
            Log("ReLoading", (ctrl != null).ToString());

            if (ctrl != null)
                ctrl.ReLoading();
        }
        public void PickUpWeapon()
        {


            if (PhotonTool.roundState != RoundState.Playing)
                return;

            Log("PickUpWeapon", (ctrl != null).ToString());

			// The floor weapon's id is read from the room manager before either path runs. Bot
			// games pick the weapon up through FightTools on the room's own controller; other
			// modes go through this class's ctrl with null arguments.
			int photonID = NewRoom.RoomManager.Inst.weaponAtFloor.floorWeaponData.pickupPhotonID;

            if (GameProData.Inst().LastGameMode == GameMode.Bot.ToString())
            {
				FightTools.PickUpWeapon(NewRoom.RoomManager.Inst.ctrl, photonID);
			}
			else
			{
				object[] args = null;
				if (ctrl!=null)
					ctrl.FPS_PickUpWeapon(photonID, args);
			}

        }

        /// <summary>
        /// Throws the weapon.
        /// <param name="serverid">.</param>
        /// </summary>
        public void ThrowWeapon(int serverid)
        {
            if (PhotonTool.roundState != RoundState.Playing)
                return;

            Log("ThrowWeapon", ((ctrl != null).ToString()) + " ; " + useWpon.lastNorWponSID+ " ; serverid:"+serverid);
            // -1 stands for the last normal weapon. For example, with lastNorWponSID 7, serverid
            // becomes 7 and that weapon is thrown if tempDic holds it.
            if (serverid == -1)
            {
                serverid = useWpon.lastNorWponSID;
            }
            //扔C4时 把C4owner置-1
            if (serverid == BattleNormalConst.C4BurstID)
            {
                // The C4 owner is cleared before the tempDic check, so it is reset even when the
                // throw is then skipped.
                PhotonTool.round.c4Owner = -1;
            }

            if (useWpon.tempDic.ContainsKey(serverid))
            {
                Log("ThrowWeapon : ", useWpon.tempDic.ToLog());
                if (ctrl != null)
                {
                    ctrl.OnThrowWeapon(serverid, false, true);
                }
            }
        }
        public void RunningJump()
        {
            if (PhotonTool.roundState != RoundState.Playing)
                return;

            Log("RunningJump", (ctrl != null).ToString());

            if (ctrl != null)
            {
                // The input is cast with 'as', so this path expects the controller to use
                // touch-based movement input.
                TouchMobileMove input = ctrl.input as TouchMobileMove;
                input.RunningJump();
            }
        }
        public void RunningCrouch()
        {
            if (PhotonTool.roundState != RoundState.Playing)
                return;

            Log("RunningCrouch", (ctrl != null).ToString());

            if (ctrl != null)
            {
                TouchMobileMove input = ctrl.input as TouchMobileMove;
                // Passing the opposite of the current crouch state makes each event toggle
                // crouching.
                input.RunningCrouch(!ctrl.controller.Crouching);
            }
        }
        public void TransitionWeapon(int serverid)
        {
            if (ctrl == null)
            {
                return;
            }

            forceClose = false;
            // Unlike ChangeToWeapon, this path clears the scope lock and passes FightTeam.None
            // instead of the local player's team.
            ctrl.FPS_TransitionWeapon(serverid, FightTeam.None);
        }


        public void Fire(bool press)
        {
            if (PhotonTool.roundState != RoundState.Playing)
                return;

            Log("Fire", null);
            if (ctrl == null || ctrl.pause)
            {
                return;
            }
            // mirroring is cleared before OnSnipe runs, and only OpenMirror sets it again, on a
            // press.
            ctrl.mirroring = false;
            // OnSnipe returns false for anything that is not an aim weapon. Then any scope is
            // closed and a shot fires immediately, on the press event and again on the release
            // event.
            if (!OnSnipe(press))
            {
                CloseMirror();
                ctrl.FPS_Fire(null);
            }
        }
        public void CloseMirrorForce()
        {
            Log("CloseMirrorForce", null);
            // Unlike CloseMirror, this leaves forceClose set, so the scope stays shut until
            // CloseMirror or TransitionWeapon clears it.
            forceClose = true;
            if (ctrl != null && ctrl.lookat != null)
            {
                // Zoom level and FOV are reset only when the controller has a lookat target; the
                // UIState broadcast is sent either way.
                ctrl.SnipeType = SNIPE_TYPE.zinaccuracy1;
                ctrl.SetFightFOV(EFOVState.Normal);
            }
            EventNotify.Broadcastmsg<bool>((ushort)EventKey.UIState, false);
        }
        protected virtual void OpenMirror()
        {
            Log("OpenMirror", null);
            // Relies on OnSnipe having checked ctrl for null. zinaccuracy1 gives EFOVState.Snipe,
            // zinaccuracy2 gives SnipeDouble, and any other type leaves the FOV unchanged.
            ctrl.mirroring = true;
            if (ctrl.SnipeType == SNIPE_TYPE.zinaccuracy1)
            {
                ctrl.SetFightFOV(EFOVState.Snipe);
            }
            else if (ctrl.SnipeType == SNIPE_TYPE.zinaccuracy2)
            {
                ctrl.SetFightFOV(EFOVState.SnipeDouble);
            }

            EventNotify.Broadcastmsg<bool>((ushort)EventKey.UIState, true);
        }
        protected virtual void CloseMirror()
        {
            Log("CloseMirror", null);
            forceClose = false;

            if (ctrl != null && ctrl.lookat != null)
            {
                ctrl.SnipeType = SNIPE_TYPE.zinaccuracy1;
                ctrl.SetFightFOV(EFOVState.Normal);
            }

            EventNotify.Broadcastmsg<bool>((ushort)EventKey.UIState, false);
        }
        protected virtual void SnipeValue()
        {
            if (ctrl != null)
            {
                // Toggles between the two zoom levels, and any other current type becomes
                // zinaccuracy1. The FOV is not changed here; the new level applies on the next
                // OpenMirror.
                SNIPE_TYPE type = SNIPE_TYPE.zinaccuracy1;
                if (ctrl.SnipeType == SNIPE_TYPE.zinaccuracy1)
                {
                    type = SNIPE_TYPE.zinaccuracy2;
                }
                else if (ctrl.SnipeType == SNIPE_TYPE.zinaccuracy2)
                {
                    type = SNIPE_TYPE.zinaccuracy1;
                }
                ctrl.SnipeType = type;
            }
        }
        /// <summary>
        /// Returns whether the event was handled as an aim weapon. Trace for an aim weapon with no
        /// lock that is not waiting to fire: a press opens the scope, and a release fires and
        /// closes it. If the lock is set or WaitFire is true, a press does nothing and a release
        /// only closes. It returns false when the controller, weapon manager or current weapon is
        /// missing, or when the weapon does not aim.
        /// </summary>
        bool OnSnipe(bool press)
        {
            if (ctrl == null || ctrl.WeaponManager == null)
            {
                return false;
            }
            FightWeaponScript wpon = ctrl.WeaponManager.curWpon;
            if (wpon == null)
            {
                return false;
            }
            if (wpon.curWpon.isAim)
            {
                Log("press Mirror1", forceClose);
                if (forceClose || wpon.WaitFire())
                {
                    if (!press)
                    {
                        CloseMirror();
                    }
                    return true;
                }

                if (press)
                {
                    if (!forceClose)
                        OpenMirror();
                }
                else
                {
                    if (!forceClose)
                        ctrl.FPS_Fire(null);
                    CloseMirror();
                }
                return true;
            }
            return false;
        }

        #region weapon switch
        /// <summary>
        /// UIs the later weapon.
        /// </summary>
        protected virtual void UINextWpon()
        {
            Log("UINextWpon");
            // TryToNextWeapon returns -1 when there is nothing to switch to, and the event is then
            // dropped.
            int serverid = useWpon.TryToNextWeapon();
            if (serverid == -1)
            {
                return;
            }
            ChangeToWeapon(serverid);
        }
        /// <summary>
        /// UIs the select wpon.
        /// </summary>
        protected virtual void UICurWpon()
        {
            Log("UICurWpon");
            int serverid = -1;

            // With no current item, the next weapon is chosen instead; otherwise the last normal
            // weapon is selected again.
            if (useWpon.curWeaponItem == null)
            {
                LogError("UICurWpon", "CurWponItem is Null");
                UINextWpon();
                return;
            }
            serverid = useWpon.lastNorWponSID;
            if (serverid == -1)
            {
                LogError("UICurWpon", "serverid is -1");
                return;
            }
            ChangeToWeapon(serverid);
        }
        /// <summary>
        /// UIs the pre wpon.
        /// </summary>
        protected virtual void UIPreWpon()
        {
            Log("UIPreWpon");

            int serverid = useWpon.TryToPreWeapon();
            if (serverid == -1)
            {
                return;
            }
            ChangeToWeapon(serverid);
        }

        protected virtual void UIHandWponToThrow()
        {
            Log("UIHandWponToThrow");
            FightRunData lastWpon = useWpon.lastGrenadeItem;

            if (lastWpon == null)
            {
                return;
            }
            ChangeToWeapon(lastWpon.serverID);
        }

        //切换到最后一次捡起的主/次武器
        protected virtual void UIQuickChangeWpon()
        {
            Log("UIQuickChangeWpon");
            FightRunData lastItmWpon = useWpon.lastWeaponItem;

            // With no last picked weapon, this falls back to the next weapon, the same way
            // UINextWpon does.
            if (lastItmWpon == null)
            {
                int serverid = useWpon.TryToNextWeapon();
                if (serverid != -1)
                {
                    ChangeToWeapon(serverid);
                }
                return;
            }
            ChangeToWeapon(lastItmWpon.serverID);
        }

        #endregion
        void WatchViewToLeft()
        {
        }
        void WatchViewToRight()
        {
        }

        void Get()
        {
            if (ctrl == null && NewRoom.RoomManager.Inst != null)
            {
                ctrl = NewRoom.RoomManager.Inst.ctrl;
            }
        }
        void ChanageToLeftOrRight(int leftOrRight)
        {
        }

        void RefreshUIWeaponData()
        {
            EventNotify.Broadcastmsg((ushort)EventKey.UIRefreshWeaponData);
        }

        void ChangeToWeapon(int serverid)
        {
            // The id from before the switch is compared with curWponSID after the transition call.
            // For example, going from the C4 to a rifle broadcasts SelfFixingBomb with
            // C4State.None.
            int cserverid = FightSkada.useWeapon.curWponSID;
            if (ctrl != null)
            {
                ctrl.FPS_TransitionWeapon(serverid, FightPlayerDataManager.Inst.GetSelf().team);
            }
            else
            {
                // Without a controller, no transition is requested and only a UI weapon data
                // refresh is broadcast.
                RefreshUIWeaponData();
            }
            if (cserverid == BattleNormalConst.C4BurstID && FightSkada.useWeapon.curWponSID != BattleNormalConst.C4BurstID)
            {
                ModeNotify.Broadcastmsg<object[]>(Combat.Game.ModeEvent.SelfFixingBomb, new object[] { C4State.None });
            }
        }

        /// <summary>
        /// Refreshs the wpon data.
        /// </summary>
        void RefreshFightRunData()
        {
            FightRunData WeaponData = useWpon.lastNorWponItem;
        }
    }
}
