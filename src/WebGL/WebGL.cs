/*
 * Turns keyboard and mouse input into the fight's event broadcasts. WebKeyCode and
 * WebKeyCodeDouble poll one or two keys, switch between Up and Down on press and release, and pass
 * themselves to a callback that reads the new state. Once per frame, WebGLController locks the
 * cursor while the player can control, turns the left button into shooting and the right button
 * into aim or scope events, and then polls each registered key. Each key handler acts on the Down
 * state, and Tab also acts on Up; each one broadcasts or triggers a single action, often after
 * checking the weapon cache or the action limits.
 */
using System.Collections.Generic;
using Combat;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Enum;
using LogicType = Combat.Enum.LogicType;
using Fighting;
using UnityEngine;
using UIFight.Part;

namespace WebGL
{
    /// <summary>
    /// 这个类控制网页就用这个对应按键接口
    /// </summary>
    public class WebKeyCode
    {
        public enum State
        {
            Up = 0,
            Down,
            Running,
        }

        public KeyCode a;
        /// <summary>
        /// Starts at Up, the first enum value.
        /// </summary>
        public State state;
        /// <summary>
        /// Called with this object after each state change, so the callback tells a press from a
        /// release by reading state.
        /// </summary>
        public Callback<WebKeyCode> onClick;

        public WebKeyCode() { }
        public WebKeyCode(KeyCode a, Callback<WebKeyCode> onClick)
        {
            this.a = a;
            this.onClick = onClick;
        }

        public virtual void Execute()
        {
            // Called once per frame. While Up it only looks for a press, and otherwise only for a
            // release, so each change fires the callback exactly once.
            if (state == State.Up)
            {
                if (Input.GetKeyDown(a))
                {
                    state = State.Down;

                    if (onClick != null)
                        onClick.Invoke(this);
                }
            }
            else
            {
                if (Input.GetKeyUp(a))
                {
                    state = State.Up;

                    if (onClick != null)
                        onClick.Invoke(this);
                }
            }
        }

        public override string ToString()
        {
            return string.Format("[WebKeyCode a={0}, state={1}, onClick={2}]", a, state, onClick);
        }
    }

    /// <summary>
    /// 这个类控制网页就用这个对应按键接口
    /// </summary>
    public class WebKeyCodeDouble : WebKeyCode
    {
        public KeyCode b;

        public WebKeyCodeDouble() : base() { }
        public WebKeyCodeDouble(KeyCode a, KeyCode b, Callback<WebKeyCode> onClick)
        {
            this.a = a;
            this.b = b;
            this.onClick = onClick;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public override void Execute()
        {
            if (state == State.Up)
            {
                // Either key counts as the press; b is checked only if a was not pressed this
                // frame.
                bool v = Input.GetKeyDown(a);
                if (!v) v = Input.GetKeyDown(b);

                if (v)
                {
                    state = State.Down;

                    if (onClick != null)
                        onClick.Invoke(this);
                }
            }
            else if (state == State.Down)
            {
                // A release of either key returns the state to Up, even while the other key is
                // still held.
                bool v = Input.GetKeyUp(a);
                if (!v) v = Input.GetKeyUp(b);

                if (v)
                {
                    state = State.Up;

                    if (onClick != null)
                        onClick.Invoke(this);
                }
            }
        }

        public override string ToString()
        {
            return string.Format("[WebKeyCodeDouble a={0}, b={1}, state={2}, onClick={3}]", a, b, state, onClick);
        }
    }

    public class WebGLController : MonoBehaviour
    {
        public UIPVPController pvp
        {
            get { return PhotonTool.pvp; }
        }

        public UIFightController ctrl
        {
            get { return PhotonTool.pvp.uimode.uictrl; }
        }

        bool value;
        List<WebKeyCode> execute = new List<WebKeyCode>();
        private void Awake()
        {
            // Only these two keys are polled by Update, in this order.
            execute.Add(new WebKeyCode(KeyCode.Space, Space_Jumping));
            execute.Add(new WebKeyCode(KeyCode.P, isLockCursor));
        }

        /// <summary>
        /// Flips value on each P press and logs it; the release does nothing.
        /// </summary>
        public void isLockCursor(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
            {
                value = !value;
                Debug.LogError("isLockCursor:" + value);
            }
        }

