/*
 * Shows the equipped weapon's ammo counts, icon and colored name on the change-gun panel. Init
 * wires one press callback to each direct child of root and places root from the adaptive layout.
 * It also subscribes to the RefreshFightRunData event. When that event fires, the first player's
 * cached weapon goes to SetData, which fills the labels or hides the panel. Init has to run before
 * any refresh event, because the subscription is made there.
 */
using System;
using UnityEngine;
using Combat;
using Combat.Data;
using Combat.Enum;

namespace UIFight.Part {
    [Serializable]
    public class PartChangeGun : PartBase {

        /// <summary> 计时器时间,这个时间没用了 </summary>
        [NonSerialized]
        public float time;
        public GameObject root;
        public UILabel minNum;
        public UILabel bigNum;
        public UISprite curGun;

        public UISprite leftbg, rightbg;
        public GameObject discardedbg;
        public UILabel gunValue;
        public UILabel gunName;
        public GameObject guideIcon;

        /// <summary>
        /// Without a root nothing is wired or subscribed, and the panel never refreshes.
        /// </summary>
        public void Init(UIEventListener.BoolDelegate callback) {
            if(root == null) {
                return;
            }

            // Guide scenes hide discardedbg whatever the language. Elsewhere it is shown only for
            // the viVn language.
            if(GuideManager.Inst.IsGuideScene()) {
                //新手引导场景应该去掉这个按钮
                discardedbg.SetActive(false);
            } else {
                if(LanguageManager.CurrentLanguage == Language.viVn) {
                    discardedbg.SetActive(true);
                } else {
                    discardedbg.SetActive(false);
                }
            }
            leftbg.enabled = false;
            rightbg.enabled = false;
            // Only direct children of root get the callback, not deeper descendants.
            foreach(Transform tran in root.transform) {
                UIEventListener.Get(tran.gameObject).onPress = callback;
            }
            this.root.transform.localPosition = LoadObjectAdaptivePosition(root.transform);
            EventNotify.Add((ushort)EventNotifyType.RefreshFightRunData, this.RefreshFightRunData);
            // In game mode "Gr" the panel starts hidden, and SetData keeps it hidden outside guide
            // scenes.
            if(PhotonTool.lastRoomData.gameMode == "Gr") {
                root.SetActive(false);
            }
        }

        public override void Clear() {
        }

        /**
        * @param data 武器使用的武器
        */
        public void SetData(FightRunData data) {
            // A null weapon hides the panel and blanks both counters and the icon.
            if(data == null) {
                root.SetActive(false);
                this.minNum.text = string.Empty;
                this.bigNum.text = string.Empty;
                this.curGun.spriteName = string.Empty;
                return;
            }
            // In either guide scene the guide's isShowChangeGun flag decides visibility,
            // overriding the "Gr" check.
            if(GuideManager.Inst.IsGuideScene() || GuideManager.Inst.IsAdvancedGuideScene()) {
                root.SetActive(GuideManager.Inst.isShowChangeGun);
            } else {
                root.SetActive(PhotonTool.lastRoomData.gameMode != "Gr");
            }
            int type = (int)data.curForm.Primary.dyn.cartridge;
            WponSoft wponSoft = (WponSoft)data.curForm.ui.weaponsoft;
            // Melee and Monster weapons show no ammo numbers at all.
            if(wponSoft == WponSoft.Melee || wponSoft == WponSoft.Monster) {
                this.minNum.text = string.Empty;
                this.bigNum.text = string.Empty;
            } else {
                // Bows show the reserve count in the big label, and SickLayer shows the loaded
                // count. In both cases the small label is empty.
                if(data.curForm.Primary.perf.logictype == (int)LogicType.BowAndArrow) {
                    minNum.text = string.Empty;
                    bigNum.text ="[ffde00]" + data.curForm.Primary.dyn.leaveCartridge.ToString() + "[-]";
                } else if(data.curForm.Primary.perf.logictype == (int)LogicType.SickLayer) {
                    minNum.text = string.Empty;
                    bigNum.text ="[ffde00]" + data.curForm.Primary.dyn.cartridge.ToString() + "[-]";
                } else {
                    // Other weapons show the loaded count big and the reserve as "/n". The reserve
                    // gets a color tag when it exceeds iniclipnum. Example: cartridge 30,
                    // leaveCartridge 120, iniclipnum 90 gives bigNum "[ffde00]30[-]" and minNum
                    // "/[0cff00]120[-]".
                    if(data.curForm.Primary.dyn.leaveCartridge > data.curForm.Primary.attr.iniclipnum) {
                        minNum.text = string.Format("/[0cff00]{0}[-]", data.curForm.Primary.dyn.leaveCartridge);
                    } else {
                        minNum.text = string.Format("/{0}", data.curForm.Primary.dyn.leaveCartridge);
                    }
                    bigNum.text ="[ffde00]" + data.curForm.Primary.dyn.cartridge.ToString() + "[-]";
                }
            }
            SetSpriteAtlasAndImage(this.curGun, data.curForm.ui.spriteid);
            UITools.SetMakePixelPerfect(this.curGun);
            // The 0.7 scale is applied after pixel-perfecting, so it is the last size change on
            // the icon.
            this.curGun.transform.localScale = Vector3.one * 0.7f;
            gunName.text = UITools.ChangeLblTextRGB(data.curForm.ui.quality, data.curForm.ui.name);
        }

        /// <summary>
        /// 刷新显示数据
        /// </summary>
        void RefreshFightRunData() {
            PlayerWponCache first = CombatTool.firstCache;
            if(first == null) {
                return;
            }

            // This panel uses lastNorWponItem, while PartControler reads curWeaponItem from the
            // same cache.
            FightRunData tmp = first.lastNorWponItem;

            this.SetData(tmp);
        }

        public void ShowRootByGuide(bool value)
        {
            // The root and its guide icon are switched together.
            root.SetActive(value);
            guideIcon.SetActive(value);
        }

    }

}
