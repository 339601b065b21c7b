/*
 * Drives the in-match HUD controls. It wires each button part to a handler, listens for app and
 * mode notifications that refresh those buttons, and turns screen presses and joystick buttons
 * into EventNotify broadcasts such as jump, kneel, reload, weapon switches, pick-up and throws.
 * Init must run before OnUpdate does anything beyond counting jump time, and Clear releases every
 * notification Init subscribed. Each frame OnUpdate either moves the shoot button to the touch
 * point or snaps it back to its layout, and it repeats the shoot notification for as long as fire
 * is held. Many handlers return early when the local player's InfType is MonKiller.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat;
using Combat.Enum;
using Combat.Game;

public class UIFightController : VRMonoBehaviour ,IUIFightVRComponent
{
    /// <summary>
    /// 扔雷按钮
    /// </summary>
    public UIFight.Part.BtnGrenade btnGrenade;
    /// <summary>
    /// 拾取丢弃按钮
    /// </summary>
    public UIFight.Part.BtnPick btnPick;
    /// <summary>
    /// 换枪按钮
    /// </summary>
    public UIFight.Part.PartChangeGun changeGun;
    /// <summary>
    /// 左下角的那个按钮集合
    /// </summary>
    public UIFight.Part.PartControler baseGroup;
    /// <summary>
    /// 触摸移动 移动端用
    /// </summary>
    public UIFight.Part.PartTouchMobile touchMove;

    /// <summary>
    /// 光镜
    /// </summary>
    public UIFight.Part.PartGunSight gunsight;

    /// <summary>
    /// Shown only when a GetRedPacket notification arrives; it may be left unassigned, and that
    /// handler checks for null.
    /// </summary>
    public RedPacket redPacet;
    /// <summary>
    /// Placed beside the shoot button in Init, ticked every initialised frame and hidden on the
    /// TouchBabenFirst notification.
    /// </summary>
    protected PartAthShootTip shootTip = new PartAthShootTip();

    [HideInInspector]
    public UIFight.Part.PartSkillBtnController skillcontroller = new UIFight.Part.PartSkillBtnController();
    [HideInInspector]
    public UIFight.Part.PartPlayerSkillBtnManager playerSkillBtnManager = new UIFight.Part.PartPlayerSkillBtnManager();

    /// <summary>
    /// Until Init sets this, OnUpdate only advances _time and returns.
    /// </summary>
    protected bool isInit;

    /// <summary>
    /// Pick-up order sent with PickUpOrDiscarded; -1 means no order. Set by RefreshPickAndThrow and
    /// reset on reborn.
    /// </summary>
    protected int _orderID = -1;

    /// <summary>
    /// Set true on reborn and cleared by the first fire in RTButton, which then tells listeners
    /// through ChangeWeaponCallback.
    /// </summary>
    protected bool _canSelectPackge;

    /// <summary>
    /// Minimum seconds between accepted jump presses, compared against _time.
    /// </summary>
    protected float _jumpCoolTime = 0.5f;
    /// <summary>
    /// Seconds since the last accepted jump; grows every OnUpdate and is reset to 0 by an accepted
    /// BtnJump press.
    /// </summary>
    protected float _time;

    #region 机战ui 映射操作枚举
    /// <summary>
    /// ui 操作类型转换到机战枚举类型
    /// key:ui名字
    /// value:机战类型
    /// </summary>
    static Dictionary<string, int> mapUIOpToMultTripOpStr;
    #endregion 
    /// <summary>
    /// Order matters here: notifications are subscribed first, then each part gets its handler,
    /// isInit is set, and the skill controllers are initialised last.
    /// </summary>
    public virtual void Init()
    {
        // Every subscription here has a matching Release in Clear.
        EventNotify.Add((ushort)AppNotify.RefreshAllInterface, RefreshAllInterface);
        EventNotify.Add<bool>((ushort)AppNotify.RefreshBtnShoot, RefreshBtnShoot);
        EventNotify.Add<PickAndThrow, int, int>((ushort)AppNotify.OnRefreshPicAndThrow, RefreshPickAndThrow);
        EventNotify.Add<int, int>((ushort)AppNotify.RefreshBulletAddition, RefreshBulletAddition);
        EventNotify.Add((ushort)AppNotify.TouchBabenFirst, TouchBebanFirst);
        EventNotify.Add((ushort)AppNotify.GetRedPacket, GetRedPacket);
        ModeNotify.Add<object[]>(ModeEvent.RoundEnd, RoundEnd);

        // This first layout pass runs before the skill controllers are initialised; the pass at
        // the end repeats it for them.
        ResetPosition();

        btnGrenade.Init(new UIEventListener.VoidDelegate(GrenadeClick));
        btnPick.Init(new UIEventListener.VoidDelegate(PickClick));
        changeGun.Init(new UIEventListener.BoolDelegate(ChangeGunClick));
        baseGroup.Init(new UIEventListener.BoolDelegate(ControllerPress));
        touchMove.Init(CSUI.Core.UIManager.GetInstance().UICamera);
        gunsight.Init(new UIEventListener.VoidDelegate(GunSightClick));

        isInit = true;
        // Subscribed only after the parts are initialised, so a RefreshBtnPosition notification
        // cannot reach ResetPosition before the buttons have been set up.
        EventNotify.Add((ushort)AppNotify.RefreshBtnPosition, ResetPosition);

        if (baseGroup.btnShoot != null)
        {
            shootTip.Init(transform);
            //定位攻击按钮位置
            Vector3 position = baseGroup.btnShoot.transform.position;
            // The tip sits at the shoot button's world position plus (-80, 220, 0), which puts it
            // left of and above the button.
            position += new Vector3(-80, 220, 0);
            shootTip.SetPosition(position);
        }
        skillcontroller.Init(transform);
        playerSkillBtnManager.Init(transform);
        // Run again so the skill buttons, now initialised, are placed as well.
        ResetPosition();
    }

    public virtual void Clear()
    {
        // Releases every subscription Init made, including RefreshBtnPosition.
        EventNotify.Release((ushort)AppNotify.RefreshAllInterface, RefreshAllInterface);
        EventNotify.Release<bool>((ushort)AppNotify.RefreshBtnShoot, RefreshBtnShoot);
        EventNotify.Release<PickAndThrow, int, int>((ushort)AppNotify.OnRefreshPicAndThrow, RefreshPickAndThrow);
        EventNotify.Release<int, int>((ushort)AppNotify.RefreshBulletAddition, RefreshBulletAddition);
        EventNotify.Release((ushort)AppNotify.GetRedPacket, GetRedPacket);
        EventNotify.Release((ushort)AppNotify.TouchBabenFirst, TouchBebanFirst);
        EventNotify.Release((ushort)AppNotify.RefreshBtnPosition, ResetPosition);
        ModeNotify.Release<object[]>(ModeEvent.RoundEnd, RoundEnd);

        // The touch-move part is cleared only while a HudRoot instance still exists.
        if (HudRoot.Instance)
        {
            touchMove.Clear();
        }
        isInit = true;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public virtual void OnUpdate()
    {
        // Counted before the isInit check, so the jump cooldown runs even before Init.
        _time += Time.deltaTime;

        if (!isInit)
            return;
        if (null != playerSkillBtnManager)
        {
            playerSkillBtnManager.OnUpdate();
        }

        // The shoot button follows the touch point only in Normal VR mode, with the gyro-aim
        // setting on and the PVP state CAN_CTRL. Every other case calls RefreshPosition each
        // frame.
        if (VRManager._Mode == EVRMode.Normal)
        {
            //是否可以利用陀螺仪瞄准
            if (SystemSetStaticData.PlayerSetIsShoot
                && PhotonTool.pvp.GetCurState() == UIPVPController.State.CAN_CTRL)
            {
                if (CombatTool.first !=null && baseGroup.btnShoot !=null )
                {
                    // The cast result is used without a null check, so this path expects the first
                    // combat controller to be a FightController.
                    Combat.Controller.FightController fight = CombatTool.first as Combat.Controller.FightController;
                    Vector2 pos = fight.recoil.rotate.touchPosition;
                    // A zero touch point, a paused look manager or a round that is not Playing
                    // sends the button back to its layout position.
                    if (pos != Vector2.zero && !fight.lookMgr.pause && PhotonTool.roundState == RoundState.Playing)
                    {
                        // The clamp pins x to the right half of the screen, from 50% to 90% of its
                        // width. On a 1920 px screen that is 960 to 1728.
                        pos.x = Mathf.Clamp(pos.x, Screen.width * 0.5f, Screen.width * 0.9f);
                        baseGroup.btnShoot.transform.position = CSUI.Core.UIManager.GetInstance().UICamera.ScreenToWorldPoint(pos);
                    }
                    else
                    {
                        baseGroup.RefreshPosition();
                    }
                }
            }
            else
            {
                baseGroup.RefreshPosition();
            }
        }
        else
        {
            baseGroup.RefreshPosition();
        }

        // While isShoot stays true, Touch_Screen is broadcast every frame. RTButton broadcasts
        // only the release, so held fire depends on this repeat.
        if (baseGroup != null && baseGroup.isShoot)
        {
            EventNotify.Broadcastmsg((ushort)AppNotify.Touch_Screen, baseGroup.isShoot);
        }

        shootTip.Tick();
    }



    private void RoundEnd(object[] data)
    {
        // Each round end restores the default button layout.
        ResetPosition();
    }

    /// <summary>
    /// 刷新枪械与射击按钮是否开放
    /// </summary>
    public virtual void RefreshBtnShoot(bool active)
    {
        // Only the shoot button is toggled, and only when both the group and the button exist.
        if (baseGroup != null && baseGroup.btnShoot != null)
        {
            baseGroup.btnShoot.SetActive(active);
        }
    }

    public virtual void RefreshAllInterface()
    {
        // Puts the crouch button back to its squat sprite and turns the sight mask off.
        UISprite icon = baseGroup.btnDun.transform.FindChild("Sprite").GetComponent<UISprite>();
        icon.spriteName = "batt_6_icon_man_squat";

        if (gunsight != null)
        {
            gunsight.RefreshGunSightMask(false);
        }
    }


    public virtual void RefreshPickAndThrow(PickAndThrow state, int wponID, int orderID)
    {
        // The order is cleared to -1 only when the state is Null and the order matches the stored
        // one; any other event stores its orderID. With _orderID 5, (Null, 5) gives -1, (Null, 7)
        // gives 7, and a non-Null state with 7 gives 7.
        if (state == PickAndThrow.Null && orderID == _orderID)
        {
            _orderID = -1;
        }
        else
        {
            _orderID = orderID;
        }
        // The pick button's display is updated with the state and weapon id in every case.
        btnPick.SetData(state, wponID);
    }
    //触发剧情
    public void ClickSkill()
    {
        // ClickSkill and ClickSkill2 send the same message name and differ only in the integer
        // payload.
        Broadcast.BroadcastMsg.Instance.Broadcast<int>("ClickSkill", 2001);
    }

    //触发剧情
    public void ClickSkill2()
    {
        Broadcast.BroadcastMsg.Instance.Broadcast<int>("ClickSkill", 3001);
    }

    /// <summary>
    /// 重置技能按钮位置
    /// </summary>
    public void ResetPosition()
    {
        #region 还原部分按钮布局位置
        // Restores each direct child's position and scale from UIFight.UIDefault, looked up by the
        // child's name with its current value passed along.
        foreach (Transform t in transform)
        {
            if (null == t) continue;

            // While there is no pick data, the pick button keeps whatever position it has.
            if (t == btnPick.root.transform && btnPick.PickData == PickAndThrow.Null)
            {
                continue;
            }

            // Children of Part-Controller are reset one by one, and then the group itself is reset
            // below like any other child.
            if (t.name.Equals("Part-Controller"))
            {
                foreach (Transform ct in t)
                {
                    ct.localPosition = UIFight.UIDefault.GetLocalPosition(ct.name, ct.localPosition);
                    ct.localScale = UIFight.UIDefault.GetLocalScale(ct.name, ct.localScale);
                }
            }
            t.localPosition = UIFight.UIDefault.GetLocalPosition(t.name, t.localPosition);
            t.localScale = UIFight.UIDefault.GetLocalScale(t.name, t.localScale);
        }
        // Turns the walk icon back on, hides the sound icon and realigns the walk button with the
        // crouch button.
        ShowHideWalkIcon(false);
        if (null != baseGroup.btnDun)
        {
            UISprite icon = baseGroup.btnDun.transform.FindChild("Sprite").GetComponent<UISprite>();
            if (null != icon)
            {
                icon.spriteName = "batt_6_icon_man_squat";
            }
        }

        // Skill button positions are refreshed after the static layout has been restored.
        skillcontroller.RefreshPosition();
        playerSkillBtnManager.RefreshPosition();
        #endregion
    }

    private void RefreshBulletAddition(int itemID, int num)
    {
        // Adds ammunition to the current weapon's primary cartridge, capped at its sclipbnum. For
        // example, cartridge 25, num 10 and a cap of 30 give 30, while cartridge 10 and num 5 give
        // 15.
        if (CombatTool.firstCache.curWeaponItem != null)
        {
            Combat.Data.FightRunData itemData = CombatTool.firstCache.curWeaponItem;
            itemData.curForm.Primary.dyn.cartridge = (XorInt)Mathf.Min((int)itemData.curForm.Primary.dyn.cartridge + num, itemData.curForm.Primary.dyn.att.sclipbnum);
            // When the large ammo number is visible, it pops to 2.5 times its size and tweens back
            // to normal scale over 0.5 s.
            if (changeGun.bigNum.gameObject.activeSelf)
            {
                changeGun.bigNum.transform.localScale = Vector3.one * 2.5f;
                TweenScale.Begin(changeGun.bigNum.gameObject, 0.5f, Vector3.one);
            }
        }
    }

    private void TouchBebanFirst()
    {
        shootTip.Hide();
    }

    private void GetRedPacket()
    {
        if(redPacet != null)
            redPacet.Show();
    }

    private void GrenadeClick(GameObject go)
    {
        // Unlike most handlers in this class, this one tolerates a missing self-player record
        // before the MonKiller check.
        Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
        if (data != null && data.InfType == EInfType.MonKiller)
        {
            return;
        }
        //开始投掷
        EventNotify.Broadcastmsg((ushort)AppNotify.StartThrowGranade);
    }

    private void PickClick(GameObject go)
    {
        // Tapping the pick button runs the same pick/discard path as OpenFightReadyPanel.
        OpenFightReadyPanel();
    }

    private void ChangeGunClick(GameObject go, bool press)
    {
        //使用背包按钮
        if (PhotonTool.pvp.guide.OnGuideCombatByScript(GuideCallBackType.SelectWeapon)) { return; }
        // Before this switch, the guide may consume a weapon-select action and end the handler.
        // The cases are chosen by the pressed object's name; unknown names do nothing.
        switch (go.name)
        {
            case "BtnGunLeft":
                {
                    // Left and right switch weapons only on press. Releases are ignored.
                    if (press)
                    {
                        Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
                        if(data.InfType == EInfType.MonKiller)
                        {
                            return;
                        }
                        EventNotify.Broadcastmsg((ushort)AppNotify.PreviousGun);
                        EventNotify.Broadcastmsg((ushort)AppNotify.FightHideBeBanPanel);
                        if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
                        {
                            Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
                        }
                    }
                }
                break;
            case "BtnGunRight":
                {
                    if (press)
                    {
                        Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
                        if (data.InfType == EInfType.MonKiller)
                        {
                            return;
                        }
                        EventNotify.Broadcastmsg((ushort)AppNotify.NextGun);
                        EventNotify.Broadcastmsg((ushort)AppNotify.FightHideBeBanPanel);
                        if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
                        {
                            Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
                        }
                    }
                }
                break;
            case "BtnCurGun":
                {
                    // In an advanced guide scene the current-gun button does nothing, on press or
                    // release.
                    if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
                    {
                        return;
                    }
                    Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
                    if (data.InfType == EInfType.MonKiller)
                    {
                        return;
                    }
                    if (press)
                    {
                        // changeGun.time is stamped after every press and release below, so the
                        // 0.2 s window runs from the previous event. For example, a release at
                        // 10.10 followed by a press at 10.25 gives 0.15 and counts as a double
                        // tap, while a press at 10.40 opens the backpack instead.
                        if (Time.time - changeGun.time < 0.2f)
                        {
                            //EBreak玩法下不需要双击切换枪械
                            if (PhotonTool.lastRoomData.gameMode != "Gunking" || PhotonTool.lastRoomData.gameMode == "GkS")
                            {
                                // The double-tap switch to the last normal weapon fires in every
                                // game mode except Gunking.
                                EventNotify.Broadcastmsg((ushort)AppNotify.ChangeToWpon, Fighting.FightSkada.useWeapon.lastNorWponSID);
                            }
                        }
                        else
                        {
                            EventNotify.Broadcastmsg((ushort)AppNotify.ShowBackpack);
                        }
                    }
                    // These run on release as well as on press.
                    EventNotify.Broadcastmsg((ushort)AppNotify.FightHideBeBanPanel);
                    EventNotify.Broadcastmsg((ushort)AppNotify.ChangeWeaponCallback,false);
                    // The release also stamps the time, which is where the double-tap window is
                    // measured from.
                    changeGun.time = Time.time;
                }
                break;
            case "BtnDiscarded":
                {
                    // Switches straight to the last normal weapon on press, without the double-tap
                    // timing, and uses the same Gunking exclusion.
                    Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
                    if (data.InfType == EInfType.MonKiller)
                    {
                        return;
                    }
                    if (press)
                    {
                        if (PhotonTool.lastRoomData.gameMode != "Gunking" || PhotonTool.lastRoomData.gameMode == "GkS")
                        {
                            EventNotify.Broadcastmsg((ushort)AppNotify.ChangeToWpon, Fighting.FightSkada.useWeapon.lastNorWponSID);
                        }
                    }

                    EventNotify.Broadcastmsg((ushort)AppNotify.FightHideBeBanPanel);
                    EventNotify.Broadcastmsg((ushort)AppNotify.ChangeWeaponCallback, false);
                    changeGun.time = Time.time;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 开启光镜
    /// </summary>
    private void GunSightClick(GameObject go)
    {
        // BtnCloseField closes the mask to the EMPTY field of view and toggles the mask panel.
        // BtnSnipe asks for the full mask panel at the sight's current FOV type.
        string btnname = go.name;
        if (btnname == "BtnCloseField")
        {
            if (gunsight != null)
            {
                gunsight.CloseSightMask(global::UIFight.Part.PartGunSight.FOVType.EMPTY);
                EventNotify.Broadcastmsg((ushort)AppNotify.SetSightMaskPanelShowHide);
            }
        }
        else if (btnname == "BtnSnipe")
        {
            EventNotify.Broadcastmsg<global::UIFight.Part.PartGunSight.FOVType>((ushort)AppNotify.ShowAllSightMaskPanel, gunsight.fovType);

        }
    }

    private void ShowHideWalkIcon(bool activate)
    {
        // activate true shows the sound icon and hides the walk icon; false does the reverse. Each
        // icon is changed only if it is found.
        if (null != baseGroup.btnWalk)
        {
            UISprite icon = baseGroup.btnWalk.transform.FindChild("walkicon").GetComponent<UISprite>();
            if (null != icon)
            {
                icon.enabled = !activate;
            }

            UISprite soundicon = baseGroup.btnWalk.transform.FindChild("soundicon").GetComponent<UISprite>();
            if (null != soundicon)
            {
                soundicon.enabled = activate;
            }
            // The walk button's x is copied from the crouch button, while its y and z are kept.
            baseGroup.btnWalk.transform.localPosition
                = new Vector3(baseGroup.btnDun.transform.localPosition.x, baseGroup.btnWalk.transform.localPosition.y, baseGroup.btnWalk.transform.localPosition.z);
        }
    }

    /// <summary>
    /// 左下角按钮响应函数
    /// </summary>
    protected virtual void ControllerPress(GameObject go, bool press)
    {
        // Dun, Reload, Jump, Walk, QuickChange and Show act only on press. BtnShoot and BtnShoot2
        // handle both press and release.
        string btnname = go.name;

        if (press)
        {
            if (btnname == "BtnDun")
            {
                if (CombatTool.first != null)
                {
                    Combat.Controller.FightController fight = CombatTool.first as Combat.Controller.FightController;
                    // Crouch is refused inside the stand-and-jump limit area.
                    if (!fight.InStandAndJumpLimitArea)
                    {
                        EventNotify.Broadcastmsg((ushort)AppNotify.FightKneel);
                        UISprite icon = go.transform.FindChild("Sprite").GetComponent<UISprite>();
                        // The sprite is picked from inputCrouch as read right after the FightKneel
                        // broadcast: the stand sprite while crouching, and the squat sprite
                        // otherwise.
                        icon.spriteName = fight.motor.inputCrouch ? "batt_6_icon_man_stand" : "batt_6_icon_man_squat";
                        // When crouching while slow-walking, slow walk is toggled as well and the
                        // walk icon is updated to match.
                        if (fight.motor.inputCrouch && fight.motor.inputSlowWalk)
                        {
                            EventNotify.Broadcastmsg((ushort)AppNotify.FightSlowWalk);
                            ShowHideWalkIcon(fight.motor.inputSlowWalk);
                        }
                    }
                }
       
            }
            else if (btnname == "BtnReload")
            {
                EventNotify.Broadcastmsg((ushort)AppNotify.FightReload);
            }
            else if (btnname == "BtnJump")
            {
                // _time resets only when a press gets past this check. With a 0.5 s cooldown, a
                // press 0.3 s after the last accepted one is dropped and a press at 0.6 s goes
                // through. The reset comes before the limit-area check, so a press refused there
                // still starts a new cooldown.
                if (_time < _jumpCoolTime) return;
                _time = 0;
                if (CombatTool.first != null)
                {
                    Combat.Controller.FightController fight = CombatTool.first as Combat.Controller.FightController;
                    if (!fight.InStandAndJumpLimitArea)
                    {
                        EventNotify.Broadcastmsg((ushort)AppNotify.FightJump);
                        //默认按钮明
                        UISprite downicon = baseGroup.btnDun.transform.FindChild("Sprite").GetComponent<UISprite>();
                        // A jump resets the crouch icon to squat. The exception is Gost mode on
                        // team B, where the icon keeps following inputCrouch.
                        downicon.spriteName = "batt_6_icon_man_squat";
                        //model2b 降落保护伞 其他玩法不处理
                        if (PhotonTool.lastRoomData.gameMode == "Gost" && PhotonTool.round.selfTeam == FightTeam.TeamB)
                        {
                            //根据犯罪当前操作状态，来修改渲染跳跃按键
                            downicon.spriteName = fight.motor.inputCrouch ? "batt_6_icon_man_stand" : "batt_6_icon_man_squat"; //model2b 特殊处理->保持传递后状态
                        }
                    }
                }
            }
            else if (btnname == "BtnWalk")
            {
                if (CombatTool.first != null)
                {
                    // Standing up comes first when crouching; after that, slow walk is toggled and
                    // the walk icon follows inputSlowWalk.
                    Combat.Controller.FightController fight = CombatTool.first as Combat.Controller.FightController;
                    ///慢走后改变状态
                    if (fight.motor.inputCrouch)
                    {
                        EventNotify.Broadcastmsg((ushort)AppNotify.FightKneel);
                        UISprite icon = baseGroup.btnDun.transform.FindChild("Sprite").GetComponent<UISprite>();
                        icon.spriteName = fight.motor.inputCrouch ? "batt_6_icon_man_stand" : "batt_6_icon_man_squat";
                    }
                    EventNotify.Broadcastmsg((ushort)AppNotify.FightSlowWalk);
                    //是否显示走路的动画
                    ShowHideWalkIcon(fight.motor.inputSlowWalk);
                }
            }

            else if (btnname == "BtnQuickChange")
            {
                Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
                if (data != null && data.InfType == EInfType.MonKiller)
                {
                    return;
                }
                //快速切换武器玩家操作
                EventNotify.Broadcastmsg((ushort)AppNotify.QuickChangeWeapon);
            }
            else if (btnname == "BtnShow")
            {
                //笔记本看不到光镜bug修复
                if(!activeSight) EventNotify.Broadcastmsg((ushort)AppNotify.FightShowSightMask);               
            }
        }

        // Shoot press and release go through RTButton, so fire is still subject to its
        // joystick-type gate.
        if (btnname == "BtnShoot")
        {
            // While the sight is active, the same press or release is also passed to the sight's
            // HShoot.
            RTButton(press ? EJoyBtnAct.PressDown : EJoyBtnAct.PressUp);

            if (activeSight && gunsight != null)
            {
                gunsight.HShoot(press);
            }
            //StartTips
            if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
            {
                Broadcast.BroadcastMsg.Instance.Broadcast<bool>(MSG_GUIDE_STATE.GUIDE_GRENADE_CLICK_TIP.ToString(), press);
            }

        }
        else if (btnname == "BtnShoot2")
        {
            //投掷控制
            Combat.Data.FightRunData itemData = CombatTool.firstCache.curWeaponItem;
            // Fires when the sight is not active, or when the current weapon's primary logic type
            // is 12. Press and release are both forwarded to SetLookTimeScale.
            if (activeSight == false || ((itemData != null) && (itemData.curForm.Primary.perf.logictype == 12)))
            {
                EventNotify.Broadcastmsg<bool>((ushort)AppNotify.SetLookTimeScale, press);
                EventNotify.Broadcastmsg<bool>((ushort)AppNotify.ChangeWeaponCallback, false);
            }
        }

    }

    /// <summary>
    /// 激活光镜
    /// </summary>
    public bool activeSight
    {
        // False whenever no sight part is assigned.
        get { return (gunsight != null) && (gunsight.activeSight); }
    }

    public virtual void OnSelfReborn()
    {
        // Resets the pick order and reopens package selection, then broadcasts
        // ChangeWeaponCallback true.
        _orderID = -1;
        _canSelectPackge = true;
        Fighting.FightPlayerData _mPlayerData = Fighting.FightPlayerDataManager.Inst.GetSelf();

        EventNotify.Broadcastmsg<bool>((ushort)AppNotify.ChangeWeaponCallback, _canSelectPackge);
   
    }

    public virtual void OnSelfDie()
    {
        ///重置按钮样式
        if (null != baseGroup.btnDun)
        {
            // Puts the crouch and walk icons back to their default look and broadcasts
            // ChangeWeaponCallback false.
            UISprite icon = baseGroup.btnDun.transform.FindChild("Sprite").GetComponent<UISprite>();
            if (null != icon)
            {
                icon.spriteName = "batt_6_icon_man_squat";
            }
        }
        /// 重置走姿icon
        ShowHideWalkIcon(false);

        EventNotify.Broadcastmsg<bool>((ushort)AppNotify.ChangeWeaponCallback, false);
    }


    /// <summary>
    /// 摇杆跳跃（与按钮b摇杆跳跃作用相同）
    /// </summary>
    public override void AButton(EJoyBtnAct joyAct)
    {
        // Jump from this button applies only to the Normal joystick type, and only on Down.
        if (VRManager._JoyType != EJoyType.Normal) return;
        if (joyAct == EJoyBtnAct.Down)
        {          
            EventNotify.Broadcastmsg((ushort)AppNotify.FightJump);
        }
    }

    /// <summary>
    /// 摇杆蹲伏（与按钮蹲起样式一致）
    /// </summary>
    public override void BButton(EJoyBtnAct joyAct)
    {
        // Crouch from this button has the same joystick-type gate as AButton. Unlike the screen
        // button, it does not change the icon.
        if (VRManager._JoyType != EJoyType.Normal) return;
        if (joyAct == EJoyBtnAct.Down)
        {
            EventNotify.Broadcastmsg((ushort)AppNotify.FightKneel);
        }
    }

    /// <summary>
    /// 换弹
    /// </summary>
    public override void XButton(EJoyBtnAct joyAct)
    {
        // Reload has no joystick-type gate.
        if (joyAct == EJoyBtnAct.Down)
        {
            EventNotify.Broadcastmsg((ushort)AppNotify.FightReload);
        }
    }

    /// <summary>
    /// 拾取枪械
    /// </summary>
    public override void YButton(EJoyBtnAct joyAct)
    {
        if (joyAct == EJoyBtnAct.Down)
        {
            // Picks up or discards only while the pick button is showing.
            if (btnPick.IsShowing())
            {
                Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
                if (data.InfType == EInfType.MonKiller)
                {
                    // This return also skips the fight-ready panel below.
                    return;
                }
                EventNotify.Broadcastmsg((ushort)AppNotify.PickUpOrDiscarded, _orderID);
            }

            // The fight-ready window opens whenever the PVP UI allows package selection, whether
            // or not a pick happened.
            if (PhotonTool.pvp.uibase.GetCanSelectPackge())
            {
                CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winFightReadyPanel);
            }
          
        }
    }

    /// <summary>
    /// 打开武器页签
    /// </summary>
    private void OpenFightReadyPanel()
    {
      
        // The guide may consume the tap on the pick button root first. Otherwise the stored pick
        // order is sent with PickUpOrDiscarded.
        if (PhotonTool.pvp.guide.OnGuideCombatUI(btnPick.root)) { return; }
        Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
        if (data.InfType == EInfType.MonKiller)
        {
            return;
        }
        EventNotify.Broadcastmsg((ushort)AppNotify.PickUpOrDiscarded, _orderID);
    }

    /// <summary>
    /// 切换下一把
    /// </summary>
    public override void RBButton(EJoyBtnAct joyAct)
    {
        if (joyAct == EJoyBtnAct.Down)
        {
            // Next weapon on Down, unless the self player is a MonKiller.
            Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
            if (data.InfType == EInfType.MonKiller)
            {
                return;
            }
            EventNotify.Broadcastmsg((ushort)AppNotify.NextGun);
        }
    }

    /// <summary>
    /// 切换上一把武器
    /// </summary>
    public override void LBButton(EJoyBtnAct joyAct)
    {
        if (joyAct == EJoyBtnAct.Down)
        {
            Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
            if (data.InfType == EInfType.MonKiller)
            {
                return;
            }
            EventNotify.Broadcastmsg((ushort)AppNotify.PreviousGun);
        }
    }

    /// <summary>
    /// 射击 默认
    /// </summary>
    public override void OKMoJingBtn(EJoyBtnAct actType)
    {
        // Sets the fire state and broadcasts it at once for both press and release, with no
        // joystick-type gate.
        baseGroup.isShoot = actType == EJoyBtnAct.PressDown;
        EventNotify.Broadcastmsg((ushort)AppNotify.Touch_Screen, baseGroup.isShoot);
    }

    /// <summary>
    /// 开镜 默认
    /// </summary>
    public override void CancelMoJingBtn(EJoyBtnAct actType)
    {
    }

    /// <summary>
    /// 右摇杆射击
    /// </summary>
    public override void RTButton(EJoyBtnAct actType)
    {
        // Fire is handled only for the Normal joystick type.
        if (VRManager._JoyType == EJoyType.Normal)
        {
            if (_canSelectPackge)
            {
                // The first fire after reborn closes package selection. In an advanced guide scene
                // the flag is put back to true and nothing is broadcast, so the next fire tries
                // again.
                _canSelectPackge = false;
                if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
                {
                    _canSelectPackge = true;
                }
                else
                {
                    EventNotify.Broadcastmsg<bool>((ushort)AppNotify.ChangeWeaponCallback, _canSelectPackge);
                }
               
            }
            baseGroup.isShoot = actType == EJoyBtnAct.PressDown;
            Debug.LogError("baseGroup.isShoot--------------" + baseGroup.isShoot);
            // Only the release is broadcast here; while isShoot stays true, OnUpdate broadcasts it
            // every frame.
            if (actType == EJoyBtnAct.PressUp)
            {
                EventNotify.Broadcastmsg((ushort)AppNotify.Touch_Screen, baseGroup.isShoot);
            }
        }
    }

    public override void CroTopBtn(EJoyBtnAct actType)
    {
    }

    /// <summary>
    /// 右摇杆投掷
    /// </summary>
    public override void CroDownBtn(EJoyBtnAct actType)
    {
        if (actType == EJoyBtnAct.Down)
        {
            // Throw start on Down, with the same MonKiller gate as the grenade button.
            Fighting.FightPlayerData data = Fighting.FightPlayerDataManager.Inst.GetSelf();
            if (data.InfType == EInfType.MonKiller)
            {
                return;
            }
            EventNotify.Broadcastmsg((ushort)AppNotify.StartThrowGranade);
        }
    }

    public override void CroRightBtn(EJoyBtnAct actType)
    {
    }

    public override void CroLeftBtn(EJoyBtnAct actType)
    {
    }

    /// <summary>
    /// 移动时左摇杆加摇
    /// </summary>
    public override void LTButton(EJoyBtnAct actType)
    {
        // Run is broadcast on Down only.
        if (actType == EJoyBtnAct.Down)
        {
            EventNotify.Broadcastmsg((ushort)AppNotify.FightRun);
        }
    }

    public static GameObject Load(GameObject root)
    {
        // Loads the prefab from Resources, instantiates it and parents it under root. Init is not
        // called here.
        GameObject obj = Resources.Load("Hud/UIFightComponent/UIFightController", typeof(GameObject)) as GameObject;
        obj = UnityEngine.Object.Instantiate(obj) as GameObject;
        obj.transform.parent = root.transform;
        // The transform is reset after parenting so the instance sits at root's origin.
        ExpandTools.Reset(obj.transform);
        return obj;
    }
}
