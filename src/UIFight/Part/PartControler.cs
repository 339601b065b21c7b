/*
 * Runs the combat buttons under root: shoot, reload, show, secondary fire and, in football, kick.
 * Init hides everything unless the VR mode is Normal. Otherwise it wires the press callback to
 * each child and lays them out through ResetPosition. It also subscribes to weapon-data,
 * controller-state and special-cooldown events and to guide broadcast messages.
 * RefreshFightRunData reads the first player's current weapon and sets button visibility, the
 * reload position and the icons from game mode, weapon category and logic type. It remembers the
 * weapon id in recordId so that isShoot is cleared when the weapon changes. ResetPosition
 * reapplies the layout and then refreshes, and it is rerun on FocusRefreshRoom events.
 */
using System;
using UnityEngine;
using Combat;
using Combat.Enum;
using Combat.Data;
using Broadcast;

namespace UIFight.Part {
    /// <summary>
    /// 乡村里左下角的按钮操作控制
    /// </summary>
    [Serializable]
    public class PartControler : PartBase {
        /// <summary>
        /// 上次使用的武器 ID
        /// </summary>
        [NonSerialized]
        public int recordId;
        public GameObject root;
        public GameObject btnDun;
        public GameObject btnWalk;
        public GameObject btnShoot;
        public GameObject btnReload;
        public GameObject btnJump;
        public GameObject btnQuickChange;
        public GameObject btnShow;
        public GameObject btnFire2;
        public GameObject guideIcon;
        /// <summary>
        /// 切换武器的时候，用于引导按钮类型的UI；
        /// </summary>
        public GameObject guideIconByChangeWeaponModel;
        /// <summary>
        /// 瞄准镜的时候，用于引导按钮类型的UI；
        /// </summary>
        public GameObject guideIconBySight;
        public UILabel guidePressUpLabel;
        public UILabel guidePressDownLabel;

        /// <summary>
        /// 核心对抗的快速切换引导特效
        /// </summary>
        public GameObject guideIconByQuickChange;
        /// <summary>
        /// 核心对抗的换枪
        /// </summary>
        public GameObject guideIconByChangeGun;
        /// <summary>是否持枪瞄准开火</summary>
        [NonSerialized]
        public bool isShoot = false;
        /// <summary>足球模式中的“踢球”按钮</summary>
        public GameObject btnSheetBall;

        /// <summary>
        /// Must run before any refresh. It resolves _fire2, fire2CD and the guide labels that later
        /// methods use.
        /// </summary>
        public void Init(UIEventListener.BoolDelegate pressCallback) {
            if(root == null) {
                return;
            }
            
            // In any VR mode other than Normal the buttons are hidden, and none of the listeners
            // below are registered.
            if (vrmode != EVRMode.Normal) {
                root.SetActive(false);
                return;
            }

            isShoot = false;

            foreach(Transform item in root.transform) {
                UIEventListener.Get(item.gameObject).onPress = pressCallback;
            }

            this.ResetPosition();
            EventNotify.Add((ushort)EventNotifyType.RefreshFightRunData, this.RefreshFightRunData);
            EventNotify.Add<bool>((ushort)EventNotifyType.ActiveControlerState, this.RefreshQuick);
            EventNotify.Add<float>((ushort)EventNotifyType.GunSpecialCDChanged, this.RefreshGunSpecialCD);

            // 持有瞄准镜的 引导特殊处理
            BroadcastMsg.Instance.ReleaseListener(ToolEnum.MSG_GUIDE_STATE.GUIDE_SIGHT_STATE_CHANGE_OTHER.ToString());
            // Each guide message is released right before its handler is added.
            BroadcastMsg.Instance.AddListener<bool>(ToolEnum.MSG_GUIDE_STATE.GUIDE_SIGHT_STATE_CHANGE_OTHER.ToString(), OnSightStateChange);
            // Quick-change and change-gun guide effects are listened for only in the advanced
            // guide scene.
            if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene()) {
                BroadcastMsg.Instance.ReleaseListener(ToolEnum.MSG_GUIDE_STATE.GUIDE_QUICK_CHANGE_EFFECT.ToString());
                BroadcastMsg.Instance.AddListener<System.Boolean>(ToolEnum.MSG_GUIDE_STATE.GUIDE_QUICK_CHANGE_EFFECT.ToString(), OnQuickChangeEffectChange);

                BroadcastMsg.Instance.ReleaseListener(ToolEnum.MSG_GUIDE_STATE.GUIDE_CHANGE_GUN_EFFECT.ToString());
                BroadcastMsg.Instance.AddListener<System.Boolean>(ToolEnum.MSG_GUIDE_STATE.GUIDE_CHANGE_GUN_EFFECT.ToString(), OnChangeGunEffectChange);
            }
            // Modes "GAth" and "Gtrb" start with the shoot button hidden. RefreshFightRunData then
            // decides it per weapon for those modes.
            if (PhotonTool.lastRoomData.gameMode == "GAth" || PhotonTool.lastRoomData.gameMode == "Gtrb")
            {
                this.btnShoot.SetActive(false);
            }

