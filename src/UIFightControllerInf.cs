/*
 * Fight controls for a mode with one spell button on a 20-second cooldown. Init wires the
 * notification that refreshes the interface, the base button group, the spell button and touch
 * movement, then marks the controller initialized. A spell click or an LT press starts the
 * cooldown, and Clear ends it. The LB, RB and cross-direction button overrides do nothing in this
 * mode. BtnSpell places and scales its button for the screen and drives a timer that fills the
 * cooldown sprite and countdown label.
 */
using UIFight.Part;
using UnityEngine;

public class UIFightControllerInf : UIFightController
{
    public UIFightControllerInf.BtnSpell spell;

    public override void Init()
    {
        EventNotify.Add( (ushort) 38, new Callback(((UIFightController) this).RefreshAllInterface) );
        this.baseGroup.Init(new UIEventListener.BoolDelegate(this.ControllerPress));
        this.spell.Init(new UIEventListener.VoidDelegate(this.OnSpellClick));
        this.touchMove.Init(CSUI.Core.UIManager.GetInstance().UICamera);
        this.isInit = true;
    }

    public override void Clear()
    {
        this.spell.Clear();
    }

    protected void OnSpellClick(GameObject go)
    {
        this.spell.StartCD(20f);
    }

    protected override void ControllerPress(GameObject go, bool press)
    {
        base.ControllerPress(go, press);
    }

    public override void RefreshAllInterface()
    {
        // Expects a child named Sprite under btnDun. Its icon is set to the squat sprite on every
        // refresh.
        UISprite component = this.baseGroup.btnDun.transform.FindChild("Sprite").GetComponent<UISprite>();
        component.spriteName = "batt_6_icon_man_squat";
    }

    public override void LBButton(EJoyBtnAct joyAct)
    {
    }

    public override void RBButton(EJoyBtnAct joyAct)
    {
    }

    public override void CroDownBtn(EJoyBtnAct actType)
    {
    }

    public override void CroLeftBtn(EJoyBtnAct actType)
    {
    }

    public override void CroRightBtn(EJoyBtnAct actType)
    {
    }

    public override void CroTopBtn(EJoyBtnAct actType)
    {
    }

    public override void LTButton(EJoyBtnAct actType)
    {
        // Only the press-down action starts the cooldown. Other joystick actions are ignored.
        if (actType != EJoyBtnAct.DOWN)
            return;
        this.spell.StartCD(20f);
    }

    public static GameObject Load(GameObject root)
    {
        GameObject original = Resources.Load("Hud/UIFightComponent/UIFightControllerInf", typeof(GameObject)) as GameObject;
        GameObject gameObject = Object.Instantiate((Object) original) as GameObject;
        gameObject.transform.parent = root.transform;
        ExpandTools.Reset(gameObject.transform);
        return gameObject;
    }

    [System.Serializable]
    public class BtnSpell : PartBase
    {
        public const int TIME_CD = 20;
        /// <summary>
        /// A non-null callback on this timer marks a cooldown in progress.
        /// </summary>
        private TimerSystem.Timer timer;
        public GameObject root;
        public UISprite cdSpr;
        public UILabel label;

        public void Init(UIEventListener.VoidDelegate clickCallback)
        {
            UIEventListener.Get(this.root).onClick = clickCallback;
            this.timer = new TimerSystem.Timer();
            this.cdSpr.fillAmount = 0.0f;
            Vector3 localPosition = this.root.transform.localPosition;
            // Keeps the button's offset from the point (320, -320) in proportion to the UI scale.
            // The x distance is scaled by Scale squared and the y distance by Scale, so with Scale
            // 0.5 a position of (200, -200) becomes (290, -260).
            localPosition.x = 320f - (320f - localPosition.x) * UIAdaption.UIAdaption.Scale * UIAdaption.UIAdaption.Scale;
            localPosition.y = (float) ((320.0 + localPosition.y) * (double) UIAdaption.UIAdaption.Scale - 320.0);
            this.root.transform.localPosition = localPosition;
            this.root.transform.localScale = Vector3.one * UIAdaption.UIAdaption.Scale;
        }

        public void StartCD(float time)
        {
            // While a cooldown runs, further starts are ignored, so the broadcast below happens
            // once per cooldown.
            if (this.timer.callback != null)
                return;
            this.timer.Reset();
            // The cooldown lasts 20000 ms, with a tick every 50 ms updating the display.
            this.timer.lifeTime = 20000;
            this.timer.interval = 50;
            this.timer.callback = new Callback(this.CDFinish);
            this.timer.intervalCallback = new Callback<int>(this.CDInterval);
            TimerSystem.Inst.AddTimer(this.timer);
            ModeNotify.Broadcastmsg<Combat.Game.SpellType>((Combat.Game.ModeEvent)(byte)13, Combat.Game.SpellType.INF_Speed);
        }

        public void CDInterval(int delta)
        {
            // With 15999 ms left of 20000, the sprite fill is about 0.8. The label gets 15 whole
            // seconds, since the integer division truncates.
            this.cdSpr.fillAmount = this.timer.surplusTime * 1f / this.timer.lifeTime;
            this.label.text = S2DateTime(this.timer.surplusTime / 1000);
        }

        public void CDFinish()
        {
            // Clearing the callback lets StartCD begin a new cooldown.
            this.timer.callback = null;
            TimerSystem.Inst.Remove(this.timer);
            this.cdSpr.fillAmount = 0.0f;
            this.label.text = string.Empty;
        }

        public override void Clear()
        {
            this.CDFinish();
        }
    }

}
