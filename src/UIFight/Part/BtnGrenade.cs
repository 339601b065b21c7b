/*
 * Controls the grenade button of the fight HUD. Init wires the click, places the button and
 * subscribes to FT_SKADA_BTN_INIT, which PartAutoFire broadcasts on each toggle. Each such event
 * rereads the player's grenade cache and passes it to SetData. SetData shows the button only while
 * grenades remain and formats the count. In guide scenes, visibility moves to a highlight icon,
 * and advanced guide scenes also listen for guide broadcasts. Clear drops the event subscription.
 */
using UnityEngine;

namespace UIFight.Part
{
    [System.Serializable]
    public class BtnGrenade : PartBase
    {
		public GameObject root;
	
		public UILabel num;
		public UISprite icon;
        //新手引导 高亮图片
        public GameObject guideIconByGrenade;
        public GameObject upTipLab;
        public GameObject downTipLab;


        /// <summary>
        /// With no root assigned, Init returns early and no event is subscribed.
        /// </summary>
        public void Init(UIEventListener.VoidDelegate callback)
        {
            if (root == null)
                return;

            UIEventListener.Get(root).onClick = callback;
            root.transform.localPosition = LoadObjectAdaptivePosition(root.transform);

            EventNotify.Add((ushort)NotifyID.FT_SKADA_BTN_INIT, RefreshFightRunData);

            // The button is hidden in these modes, but the subscription above stays in place, so a
            // later SetData can show it again.
            if (PhotonTool.lastRoomData.gameMode == "Sa" || PhotonTool.lastRoomData.gameMode == "Pis"
                || PhotonTool.lastRoomData.gameMode == "Gun" || PhotonTool.lastRoomData.gameMode == "Gunking"
                || PhotonTool.lastRoomData.gameMode == "GkS" || PhotonTool.lastRoomData.gameMode == "Sn")
            {
                root.SetActive(false);
            }


            //新手引导进入的初始化
            if (GuideManager.Inst != null)
            {
                if (GuideManager.Inst.IsAdvancedGuideScene())
                {
                    //手雷高亮
                    Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_GUIDE_STATE.GUIDE_GRENADE_EFFECT.ToString());
                    Broadcast.BroadcastMsg.Instance.AddListener<bool>(MSG_GUIDE_STATE.GUIDE_GRENADE_EFFECT.ToString(), this.OnGrenadeEffectChange);

                    Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_GUIDE_STATE.GUIDE_GRENADE_CLICK_TIP.ToString());
                    Broadcast.BroadcastMsg.Instance.AddListener<bool>(MSG_GUIDE_STATE.GUIDE_GRENADE_CLICK_TIP.ToString(), this.OnUpdateClickTip);
                }
            }
        }

        public override void Clear()
        {
            EventNotify.Release((ushort)NotifyID.FT_SKADA_BTN_INIT, RefreshFightRunData);
        }
        

        public void SetData(Combat.Data.FightRunData data)
        {
            if (data == null)
            {
                num.text = string.Empty;
                icon.spriteName = string.Empty;
                root.SetActive(false);
            }
            else
            {
                //新手引导的时候特殊处理
                if (GuideManager.Inst != null && (GuideManager.Inst.IsGuideScene() || GuideManager.Inst.IsAdvancedGuideScene()))
                {
                    root.SetActive(false);
                    guideIconByGrenade.SetActive(true);

                    // In the guide, running out of grenades signals that the guide step is
                    // finished.
                    if (data.curForm.Primary.dyn.leaveCartridge == 0)
                    {
                        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
                    }
                }
                else
                {
                    root.SetActive(data.curForm.Primary.dyn.leaveCartridge > 0);
                }
                
                // A count above the clip size shows the clip size plus the extra in green NGUI
                // color markup. For example, a clip of 2 with 5 left shows "2" and a green "+3".
                if (data.curForm.Primary.dyn.leaveCartridge > data.curForm.Primary.attr.iniclipnum)
                {
                    num.text = string.Format("{0}[0cff00]+{1}[-]", data.curForm.Primary.attr.iniclipnum, data.curForm.Primary.dyn.leaveCartridge - data.curForm.Primary.attr.iniclipnum);
                }
                else
                {
                    num.text = string.Format("{0}",data.curForm.Primary.dyn.leaveCartridge);
                }
                SetSpriteAtlasAndImage(icon, data.curForm.ui.spriteid);

                // Shrinks the icon to 60% of the size it has after the sprite is assigned.
                icon.width = (int)(icon.width * 0.6f);
                icon.height = (int)(icon.height * 0.6f);
            }
        }
        
        
        void RefreshFightRunData()
        {
			Combat.Data.PlayerWponCache w = Combat.CombatTool.firstCache;
			if (w == null)
                return;

            if (PhotonTool.lastRoomData.gameMode == "Gr")
            {
                // In "Gr" mode the grenade count is forced to 999 before display.
                w.lastGrenadeItem.curForm.Primary.dyn.leaveCartridge = (XorInt)999;
            }

            // Hides the button when no grenade is tracked. SetData still runs afterwards and sets
            // visibility again from the cartridge count.
            if (w.lastGrenadeSID <= 0)
            {
                root.SetActive(false);
            }

			SetData(w.lastGrenadeItem);
        }

        //手雷高亮
        private void OnGrenadeEffectChange(bool value)
        {
            if (guideIconByGrenade != null)
            {
                guideIconByGrenade.SetActive(value);
            }
        }

        private void OnUpdateClickTip(bool value)
        {
            // Runs only while the guide still allows the grenade tip. Once the down tip is shown,
            // isShowGrenade is cleared, so the sound and the tip switch happen only once.
            if (GuideManager.Inst != null && !GuideManager.Inst.isShowGrenade)
                return;

            if (upTipLab != null)
                upTipLab.SetActive(!value);

            if (downTipLab != null)
            {
                if (value)
                {
                    GuideManager.Inst.isShowGrenade = false;
                    GTool.PlaySoundByPath("guide_adv_8", 1);
                }
                downTipLab.SetActive(value);
            }
        }
    }
}