            EventNotify.Add((ushort)EventNotifyType.FocusRefreshRoom, ResetPosition);

            // 获取技能按钮
            if(this.btnFire2 != null) {
                // The secondary-fire button's sprite is kept for icon swaps. Its "WponAppendCD"
                // child becomes the cooldown overlay, hidden until RefreshGunSpecialCD reports a
                // value.
                this._fire2 = this.btnFire2.GetComponent<UISprite>();
                Transform tmp2 = btnFire2.transform.Find("WponAppendCD");
                if(tmp2 != null) {
                    this.fire2CD = tmp2.GetComponent<UISprite>();
                    tmp2.gameObject.SetActive(false);
                }
            }

            Transform tran = null;
            // The guide labels are looked up by path under root only when they were not assigned
            // on the component.
            if(guidePressUpLabel == null) {
                tran = this.root.transform.FindChild("Part-Controller/BtnShoot/GuideIcon/LabelFrame/upTipLab");
                if(tran != null) {
                    guidePressUpLabel = tran.GetComponent<UILabel>();
                }
            }
            if(guidePressDownLabel == null) {
                tran = this.root.transform.FindChild("Part-Controller/BtnShoot/GuideIcon/LabelFrame/downTipLab");
                if(tran != null) {
                    guidePressDownLabel = tran.GetComponent<UILabel>();
                }
            }
            if(PhotonTool.lastRoomData.gameMode == "Foot")
            {
                // The kick button is wired only in mode "Foot", because OnClick casts the combat
                // mode to the football mode.
                UIEventListener.Get(btnSheetBall).onClick = OnClick;
            }
        }

        public override void Clear() {
            EventNotify.Release((ushort)EventNotifyType.RefreshFightRunData, this.RefreshFightRunData);
        }

        public void RefreshQuick(bool active) {
        }

        UISprite fire2CD;
        /// <summary>
        /// v is a fill fraction. The overlay is visible above 0.002. fillAmount is updated for any
        /// positive v, so 0.5 shows half filled and 0.001 sets the fill but stays hidden.
        /// </summary>
        private void RefreshGunSpecialCD(float v) {
            if(this.fire2CD != null) {
                this.fire2CD.gameObject.SetActive(v > 0.002f);
                if(v > 0) {
                    this.fire2CD.fillAmount = v;
                }
            }
        }

        public override void RefreshPosition() {
            // Of all the buttons, only the shoot button is re-placed here. ResetPosition handles
            // every child.
            if(this.btnShoot != null) {
                this.btnShoot.transform.localPosition = LoadObjectAdaptivePosition(btnShoot.transform);
            }
        }