        void Update()
        {
            // The cursor is hidden and locked while the player can control and released otherwise;
            // this is reapplied every frame.
            if (pvp.GetCurState() == UIPVPController.State.CAN_CTRL)
            {
                Screen.showCursor = false;
                Screen.lockCursor = true;
            }
            else
            {
                Screen.showCursor = true;
                Screen.lockCursor = false;
            }

            if (ctrl != null)
            {
                // Shooting starts only for a living local player during a playing round, but
                // releasing the button always stops it, whatever the state.
                if (Input.GetMouseButtonDown(0))
                {
                    Fighting.FightPlayerData self = CombatTool.playerCache.GetSelf();
                    if (self != null && !self.isDead)
                    {
                        if (PhotonTool.roundState == RoundState.Playing)
                        {
                            ctrl.baseGroup.isShoot = true;
                            EventNotify.Broadcastmsg((ushort)FightEvent.KEY_ATTACK, true);
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    ctrl.baseGroup.isShoot = false;
                    EventNotify.Broadcastmsg((ushort)FightEvent.KEY_ATTACK, false);
                }

                // On a right-button press, if no sight is up or the weapon is SniperCombo, aim on
                // and upgraded aim off are broadcast. After that, Snipe and SuperSniper open the
                // scope mask with the current FOV type, SniperCombo broadcasts the aim pair a
                // second time, and all other weapons broadcast aim on.
                if (Input.GetMouseButtonDown(1))
                {
                    if (CombatTool.firstCache != null && CombatTool.firstCache.curWeaponItem != null)
                    {
                        FightRunData run = CombatTool.firstCache.curWeaponItem;
                        bool sniper = (LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.Snipe;
                        if (!ctrl.activeSight || (LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.SniperCombo)
                        {
                            EventNotify.Broadcastmsg((ushort)FightEvent.KEY_AIM, true);
                            EventNotify.Broadcastmsg((ushort)FightEvent.KEY_UPGAIM, false);
                        }
                        if (sniper || (LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.SuperSniper || (LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.SniperCombo)
                        {
                            if ((LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.SniperCombo)
                            {
                                EventNotify.Broadcastmsg((ushort)FightEvent.KEY_AIM, true);
                                EventNotify.Broadcastmsg((ushort)FightEvent.KEY_UPGAIM, false);
                            }
                            else
                            {
                                EventNotify.Broadcastmsg((ushort)FightEvent.OPEN_SIGHT_MASK, ctrl.gunsight.fovType);
                            }
                        }
                        else
                        {
                            EventNotify.Broadcastmsg((ushort)FightEvent.KEY_AIM, true);
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(1))
                {
                    // The release mirrors the press with aim off, and Snipe and SuperSniper close
                    // the mask with the EMPTY FOV type.
                    if (CombatTool.firstCache != null && CombatTool.firstCache.curWeaponItem != null)
                    {
                        FightRunData run = CombatTool.firstCache.curWeaponItem;
                        bool sniper = (LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.Snipe;
                        if (!ctrl.activeSight || (LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.SniperCombo)
                        {
                            EventNotify.Broadcastmsg((ushort)FightEvent.KEY_AIM, false);
                            EventNotify.Broadcastmsg((ushort)FightEvent.KEY_UPGAIM, false);
                        }
                        if (sniper || (LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.SuperSniper || (LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.SniperCombo)
                        {
                            if ((LogicType)(ushort)run.curForm.Primary.perf.logictype1 == LogicType.SniperCombo)
                            {
                                EventNotify.Broadcastmsg((ushort)FightEvent.KEY_AIM, false);
                                EventNotify.Broadcastmsg((ushort)FightEvent.KEY_UPGAIM, false);
                            }
                            else
                            {
                                ctrl.gunsight.CloseSightMask(PartGunSight.FOVType.EMPTY);
                            }
                        }
                        else
                        {
                            EventNotify.Broadcastmsg((ushort)FightEvent.KEY_AIM, false);
                        }
                    }
                }
            }

            // The count is read before the loop starts, and null entries are skipped.
            for (int i = execute.Count, count = 0; count < i; count++)
                if (execute[count] != null)
                    execute[count].Execute();
        }

        /// <summary>
        /// 显示战绩
        /// </summary>
        public void Tab_BattleInfo(WebKeyCode btn)
        {
            // Holding Tab shows the local results, and releasing it closes them through a B-button
            // click.
            if (btn.state == WebKeyCode.State.Down)
            {
                pvp.OpenFightResultFromLocal();
            }
            else if (btn.state == WebKeyCode.State.Up)
            {
                pvp.uimode.fightResult.BButton(EJoyBtnAct.Click);
            }
        }

        public void F2_Setting(WebKeyCode btn)
        {

        }

        public void R_Reload(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
                EventNotify.Broadcastmsg((ushort)FightEvent.KEY_RELOAD);
        }

        public void G_ThrowWpon(WebKeyCode btn)
        {
            // Throws the last normal weapon by its SID, but only if such a weapon is in the cache.
            if (btn.state == WebKeyCode.State.Down && CombatTool.firstCache != null && CombatTool.firstCache.lastNorWponItem != null)
                EventNotify.Broadcastmsg((ushort)FightEvent.THROW_WEAPON, CombatTool.firstCache.lastNorWponSID);
        }

        /// <summary>
        /// 释放技能
        /// </summary>
        public void F_UAVBuffer(WebKeyCode btn)
        {
            // Clicks the skill controller's root button, if it exists.
            if (btn.state == WebKeyCode.State.Down && ctrl.skillcontroller.root != null)
                ctrl.skillcontroller.OnClick(ctrl.skillcontroller.root);
        }

        public void Q_Quick(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
                EventNotify.Broadcastmsg((ushort)FightEvent.ENTER_QUICKBUY);
        }

        public void Ctrl_Crouch(WebKeyCode btn)
        {
            // KEY_CROUCH is broadcast on both press and release, and on release a false
            // inputCrouch is set to true first. Every call is logged, even when CombatTool.first
            // is null.
            if (CombatTool.first != null)
            {
                if (btn.state == WebKeyCode.State.Down)
                {
                    if (!CombatTool.firstFightCtrl.motor.inputCrouch)
                    {
                        CombatTool.firstFightCtrl.motor.inputCrouch = false;
                    }
                    EventNotify.Broadcastmsg((ushort)FightEvent.KEY_CROUCH);
                }
                else if (btn.state == WebKeyCode.State.Up)
                {
                    if (!CombatTool.firstFightCtrl.motor.inputCrouch)
                    {
                        CombatTool.firstFightCtrl.motor.inputCrouch = true;
                    }
                    EventNotify.Broadcastmsg((ushort)FightEvent.KEY_CROUCH);
                }
            }
            Debug.Log(string.Format("[Ctrl_Crouch WebKeyCode={0}]", btn));
        }

        public void Space_Jumping(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
                EventNotify.Broadcastmsg((ushort)FightEvent.KEY_JUMP);
        }

        public void Alpha1_ChangeWponToMain(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
            {
                // LimitManager can block weapon switching. GetWponByWponSoft returns -1 when no
                // weapon of that slot is held, and then nothing is sent. Keys 2 to 5 follow the
                // same steps for their own slots.
                if (!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_CurWpon))
                    return;

                PlayerWponCache cache = CombatTool.firstCache;
                int sid = cache.GetWponByWponSoft(WponSoft.Main);
                if (sid == -1) return;

                EventNotify.Broadcastmsg((ushort)FightEvent.CHANGE_WEAPON, sid);
            }
        }

        public void Alpha2_ChangeWponToSecondary(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
            {
                if (!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_CurWpon))
                    return;

                PlayerWponCache cache = CombatTool.firstCache;
                int sid = cache.GetWponByWponSoft(WponSoft.Secondary);
                if (sid == -1) return;

                EventNotify.Broadcastmsg((ushort)FightEvent.CHANGE_WEAPON, sid);
            }
        }

        public void Alpha3_ChangeWponToMelee(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
            {
                if (!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_CurWpon))
                    return;

                PlayerWponCache cache = CombatTool.firstCache;
                int sid = cache.GetWponByWponSoft(WponSoft.Melee);
                if (sid == -1) return;

                EventNotify.Broadcastmsg((ushort)FightEvent.CHANGE_WEAPON, sid);
            }
        }

        public void Alpha4_ChangeWponToThrow(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
            {
                if (!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_CurWpon))
                    return;

                PlayerWponCache cache = CombatTool.firstCache;
                int sid = cache.GetWponByWponSoft(WponSoft.Throw);
                if (sid == -1) return;

                EventNotify.Broadcastmsg((ushort)FightEvent.CHANGE_WEAPON, sid);
            }
        }

        public void Alpha5_ChangeWponToC4(WebKeyCode btn)
        {
            if (btn.state == WebKeyCode.State.Down)
            {
                if (!LimitManager.Instace.CheckAction(UIFightEvent.CTRL_CurWpon))
                    return;

                PlayerWponCache cache = CombatTool.firstCache;
                int sid = cache.GetWponByWponSoft(WponSoft.C4);
                if (sid == -1) return;

                EventNotify.Broadcastmsg((ushort)FightEvent.CHANGE_WEAPON, sid);
            }
        }
    }
}
