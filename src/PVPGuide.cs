/*
 * Connects the guide engine to the pvp fight UI. Init stores the UIPVPController and hides fight
 * controls according to the kind of guide scene. It then creates the sniper and grenade tip
 * helpers, which share this object's guideText, and adds the occupy tip in "Occ" mode.
 * RefreshFightRunData listens for NotifyEvent.Other and sends each event to the right helper by
 * game mode and weapon subclass. The remaining members are called by the guide flow to toggle
 * single controls one by one, to answer whether a control should show, and to relay crosshair
 * colour as guide broadcasts. Init must run first, because every member reads pvp.
 */
using UnityEngine;
using Combat.Data;
using CSUI.Core;
using Photon;

/*
 * 因为数据层同时用于pvp和引导，所以引导的引导组件相关组件和逻辑放在PvpGuide.cs中
 */

/*
 * 负责引导引擎和pvp的数据接口
 * 引导使用pvp的数据和接口，只需要提供指定的数据/接口即可
 */
public class PVPGuide
{
    public Function<bool, Object> onGuide;
    UIPVPController pvp;

    //狙击枪射击
    public PvpSniperGuide PvpSniperGuide = null;
    //手雷的射击
    public PVPGrenadeGuide PVPGrenadeGuide = null;
    //区域争夺引导
    public PvpOccupyGuide PvpOccupyGuide = null;

    /// <summary>
    /// The tip label shared with the sniper and grenade helpers. It stays null until one of their
    /// ShowShootEffect calls loads it, so every reader checks it for null.
    /// </summary>
    public GuideText guideText;
    /// <summary>
    /// Starts true and is cleared by the first SniperFire callback, so only that first shot ends a
    /// guide step for this instance.
    /// </summary>
    private bool _isSniperShoot = true;
    private GameObject mGuideOccupyText;
    /// <summary>
    /// Last colour recorded by OnGetCrosshairColor, which updates it only in guide scenes;
    /// CrosshairIsRedColor reads it.
    /// </summary>
    private CrosshairColorType crosshairColorType;

    public void Init(UIPVPController pvp)
    {
        this.pvp = pvp;

        // The advanced check comes first, so a scene that reports both kinds gets only the
        // advanced hide set.
        if (GuideManager.Inst != null)
        {
            if (GuideManager.Inst.IsAdvancedGuideScene())
            {
                HideFightUIByAdvancedGuide();
            }
            else if (GuideManager.Inst.IsGuideScene())
            {
                HideAllFightUI();
            }
        }

        // Both helpers are created on every Init, whatever the game mode, because
        // RefreshFightRunData calls them by weapon subclass.
        PvpSniperGuide = new PvpSniperGuide();
        PVPGrenadeGuide = new PVPGrenadeGuide();
        PvpSniperGuide.Init(pvp,this);
        PVPGrenadeGuide.Init(pvp,this);

        // The occupy tip exists only in "Occ" mode, and RefreshFightRunData reaches PvpOccupyGuide
        // only in that mode.
        if (PhotonTool.lastRoomData.gameMode == "Occ")
        {
            InitOccupyGuide();
        }

        // Registers for NotifyEvent.Other; RefreshFightRunData releases it once the pvp root is destroyed.
        EventNotify.Add((ushort)NotifyEvent.Other, RefreshFightRunData);
    }

    void InitOccupyGuide()
    {
        // The field first holds the loaded prefab and is then replaced by its instance, so a
        // second call does nothing once it is set.
        if (mGuideOccupyText == null)
        {
            mGuideOccupyText = Resources.Load("Hud/Tip/GuideOccupyText", typeof(GameObject)) as GameObject;
            if (mGuideOccupyText != null)
            {
                mGuideOccupyText = Object.Instantiate(mGuideOccupyText) as GameObject;
                // The component's Start turns the object off, so the tip stays hidden until its
                // OnKillBuleTarget turns it on.
                PvpOccupyGuide = mGuideOccupyText.AddComponent<PvpOccupyGuide>();
                mGuideOccupyText.transform.parent = pvp.GetRoot().transform;
                mGuideOccupyText.transform.localScale = new Vector3(1, 1, 1);
                // Puts the tip 170 units above the origin of the pvp root.
                mGuideOccupyText.transform.localPosition = new Vector3(0, 170, 0);
            }
        }
    }

    void OnDestroy()
    {
        EventNotify.Release((ushort)NotifyEvent.Other, RefreshFightRunData);
    }

    public void OnUpdate()
    {
    }