        /// <summary>
        /// 刷新显示数据
        /// </summary>
        public void RefreshFightRunData() {
            // A missing reload button makes the whole refresh a no-op.
            if(this.btnReload == null) {
                return;
            }

            PlayerWponCache first = CombatTool.firstCache;
            if(first == null) {
                return;
            }

            FightRunData tmp = first.curWeaponItem;
            // isShoot=true 会存在一定问题 例如发生弓弩切换时, 从第二武器切回来的时候, 会出现自动射击的情况
            if(PhotonTool.lastRoomData.gameMode == "GAth" || PhotonTool.lastRoomData.gameMode == "Gtrb" ||
                (PhotonTool.lastRoomData.gameMode == "Sa" && ProxyPlayer.Instance.AutoFire) ||	// 屠龙战
                (PhotonTool.IsInSingleMission() && ProxyPlayer.Instance.AutoFire) ||//单人关卡
                (PhotonTool.lastRoomData.gameMode == "Mpe" && ProxyPlayer.Instance.AutoFire) ||//多人单人关卡
                (PhotonTool.lastRoomData.gameMode == "Occ" && ProxyPlayer.Instance.AutoFire)
                ) {
                // This branch covers "GAth" and "Gtrb", plus "Sa", single missions, "Mpe" and
                // "Occ" when AutoFire is on. With no current weapon, the shoot button is hidden,
                // isShoot is cleared, and the rest of the refresh is skipped.
                if(tmp == null) {
                    isShoot = false;
                    this.btnShoot.SetActive(false);
                    return;
                }

                // Switching to a weapon with a different baseID clears isShoot.
                if(recordId != tmp.baseID) {
                    isShoot = false;
                }
                WponSoft wponSoft = (WponSoft)tmp.curForm.ui.weaponsoft;
                LogicType logicType = (LogicType)tmp.curForm.Primary.perf.logictype;
                // value first turns false for Main or Secondary non-sniper weapons. The mode
                // checks then decide: "Sa" forces false, "Mpe" sets true again for exactly that
                // case, and every other mode sets true. So the button is hidden only in "Sa".
                bool value = true;
                if(wponSoft == WponSoft.Main || wponSoft == WponSoft.Secondary) {
                    if(logicType != LogicType.Snipe && logicType != LogicType.SuperSniper) { //屠龙战,狙击枪、绝影快速开火状态、弓箭不显示
                        value = false;
                    }
                }
                if(PhotonTool.lastRoomData.gameMode == "Sa") { //屠龙战,不显示
                    value = false;
                } else if(PhotonTool.lastRoomData.gameMode == "Mpe") {//多人关卡
                    if(wponSoft == WponSoft.Main || wponSoft == WponSoft.Secondary) {
                        if(logicType != LogicType.Snipe && logicType != LogicType.SuperSniper) {
                            value = true;
                        }
                    }
                } else { //非屠龙战、多人关卡显示
                    value = true;
                }


                if(btnShoot) {
                    btnShoot.SetActive(value);
                }
            } else if(!GuideManager.Inst.IsGuideScene()) {
                btnShoot.SetActive(true);
            }


            if(tmp != null) {
                this.recordId = tmp.baseID;
                // Integer division keeps the digits above the millions, so baseID 3012345 gives
                // type 3.
                int type = tmp.baseID / 1000000;
                //新手引导-开枪按钮（幽灵光环）;
                if(GuideManager.Inst.IsGuideScene() || GuideManager.Inst.IsAdvancedGuideScene()) {
                    btnShow.SetActive(false);
                } else {
                    // Outside guide scenes the show button is hidden only for Monster weapons.
                    btnShow.SetActive(tmp.curForm.ui.weaponsoft != (int)WponSoft.Monster);
                }
                //配置器信息
                if(type == 3 || type == 2 || tmp.curForm.Primary.perf.logictype == (int)LogicType.SickLayer || tmp.curForm.Primary.perf.logictype == (int)LogicType.BowAndArrow) {
                    //若是近战，按钮右移
                    btnReload.transform.localPosition += Vector3.right * 10000;
                } else {
                    btnReload.transform.localPosition = LoadObjectAdaptivePosition(btnReload.transform);
                }

                // When the guide does not claim the button, fire2 is shown for weapons with more
                // than one unit in the current form or more than one form. Exceptions: in mode
                // "Sn" it is hidden for baseID 1030901, and in guide scenes it is hidden.
                if(!PhotonTool.pvp.guide.OnGuideCombatUI(this.btnFire2)) {
                    if(tmp.curForm.units.Length > 1 || tmp.FormCount > 1) {
                        if(PhotonTool.lastRoomData.gameMode == "Sn") {
                            //在雷神模式中，该按钮特殊处理
                            btnFire2.gameObject.SetActive(recordId == 1030901 ? false : true);//配置器特殊处理
                        } else if(GuideManager.Inst.IsGuideScene() || GuideManager.Inst.IsAdvancedGuideScene()) {
                            btnFire2.SetActive(false);
                        } else {
                            btnFire2.SetActive(true);
                        }
                    } else {
                        btnFire2.SetActive(false);
                    }
                }


                //换装开始
                string spriteName = "batt_6_btn_fire";
                // The shoot sprite is reset on every refresh, so a weapon without the special form
                // goes back to the default icon.
                if(tmp.curForm.form.id == 20126011) //雷神新装有个专用图标。
                {
                    spriteName = "batt_6_icon_leishenpt";
                }
                btnShoot.GetComponent<UISprite>().spriteName = spriteName;

                if(this._fire2 != null && tmp.curForm.units.Length > 1) {
                    string str = tmp.curForm.units[1].perf.specialicon;
                    // The second unit's specialicon names the fire2 image. "n" maps to an empty
                    // sprite name.
                    this._fire2.spriteName = str.Equals("n") ? string.Empty : str;
                }
                //换装结束
            }
        }

        UISprite _fire2 = null;

        /// <summary>
        /// For each child, BtnShoot's scale components are removed before layout and a new
        /// UIButtonScale is added afterwards. Its hover value is therefore the freshly laid-out
        /// scale, while pressed is a fixed 1.05.
        /// </summary>
        public void ResetPosition() {
            if(root == null) {
                return;
            }

            foreach(Transform tran in root.transform) {
                // 开火按钮特殊处理
                if(tran.name.Equals("BtnShoot")) {
                    var cm = tran.GetComponent<UIButtonScale>();
                    if(cm != null) {
                        UnityEngine.Object.Destroy(cm);
                    }
                    var ts = tran.GetComponent<TweenScale>();
                    if(ts != null) {
                        UnityEngine.Object.Destroy(ts);
                    }
                }

                tran.localPosition = UIDefault.GetLocalPosition(tran.name, tran.localPosition);
                tran.localScale = UIDefault.GetLocalScale(tran.name, tran.localScale);

                if(tran.name.Equals("BtnShoot")) {
                    var cm = tran.gameObject.AddComponent<UIButtonScale>();
                    cm.hover = tran.localScale;
                    cm.pressed = new Vector3(1.05F, 1.05F, 1.0F);
                }
            }
            // The refresh runs after layout because it may move reload again for melee, bow or
            // SickLayer weapons.
            this.RefreshFightRunData();
        }

        private void OnSightStateChange(bool value) {
            if(GuideManager.Inst.IsGuideRuning()) {
                // While a guide runs, the up tip shows when value is true and the down tip when it
                // is false.
                this.guidePressUpLabel.gameObject.SetActive(value);
                this.guidePressDownLabel.gameObject.SetActive(!value);
            }
        }

        /// <summary>
        /// The icon always sits one depth above its background: 46 over 45 when shown, 14 over 13
        /// otherwise.
        /// </summary>
        public void SetFire2(bool show) {
            if(show) {
                if(this._fire2 != null) {
                    this._fire2.depth = 46;
                }
                var tmp = btnFire2.transform.FindChild("Sprite-background").GetComponent<UISprite>();
                tmp.depth = 45;
            } else {
                if(this._fire2 != null) {
                    this._fire2.depth = 14;
                }
                var tmp = btnFire2.transform.FindChild("Sprite-background").GetComponent<UISprite>();
                tmp.depth = 13;
            }
        }

        /// <summary>快速切换特效状态改变事件</summary>
        private void OnQuickChangeEffectChange(bool value) {
            // The effect objects may be unassigned, so each is checked before toggling.
            if(this.guideIconByQuickChange != null)
                this.guideIconByQuickChange.SetActive(value);
        }

        /// <summary>换枪按钮特效状态改变事件</summary>
        private void OnChangeGunEffectChange(bool value) {
            if(this.guideIconByChangeGun != null)
                this.guideIconByChangeGun.SetActive(value);
        }

        /// <summary>前端发送Kicken,踢球按键事件</summary>
        public void OnClick(GameObject go)
    {
        (CombatManager.Inst.mode as Combat.Game.CombatModeFootball).SendBallShoot();
    }
    }
}