    /// <summary>
    /// Handler for NotifyEvent.Other. Once the pvp root has been destroyed it unsubscribes itself
    /// and returns, so later events do not touch the torn-down fight UI.
    /// </summary>
    void RefreshFightRunData()
    {
        if (pvp.GetRoot() == null)
        {
            EventNotify.Release((ushort)NotifyEvent.Other, RefreshFightRunData);
            return;
        }
        //非引导界面才调用
        if (GuideManager.Inst.IsGuideRuning() == false)
        {
            // Routing works like this: in "Ath" mode the current weapon's subclass picks the
            // grenade tip, the sniper tip, or hides the icon; "Occ" goes to the occupy tip; other
            // modes do nothing.
            string gameMode = PhotonTool.lastRoomData.gameMode;
            if (gameMode.Equals("Ath"))
            {
                FightRunData curWeaponItem = Combat.CombatTool.firstCache.curWeaponItem;
                if (curWeaponItem != null)
                {
                    Equipui equip = EquipTool.GetEquipuiDataByEquip(curWeaponItem.baseID);
                    if (equip != null)
                    {
                        if (equip.subclass == 8)
                        {
                            //8 投掷物
                            PVPGrenadeGuide.OnKillBuleTarget();
                        }
                        else if (equip.subclass == 2)
                        {
                            //2 狙击枪
                            PvpSniperGuide.OnKillBuleTarget();
                        }
                        else
                        {
                            // Any other weapon class hides the shared guide icon, so a grenade or
                            // sniper tip does not stay on screen after a weapon switch.
                            pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(false);
                        }
                    }
                }
            }
            else if (gameMode.Equals("Occ"))
            {
                // PvpOccupyGuide is set only when InitOccupyGuide loaded its prefab in "Occ" mode.
                PvpOccupyGuide.OnKillBuleTarget();
            }
        }
    }

    /// <summary>
    /// Reflects the last colour stored in guide scenes; outside them the field keeps its previous
    /// value.
    /// </summary>
    public bool CrosshairIsRedColor()
    {
        return crosshairColorType == CrosshairColorType.Red;
    }

    /// <summary>
    /// Hide set for the basic guide scene. It turns off the bag, settings, minimap, crosshair,
    /// movement, action buttons, progress and team radar, so the guide can bring them back one at a
    /// time through the Show* methods.
    /// </summary>
    public void HideAllFightUI()
    {

        pvp.uibase.Bag.gameObject.SetActive(false);
        pvp.uibase.Bag.guideIconByBag.SetActive(false);

        pvp.uibase.btnSetting.SetActive(false);
        pvp.uibase.minmap.gameObject.SetActive(false);

        pvp.crosshair.gameObject.SetActive(false);

        //控制UI关闭
        pvp.uimode.uictrl.btnPick.root.SetActive(false);
        pvp.uimode.uictrl.btnGrenade.root.SetActive(false);
        pvp.uimode.uictrl.changeGun.root.SetActive(false);

        pvp.uimode.uictrl.baseGroup.btnDun.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnShoot.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnReload.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnJump.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnShow.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnQuickChange.SetActive(false);

        pvp.uimode.uictrl.touchMove.touchmoveObj.SetActive(false);
        pvp.uimode.uictrl.touchMove.touchfinger.SetActive(false);

        //玩家雷达、进度条
        pvp.uimode.progress.croot.SetActive(false);
        pvp.uimode.teamPlayer.croot.SetActive(false);

        pvp.uimode.uictrl.baseGroup.btnFire2.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnWalk.SetActive(false);
    }

    /// <summary>
    /// Hide set for the advanced guide scene. Unlike HideAllFightUI, it also hides ping, spectator
    /// view, kill feed, join and auto-fire, but leaves the bag and settings button visible.
    /// </summary>
    public void HideFightUIByAdvancedGuide()
    {
        pvp.uibase.ping.root.SetActive(false);
        pvp.uibase.obPerspective.root.SetActive(false);
        pvp.uibase.whokill.root.SetActive(false);
        pvp.uibase.join.root.gameObject.SetActive(false);
        pvp.uibase.autoFire.Root.SetActive(false);

        pvp.uibase.minmap.gameObject.SetActive(false);

        //控制UI关闭
        pvp.uimode.uictrl.changeGun.root.SetActive(false);

        pvp.crosshair.gameObject.SetActive(false);

        pvp.uimode.uictrl.btnPick.root.SetActive(false);
        pvp.uimode.uictrl.btnGrenade.root.SetActive(false);
        pvp.uimode.uictrl.changeGun.root.SetActive(false);

        pvp.uimode.uictrl.baseGroup.btnDun.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnShoot.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnFire2.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnShow.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnReload.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnJump.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnShow.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnQuickChange.SetActive(false);

        pvp.uimode.uictrl.touchMove.touchmoveObj.SetActive(false);
        pvp.uimode.uictrl.touchMove.touchfinger.SetActive(false);

        //玩家雷达、进度条
        pvp.uimode.progress.croot.SetActive(false);
        pvp.uimode.teamPlayer.croot.SetActive(false);

        pvp.uimode.uictrl.baseGroup.btnFire2.SetActive(false);
        pvp.uimode.uictrl.baseGroup.btnWalk.SetActive(false);
    }

    /// <summary>
    /// Hides the whole fight control root at once; the Show* methods turn it back on whenever they
    /// reveal a control.
    /// </summary>
    public void HideUIRoot()
    {
        PhotonTool.uiFight.ctrlRoot.SetActive(false);
    }

    public void ShowUIRoot()
    {
        PhotonTool.uiFight.ctrlRoot.SetActive(true);
    }

    public void ShowCrosshair()
    {
        pvp.crosshair.gameObject.SetActive(true);
    }

    public void ShowTouchMove(bool value)
    {
        pvp.uimode.uictrl.touchMove.touchmoveObj.SetActive(value);
        pvp.uimode.uictrl.touchMove.touchfinger.SetActive(value);
    }

    /// <summary>
    /// Hiding the shoot button also clears baseGroup.isShoot, so a fire state held when the button
    /// vanishes does not carry on.
    /// </summary>
    public void ShowFireBtn(bool value)
    {
        pvp.uimode.uictrl.baseGroup.btnShoot.SetActive(value);
        if (value == false)
        {
            pvp.uimode.uictrl.baseGroup.isShoot = false;
        }
    }

    public void ShowFireEffect(bool value)
    {
        // Showing any guided control first turns on ctrlRoot, because a child set active stays
        // invisible while its parent root is inactive.
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
        }
        pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(value);
    }

    public void ShowChangeGuns(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
            // The voice cue plays only when the control is shown, not when it is hidden.
            GTool.PlaySoundByPath("guide_adv_4");
        }
        // Visibility is handed to changeGun.ShowRootByGuide rather than set directly on its root.
        pvp.uimode.uictrl.changeGun.ShowRootByGuide(value);
    }

    public void ShowChangeSpecific(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
        }

        pvp.uimode.uictrl.baseGroup.btnFire2.SetActive(value);
        pvp.uimode.uictrl.baseGroup.guideIconByChangeWeaponModel.SetActive(value);
    }

    public void ShowPickBtn(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
        }
        pvp.uimode.uictrl.btnPick.root.SetActive(value);
    }

    /// <summary>
    /// 投掷手雷
    /// </summary>
    /// <param name="value"></param>
    public void ShowGrenadeBtn(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
            GTool.PlaySoundByPath("guide_adv_6");
        }
        pvp.uimode.uictrl.btnGrenade.root.SetActive(value);
    }

    /// <summary>
    /// 显示快速切换
    /// </summary>
    /// <param name="value"></param>
    public void ShowQuickChangeBtn(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
            GTool.PlaySoundByPath("guide_adv_11");
        }
        pvp.uimode.uictrl.baseGroup.btnQuickChange.SetActive(value);
    }

    public void ShowSquatBtn(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
        }
        pvp.uimode.uictrl.baseGroup.btnDun.SetActive(value);
    }

    public void ShowJumpBtn(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
        }
        pvp.uimode.uictrl.baseGroup.btnJump.SetActive(value);
    }

    public void ShowQuickChangeEffect(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
        }
        pvp.uimode.uictrl.baseGroup.guideIconByQuickChange.SetActive(value);
    }

    public void ShowGrenadeEffect(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
        }
        pvp.uimode.uictrl.btnGrenade.guideIconByGrenade.SetActive(value);
    }

    public void ShowBagEffect(bool value)
    {
        // Unlike most toggles here, this one does not turn ctrlRoot back on.
        if (value)
        {
            GTool.PlaySoundByPath("guide_adv_2");
        }
        pvp.uibase.Bag.guideIconByBag.SetActive(value);
    }

    /// <summary>
    /// 显示射击提示特效
    /// </summary>
    /// <param name="value"></param>
    public void ShowOtherFireEffect(bool value)
    {
        if (value)
        {
            PhotonTool.uiFight.ctrlRoot.SetActive(true);
        }

        // In advanced guide scenes, showing the fire tip also sets GuideManager.isShowGrenade and
        // plays a voice cue; hiding it leaves that flag as it is.
        if (value && GuideManager.Inst.IsAdvancedGuideScene())
        {
            GuideManager.Inst.isShowGrenade = true;
            GTool.PlaySoundByPath("guide_adv_7");
        }
        pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(value);
    }

    /// <summary>
    /// guideIcon is the same object the fire, sniper and grenade tips toggle, so this reports
    /// whether any of them is on screen.
    /// </summary>
    public bool isFireEffectShow()
    {
        return pvp.uimode.uictrl.baseGroup.guideIcon.GetActive();
    }    

    /// <summary>
    /// 脚本调取回调
    /// </summary>
    /// <param name="guideCallBackType"></param>
    /// <returns>
    /// 按钮显示控制
    /// true 显示
    /// false 隐藏
    /// </returns>
    public bool OnGuideCombatByScript(GuideCallBackType guideCallBackType)
    {
        // Outside guide scenes every callback type answers false. Inside them the answer is true,
        // except for PlayerMove and SkinChange, which ask GuideManager.
        if (GuideManager.Inst.IsGuideScene() == false)
        {
            return false;
        }

        if (GuideCallBackType.HideChangeBtn == guideCallBackType)
        {
            return true;
        }
        else if (guideCallBackType == GuideCallBackType.PlayerMove)
        {
            return GuideManager.Inst.IsOnlyMoveByBeforeAndAfter();
        }
        else if (guideCallBackType == GuideCallBackType.SkinChange)
        {
            return GuideManager.Inst.IsGuideRuning();
        }
        else if (guideCallBackType == GuideCallBackType.PickUpWeapon)
        {
            return true;
        }
        else if (guideCallBackType == GuideCallBackType.SelectWeapon)
        {
            return true;
        }
        else if (guideCallBackType == GuideCallBackType.SniperFire)
        {
            // Only the first SniperFire ends the running guide step, and later sniper shots just
            // return true. The flag is never set back in this class.
            if (_isSniperShoot)
            {
                _isSniperShoot = false;
                GuideManager.Inst.RunStepEnd();
            }
            return true;
        }
        return true;
    }

    /// <summary>
    /// 瞄准时的界面提示红色
    /// </summary>
    /// <param name="colorType"></param>
    public void OnGetCrosshairColor(CrosshairColorType colorType)
    {
        // Recorded and broadcast only in guide scenes: red sends the aim state, and any other
        // colour sends the move state.
        if (GuideManager.Inst.IsGuideScene())
        {
            crosshairColorType = colorType;
            if (colorType == CrosshairColorType.Red)
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(MSG_GUIDE_STATE.GUIDE_FIRE_BY_AIM_STATE.ToString());
            }
            else
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(MSG_GUIDE_STATE.GUIDE_FIRE_BY_MOVE_STATE.ToString());
            }
        }
    }

    /// <summary>
    /// 击中靶子的界面提示红色
    /// </summary>
    /// <param name="go"></param>
    /// <param name="colorType"></param>
    public void OnKillBuleTarget(GameObject go, CrosshairColorType colorType)
    {
        if (GuideManager.Inst.IsGuideScene())
        {
            if (colorType == CrosshairColorType.Red)
            {
                // The GuideMsgManager flag is cleared before the step ends, so only the first red
                // hit after it is set moves the guide forward.
                if (GuideManager.Inst.GuideMsgManager.isCrosshairChnageColor)
                {
                    GuideManager.Inst.GuideMsgManager.isCrosshairChnageColor = false;
                    GuideManager.Inst.RunStepEnd();
                }

                // A hit with no target object still ends the step and broadcasts; only the effect
                // clean-up is skipped.
                if (go != null)
                {
                    BlueTargetHandle(go);
                }
                Broadcast.BroadcastMsg.Instance.Broadcast(MSG_GUIDE_STATE.GUIDE_FIRE_BY_AIM_STATE.ToString());
            }
            else
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(MSG_GUIDE_STATE.GUIDE_FIRE_BY_MOVE_STATE.ToString());
            }
        }
    }

    /// <summary>
    /// 控制UI界面的隐藏和显示
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public bool OnGuideCombatUI(Object obj)
    {
        // Outside guide scenes every object is reported hidden. With a null object the answer is
        // whether a guide is running. BtnShoot2 is shown, BtnPickGun ends the current step and is
        // hidden, and any other non-null object is hidden because the guide scene was already
        // established above.
        if (GuideManager.Inst.IsGuideScene() == false)
        {
            return false;
        }

        if (obj != null)
        {
            if (obj.name == "BtnShoot2")
            {
                return true;
            }
            else if (obj.name == "BtnPickGun")
            {
                if (GuideManager.Inst != null)
                {
                    GuideManager.Inst.RunStepEnd();
                }
                return false;
            }
            else if (obj && GuideManager.Inst.IsGuideScene())
            {
                return false;
            }
            else if (obj.name == "GuideInfo")
            {
                return false;
            }
        }
        else
        {
            return GuideManager.Inst.IsGuideRuning();
        }

        if (onGuide != null)
        {
            return onGuide(obj);
        }
        return true;
    }

    /// <summary>
    /// Only targets that carry an EffectPlayEnd are removed; any other object is left as it is.
    /// </summary>
    private void BlueTargetHandle(GameObject go)
    {
        EffectPlayEnd end = go.GetComponent<EffectPlayEnd>();
        if (end != null)
        {
            end.destroy();
        }
    }
}
