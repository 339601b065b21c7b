/*
 * Drives the HUD for a bomb mode: Init subscribes handlers to EventNotify, and each handler reads
 * PhotonTool.round state (self team, bomb owner, install area, planter) to show or hide the
 * plant/defuse button, the progress bar, the bomb button, a location marker and a text-and-icon
 * prompt. The touch plant/defuse button, the safe mask and the LT gamepad button all lead to
 * ModeNotify SelfFixingBomb or InterruptFixingBomb broadcasts. Many widgets are hidden by moving
 * them 10000 units right rather than deactivating them, and later code tests for that exact
 * offset. Update runs a two-phase lerp animation on the bomb button, driven by the _animationAlpha
 * and _animationMove flags. In the advanced guide scene, GuideManager's isHaveC4 flag replaces the
 * network ownership checks.
 */
using System;
using System.Linq;
using Combat;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Other;
using Combat.Game;
using Fighting;
using UIFight;
using UIFight.Part;
using UnityEngine;
using CSUI.Core;

public class UIFightModeTRB : UIFightModeATH
{
    /// <summary>
    /// Countdown widget that stores its authored local position in Init and shows or hides itself
    /// by restoring that position or offsetting it 10000 units right; Init must run before
    /// SetActive, because oldposition is zero until then.
    /// </summary>
    [System.Serializable]
    public class BombCountDown {
        public GameObject root;
        public UILabel countdown;

        private UnityEngine.Vector3 oldposition;

        public void Init()
        {
            this.oldposition = root.transform.localPosition;
            this.SetActive(false);
        }

        public void SetData(int time)
        {
            // The localized format string receives time as its first format argument.
            this.countdown.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI3), time);
        }

        public void SetActive(bool isActive)
        {
            if (isActive)
            {
                this.root.transform.localPosition = this.oldposition;
            }
            else
            {
                this.root.transform.localPosition = this.oldposition + UnityEngine.Vector3.right * 10000;
            }
        }
    }

    /// <summary>
    /// Progress bar whose fill is the slider sprite's x scale; SetActive places the root at the
    /// fixed point (0, -180, 0) rather than at a stored position.
    /// </summary>
    [System.Serializable]
    public class C4Slider
    {
        public GameObject root;
        public UISprite slider;
        public UILabel label;

        public void SetData(float val, string content)
        {
            // Values under 0.01 are raised to 0.01, so the x scale never reaches zero or flips
            // negative; for example, -0.2 becomes 0.01, while 0.5 draws a half-width bar.
            if(val < 0.01f)
            {
                val = 0.01f;
            }
            this.slider.transform.localScale = new UnityEngine.Vector3(val, 1, 1);
        }

        public void SetActive(bool isActive)
        {
            root.transform.localPosition = isActive ? 
                UnityEngine.Vector3.up * -180 : 
                UnityEngine.Vector3.right * 10000;
        }
    }

    /// <summary>
    /// Holds the prompt label and icon plus the text shown to TeamA; until Content is set, the
    /// getter falls back to the FIGHT_TRB_NOFIND_C4 text, and setting Content also writes the label
    /// at once.
    /// </summary>
    [System.Serializable]
    public class C4_Prompt
    {
        public UISprite C4Icon;
        public UILabel Lbl;

        private string _content = null;

        public string Content
        {
            get {
                return _content == null ? LanguageManager.GetText(LanguageKey.FIGHT_TRB_NOFIND_C4) : _content;
            }
            set {
                _content = value;
                Lbl.text = _content;
            }
        }
    }

    /// <summary>
    /// Plant/defuse button. Its sprite depends on the local team, and its label depends either on
    /// the team (Refresh: TeamB gets UI1 text) or on an explicit type (SetData: 1 gets UI1 text).
    /// SetActive always ends with Refresh, so any label from SetData is replaced whenever
    /// visibility changes.
    /// </summary>
    [System.Serializable]
    public class InDisBomb : PartBase {
        public GameObject root;
        public UISprite Icon;
        public UILabel label;
        public GameObject guideTip;

        /// <summary>
        /// Set once the guide voice line has played, so later SetActive calls do not replay it;
        /// nothing in this class clears it.
        /// </summary>
        bool isPlayerSound;

        /// <summary>
        /// Registers the caller's press handler on the root and hides the button; in the advanced
        /// guide scene, the guide tip is also switched on.
        /// </summary>
        public void Init(UIEventListener.BoolDelegate press)
        {
            UIEventListener.Get(root).onPress = press;
            this.SetActive(false);
           #region 高级引导
            if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
            {
                guideTip.SetActive(true);
            }
            #endregion
        }

        public virtual void Refresh()
        {
            // MakePixelPerfect resizes the sprite to its new frame, so the earlier scale is saved
            // and restored to keep the authored size.
            UnityEngine.Vector3 temp = Icon.transform.localScale;
            this.Icon.spriteName = PhotonTool.round.selfTeam == FightTeam.TeamA ? "batt_6_p_boomdevice" : "batt_6_board_c4_white_s";
            this.Icon.MakePixelPerfect();
            Icon.transform.localScale = temp;
            label.text = PhotonTool.round.selfTeam == FightTeam.TeamB ? LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI1) : LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI2);
        }

        public override void RefreshPosition()
        {

            base.RefreshPosition();
        }

        public void SetData(int type)
        {
            UnityEngine.Vector3 temp = Icon.transform.localScale;
            this.Icon.spriteName = PhotonTool.round.selfTeam == FightTeam.TeamA ? "batt_6_p_boomdevice" : "batt_6_board_c4_white_s";
            this.Icon.MakePixelPerfect();
            Icon.transform.localScale = temp;
            label.text = type == 1 ? LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI1) : LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI2);
        }

        public void SetActive(bool isActive)
        {
            #region 高级引导
            // In the advanced guide scene, the caller's request is overridden completely: the
            // button is shown only while GuideManager says the player has the bomb.
            if(GuideManager.Inst != null)
            {
                if(GuideManager.Inst.IsAdvancedGuideScene())
                {
                    isActive = GuideManager.Inst.isHaveC4;
                }
            }
            #endregion
            root.SetActive(isActive);
            #region 高级引导
            if(GuideManager.Inst != null)
            {
                if(GuideManager.Inst.IsAdvancedGuideScene() && isActive && !isPlayerSound)
                {
                    isPlayerSound = true;
                    GTool.PlaySoundByPath("guide_adv_13");
                }
            }
            #endregion
            this.Refresh();
        }
    }
    /// <summary>
    /// Scene references assigned in the inspector; Init dereferences every one except c4location,
    /// which is null-checked where it is used.
    /// </summary>
    public BombCountDown countdown;
    public UISprite btnC4Bomb;
    public InDisBomb indisbomb;
    public C4Slider c4Slider;
    public GameObject c4location;
    public C4_Prompt Prompt;
    public UIButton safeMask;
    public override void Init(UnityEngine.GameObject ctrlRoot)
    {
        // ResetPosition applies the stored layout first, so that the _c4Pos captured at the end of
        // Init is the laid-out button position that the move animation returns to.
        base.Init(ctrlRoot);
        ResetPosition();
        countdown.Init();
        indisbomb.Init(OnInDisBomb);
        c4Slider.SetActive(false);
        ((Component)btnC4Bomb).gameObject.SetActive(false);
        UIEventListener.Get(((Component)btnC4Bomb).gameObject).onPress = OnPressC4Bomb;
        UIEventListener.Get(((Component)safeMask).gameObject).onClick = OnClickSafeMask;

        // These subscriptions are the only entry points from round logic; FightController_Sure and
        // ServerReborn both re-apply the layout through ResetPosition.
        EventNotify.Add<float>(EventID.TRB_C4Progress, RefreshC4Progress);
        EventNotify.Add(EventID.TRB_C4_Button, RefreshC4Buttom);
        EventNotify.Add<bool, int>(EventID.TRB_C4_OnArea, RefreshC4Area);
        EventNotify.Add<bool, int>(EventID.TRB_C4_CountDown, RefreshC4CountDown);
        EventNotify.Add<bool, FightTeam, UnityEngine.Vector3>(EventID.TRB_C4_Fall, C4FallOverGround);
        EventNotify.Add(EventID.FightController_Sure, ResetPosition);

        EventNotify.Add(EventID.ServerReborn, ResetPosition);
        // Add C4提示事件
        EventNotify.Add<int>(EventID.TRBC4PROMPT, ShowPromptC4);
        EventNotify.Add(EventID.TRBC4PROMPTOFF, FinishPrompt);
        EventNotify.Add<int>(EventID.TRBC4SETPROMPT, SetPrompt);

        _c4Pos = ((Component)btnC4Bomb).transform.localPosition;
        ((Component)Prompt.Lbl).transform.localPosition = Vector3.right * 10000;
        // With the Vietnamese language selected, the bomb location marker is drawn at half size.
        if(LanguageManager.CurrentLanguage == Language.viVn && c4location != null)
        {
            c4location.transform.localScale = Vector3.one * 0.5f;
        }
    }

    /// <summary>
    /// Runs every frame to advance the bomb button animation; it does nothing while neither
    /// animation flag is set.
    /// </summary>
    void Update()
    {
        C4AnimationUpdate();
    }

    /// <summary>
    /// _c4Pos is the rest position that the bomb button animates back to; ts1, ts2 and tp are read
    /// only by TweenPos.
    /// </summary>
    Vector3 _c4Pos;
    TweenAlpha ta;
    TweenScale ts1;
    TweenScale ts2;
    TweenPosition tp;

    /// <summary>
    /// Holds the timer that hides the prompt label, so that ShowPrompt can call Reset on a pending
    /// timer before scheduling a new one.
    /// </summary>
    TimerSystem.Timer _timer = null;

    #region Event
    /// <summary>
    /// On press, shows the safe mask, clears the local fighter's movement finger, and requests a
    /// plant (TeamB, only while C4InstallArea is -1) or a defuse (any other team, only once an area
    /// is set). On release, hides the mask, broadcasts an interrupt and sends TRBPacking with 0 to
    /// the server.
    /// </summary>
    protected void OnInDisBomb(UnityEngine.GameObject go, bool press)
    {
        if(press)
        {
            safeMask.gameObject.SetActive(true);
            FightController first = BasicController.Get(CombatTool.first.ID) as FightController;
            if (first != null) first.moveMgr.ClearFinger();
            if (PhotonTool.round.selfTeam == FightTeam.TeamB)
            {
                // 尝试安装C4包
                if(PhotonTool.round.C4InstallArea == -1)
                    ModeNotify.Broadcastmsg(ModeEvent.SelfFixingBomb, new object[]{ C4State.Install });
            }
            else
            {
                // 拆除C4包
                if(PhotonTool.round.C4InstallArea != -1)
                    ModeNotify.Broadcastmsg(ModeEvent.SelfFixingBomb, new object[] { C4State.Dismantle });
            }
            #region 高级引导
            if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
            {
                indisbomb.guideTip.SetActive(false);
            }
            #endregion
        }
        else
        {
            safeMask.gameObject.SetActive(false);
            ModeNotify.Broadcastmsg(ModeEvent.InterruptFixingBomb, true);
            #region 高级引导
            if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
            {
                indisbomb.guideTip.SetActive(true);
            }
            #endregion
            PhotonEventCall.SendToServer(GSOpCode.TRBPacking, 0);
        }
    }

    /// <summary>
    /// time is shared by OnPressC4Bomb and CroTopBtn, so a touch press and a jump press less than
    /// 0.2 s apart also count as a double press.
    /// </summary>
    float time = 0;
    protected void OnPressC4Bomb(UnityEngine.GameObject go, bool press)
    {
        if(press)
        {
            #region 高级引导
            if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
            {
                return;
            }
            #endregion
            // Presses at 10.00 and 10.15 broadcast C4PutDown, while presses at 10.00 and 10.30
            // only record a new time. A successful double press leaves time unchanged, so a third
            // press within 0.2 s of the first also fires.
            if(Time.time - time < 0.2f)
            {
                EventNotify.Broadcastmsg(EventID.C4PutDown, BattleNormalConst.C4BurstID);
            }
            else time = Time.time;
        }
    }
    /// <summary>
    /// Tapping the mask follows the same path as releasing the plant/defuse button.
    /// </summary>
    private void OnClickSafeMask(GameObject go)
    {
        OnInDisBomb(null, false);
    }

    /// <summary>
    /// Zero or negative progress hides the bar; positive values show it and set the fill.
    /// </summary>
    protected void RefreshC4Progress(float val)
    {
        if(val <= 0)
        {
            c4Slider.SetActive(false);
            return;
        }
        c4Slider.SetActive(true);
        c4Slider.SetData(val, null);
    }

    /// <summary>
    /// 刷新c4按钮
    /// </summary>
    protected void RefreshC4Buttom()
    {
        // A negative c4Owner means nobody carries the bomb; otherwise, ownership is matched
        // against the local Photon player ID.
        bool isOwner = PhotonTool.round.c4Owner < 0 ? false : PhotonTool.round.c4Owner == PhotonNetwork.player.ID;
        #region 高级引导
        if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
        {
            isOwner = GuideManager.Inst.isHaveC4;
        }
        #endregion
        if (isOwner)     // 自己拿了
        {
            this.ShowPrompt(2000, LanguageManager.GetText(LanguageKey.FIGHT_TRB_OWNER));
            // The fade-and-grow animation plays only when roundTime equals exactly 150; any other
            // value snaps the button to full alpha and scale 1 at the world origin and goes
            // straight to the move phase toward _c4Pos.
            if (PhotonTool.round.roundTime == 150)
            {
                ShowC4Anim();
            }
            else
            {
                btnC4Bomb.alpha = 1;
                ((UnityEngine.Component)btnC4Bomb).transform.position = UnityEngine.Vector3.zero;
                ((UnityEngine.Component)btnC4Bomb).transform.localScale = Vector3.one;
                _animationMove = true;
                _animationAlpha = false;
            }
        }
        else if(PhotonTool.round.c4Owner != -1 && PhotonTool.round.selfTeam == FightTeam.TeamB)      // 队友拾取
        {
            this.ShowPrompt(2000, string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TRB_TEAMMATE), 
                CombatTool.playerCache.GetPlayer(PhotonTool.round.c4Owner).playerName));
        }
        // With no carrier, the plant/defuse button is re-evaluated as out of area; in the guide
        // scene, this step is skipped while the guide says the player still has the bomb.
        if(PhotonTool.round.c4Owner == -1)
        {
            #region 高级引导
            if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
            {
                if(!GuideManager.Inst.isHaveC4)
                {
                    RefreshC4Area(false, -1);
                }
            }
            else
            {
                RefreshC4Area(false, -1);
            }
            #endregion
        }

        ((UnityEngine.Component)btnC4Bomb).gameObject.SetActive(isOwner);
    }

    /// <summary>
    /// Shows the label at the origin with the given text and schedules HidePromptLbl after time;
    /// the earlier timer, if any, is reset before _timer is replaced.
    /// </summary>
    private void ShowPrompt(int time, string content)
    {
        ((Component)Prompt.Lbl).transform.localPosition = Vector3.zero;

        // 显示内容
        Prompt.Lbl.text = content;
        if(_timer != null)
        {
            _timer.Reset();
        }
        _timer = TimerSystem.Inst.AddTimer(time, HidePromptLbl);
    }

    /// <summary>
    /// Maps time values to icon colours: 32..40 green, 23..31 alternating green and yellow, 17..22
    /// yellow, 11..16 alternating red and yellow, 1..10 red. For example, 25 alternates green and
    /// yellow, while 0, negative values and values above 40 change nothing.
    /// </summary>
    private void ShowPromptC4(int time)
    {
        if(time >= 32 && time <= 40)
        {
            ShowPromptC4Icon("batt_6_icon_c4_green");
        }
        else if(time >= 23 && time <= 31)
        {
            ShowPromptC4Icon("batt_6_icon_c4_green", "batt_6_icon_c4_yellow");
        }
        else if(time >= 17 && time <= 22)
        {
            ShowPromptC4Icon("batt_6_icon_c4_yellow");
        }
        else if(time >= 11 && time <= 16)
        {
            ShowPromptC4Icon("batt_6_icon_c4_red", "batt_6_icon_c4_yellow");
        }
        else if(time > 0 && time <= 10)
        {
            ShowPromptC4Icon("batt_6_icon_c4_red");
        }
    }

    /// <summary>
    /// Nothing is shown in the guide scene. TeamA sees the Content text; other teams see the
    /// planter's name and "A" for install area 1 or "B" for any other area id.
    /// </summary>
    private void ShowPromptC4Icon(string sprite1, string sprite2 = "")
    {
        #region 高级引导
        if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
        {
            return;
        }
        #endregion
        if(FightPlayerDataManager.Inst.GetPlayerTeam(PhotonNetwork.player.ID) == FightTeam.TeamA)
        {
            Prompt.Lbl.text = Prompt.Content;
        }
        else
        {
            Prompt.Lbl.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TRB_PLAYER_INSTALL_C4), FightPlayerDataManager.Inst.GetPlayer(PhotonTool.round.c4Planter).playerName, PhotonTool.round.C4InstallArea == 1 ? "A" : "B");
        }

        if (string.IsNullOrEmpty(sprite2))
        {
            Prompt.C4Icon.spriteName = sprite1;
            // With one sprite, each call toggles: if the label or the icon is hidden, both are shown
            // with the icon placed 2 units left of the label's half width; otherwise the icon is
            // hidden, so one-colour ranges blink once per call.
            if(((Component)Prompt.Lbl).transform.localPosition == Vector3.right * 10000 || ((Component)Prompt.C4Icon).transform.localPosition == Vector3.right * 10000)
            {
                ((Component)Prompt.Lbl).transform.localPosition = Vector3.zero;

                ((Component)Prompt.C4Icon).transform.localPosition = new Vector3(-Prompt.Lbl.width/2 - 2, 0, 0);
            }
            else
            {
                ((Component)Prompt.C4Icon).transform.localPosition = Vector3.right * 10000;
            }
        }
        else
        {
            ((Component)Prompt.C4Icon).transform.localPosition = new Vector3(-Prompt.Lbl.width/2 - 2, 0, 0);
            ((Component)Prompt.Lbl).transform.localPosition = Vector3.zero;
            // With two sprites, both widgets are shown and each call flips the icon to sprite2 if
            // it shows sprite1; in every other case, including a leftover sprite from another
            // range, it becomes sprite1.
            if(Prompt.C4Icon.spriteName == sprite1)
            {
                Prompt.C4Icon.spriteName = sprite2;
            }
            else
            {
                Prompt.C4Icon.spriteName = sprite1;
            }
        }
    }

    /// <summary>
    /// Only TeamA's text changes: -1 restores the not-found text, 1 names area A, and any other id
    /// names area B. Other teams keep whatever Content already holds.
    /// </summary>
    private void SetPrompt(int areaId)
    {
        if(FightPlayerDataManager.Inst.GetPlayerTeam(PhotonNetwork.player.ID) == FightTeam.TeamA)
        {
            if(areaId == -1)
            {
                Prompt.Content = LanguageManager.GetText(LanguageKey.FIGHT_TRB_NOFIND_C4);
            }
            else
            {
                Prompt.Content = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TRB_FIND_C4), areaId == 1 ? "A" : "B");
            }
        }
    }
    private void HidePromptLbl()
    {
        ((Component)Prompt.Lbl).transform.localPosition = Vector3.right * 10000;
    }

    /// <summary>
    /// Resets the TeamA text, hides the label and returns the icon to its base sprite; the icon's
    /// position is left as it is.
    /// </summary>
    private void FinishPrompt()
    {
        SetPrompt(-1);
        ((Component)Prompt.Lbl).transform.localPosition = Vector3.right * 10000;
        Prompt.C4Icon.spriteName = "batt_6_board_c4_0";
    }
    /// <summary>
    /// 刷新C4按钮的显示
    /// </summary>
    protected void RefreshC4Area(bool isInArea, int areaid)
    {
        // The incoming flag survives only while the round is playing and the local player is
        // alive, and then only if a TeamA player reports the area where the bomb is installed or a
        // TeamB player carries the bomb. For example, TeamA in area 2 with the bomb in area 1 gets
        // false. A player on neither team keeps the flag.
        if (PhotonTool.roundState == RoundState.Playing)
        {
            FightPlayerData player = Combat.CombatTool.playerCache.GetPlayer(PhotonNetwork.player.ID);
            if (player == null || player.isDead) isInArea = false;
            else if (player.team == FightTeam.TeamA && areaid != PhotonTool.round.C4InstallArea)   // A队的玩家只能进入到目标区域
                isInArea = false;
            else if (player.team == FightTeam.TeamB && PhotonTool.round.c4Owner != PhotonNetwork.player.ID) // B队的玩家只能拿在C4的人进入
                isInArea = false;
        }
        else
        {
            isInArea = false;
        }
        this.indisbomb.SetActive(isInArea);
    }

    protected void RefreshC4CountDown(bool isInArea, int time)
    {
    }

    /// <summary>
    /// Re-applies UIDefault layout to the bomb button, the plant/defuse button and playerAtt,
    /// passing each object's name and current value. The bomb button's scale is cut to 0.3 of the
    /// returned value, and _c4Pos is refreshed so animations return to the new spot.
    /// </summary>
    private void ResetPosition()
    {
        ((Component)btnC4Bomb).transform.localPosition = UIDefault.GetLocalPosition(((UnityEngine.Object)btnC4Bomb).name, ((Component)btnC4Bomb).transform.localPosition);
        ((Component)btnC4Bomb).transform.localScale = UIDefault.GetLocalScale(((UnityEngine.Object)btnC4Bomb).name, ((Component)btnC4Bomb).transform.localScale) * 0.3f;
        _c4Pos = ((Component)btnC4Bomb).transform.localPosition;
        this.indisbomb.root.transform.localPosition = UIDefault.GetLocalPosition(((UnityEngine.Object)indisbomb.root).name, indisbomb.root.transform.localPosition);
        indisbomb.root.transform.localScale = UIDefault.GetLocalScale(((UnityEngine.Object)indisbomb.root).name, indisbomb.root.transform.localScale);
        playerAtt.root.transform.localPosition = UIDefault.GetLocalPosition(((UnityEngine.Object)playerAtt.root).name, playerAtt.root.transform.localPosition);
        playerAtt.root.transform.localScale = UIDefault.GetLocalScale(((UnityEngine.Object)playerAtt.root).name, playerAtt.root.transform.localScale);

    }

    /// <summary>
    /// The marker is shown only for TeamB events while the local player is alive, and never when
    /// hide is set. With no UI camera the marker is hidden, and with no local fighter the method
    /// returns without touching it; otherwise, the world point is projected through
    /// HpUIManager.firstCamera.
    /// </summary>
    private void C4FallOverGround(bool hide, FightTeam team, Vector3 worldPos)
    {
        FightPlayerData player = CombatTool.playerCache.GetPlayer(PhotonNetwork.player.ID);
        bool showC4Location = team == FightTeam.TeamB && (player != null && player.isDead == false);
        showC4Location = hide ? false : showC4Location;     // 收到要隐藏的消息，则直接隐藏
        if (CSUI.Core.UIManager.GetInstance().UICamera == null)
        {
            showC4Location = false;
        }
        else if (Combat.CombatTool.first != null)
        {
            worldPos=HpUIManager.firstCamera.WorldToScreenPoint(worldPos);
        }
        else
        {
            return;
        }
        if(c4location == null)
        {
            return;
        }
        if(showC4Location)
        {
            // A positive screen z means the point is in front of the camera, so it is flattened to
            // z 0 and converted to UI space. A point behind the camera parks the marker at x 1000
            // (10000 times 0.1) at 0.6 scale, the same as the hidden case.
            if(worldPos.z>0)
            {
                worldPos.z = 0;
                UnityEngine.Vector3 uipos = UIHandle.GetUIPositonByScreen(CSUI.Core.UIManager.GetInstance().UICamera, worldPos);
                c4location.transform.position =uipos;
            }
            else
            {
                c4location.transform.localPosition = Vector3.right * 10000 * 0.1f;
                c4location.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
            }
        }
        else
        {
            c4location.transform.localPosition = Vector3.right * 10000 * 0.1f;
            c4location.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
    }

    /// <summary>
    /// Switches the local fighter's hand and current behaviour to the bomb weapon and notifies the
    /// HUD, then picks the button sprite from whether the current weapon is now the bomb.
    /// </summary>
    public void TakeInC4()
    {
        CombatTool.firstCache.ChangeHandToWeapon(BattleNormalConst.C4BurstID);
        (CombatTool.first as FightController).behaviorMgr.current.SelectWpon(BattleNormalConst.C4BurstID, EquipformType.None);
        EventNotify.Broadcastmsg(EventID.BattleChangeWeaponRightClickinHud, BattleNormalConst.C4BurstID);
        btnC4Bomb.spriteName = CombatTool.firstCache.curWeaponItem.baseID == BattleNormalConst.C4BurstID ? "batt_6_board_c4_0" : "batt_6_board_c4_1";
    }

    /// <summary>
    /// Jump mirrors the bomb button's double press: less than 0.2 s after the last recorded time it
    /// puts the bomb down; otherwise, it records the time and switches to the bomb.
    /// </summary>
    public override void CroTopBtn(EJoyBtnAct actType)
    {
        if (actType == EJoyBtnAct.Jump)
        {
            if (Time.time - time < 0.2f)
            {
                EventNotify.Broadcastmsg(EventID.C4PutDown, BattleNormalConst.C4BurstID);
            }
            else
            {
                time = Time.time;
                EventNotify.Broadcastmsg(EventID.BattleChangeWeaponRightClickinHud, BattleNormalConst.C4BurstID);
            }
        }
    }

    /// <summary>
    /// Gamepad form of the plant/defuse button, acting only while its root is active; unlike the
    /// touch path, it does not touch the safe mask or send TRBPacking on release.
    /// </summary>
    public override void LTButton(EJoyBtnAct actType)
    {
        if(indisbomb.root.activeSelf)
        {
            if (actType == EJoyBtnAct.PressDown)
            {
                if (PhotonTool.round.selfTeam == FightTeam.TeamB)
                {
                    // 尝试安装C4包
                    if (PhotonTool.round.C4InstallArea == -1)
                        ModeNotify.Broadcastmsg(ModeEvent.SelfFixingBomb, new object[] { C4State.Install });
                }
                else
                {
                    // 拆除C4包
                    if (PhotonTool.round.C4InstallArea != -1)
                        ModeNotify.Broadcastmsg(ModeEvent.SelfFixingBomb, new object[] { C4State.Dismantle });
                }
            }
            else if (actType == EJoyBtnAct.PressUp)
            {
                ModeNotify.Broadcastmsg(ModeEvent.InterruptFixingBomb, true);
            }
        }
    }

    /// <summary>
    /// Opening another window interrupts any plant or defuse in progress.
    /// </summary>
    public override void OnOpenOtherWin()
    {
        base.OnOpenOtherWin();
        ModeNotify.Broadcastmsg(ModeEvent.InterruptFixingBomb, true);
    }

    public override void OnSelfReborn()
    {
        base.OnSelfReborn();
        // After rebirth, the marker is parked at x 10000, further out than the x 1000 used by
        // C4FallOverGround.
        c4location.transform.localPosition = Vector3.right * 10000;
    }

    #endregion
    /// <summary>
    /// Animation phases: _animationAlpha fades the button in and shrinks it toward alpha 1 and
    /// scale 1, then hands over to _animationMove, which shrinks it to 0.333 and moves it to
    /// _c4Pos.
    /// </summary>
    private bool _animationAlpha;
    private bool _animationMove;

    private void C4AnimationUpdate()
    {
        if(_animationAlpha)
        {
            // Each frame covers deltaTime/0.4 of the remaining gap, about 4% at 60 fps, so the
            // approach slows near the end; the values snap once both alpha and scale are within
            // 0.01 of 1.
            btnC4Bomb.alpha = Mathf.Lerp(btnC4Bomb.alpha, 1, Time.deltaTime / 0.4f);
            ((Component)btnC4Bomb).transform.localScale = Vector3.one * Mathf.Lerp(((Component)btnC4Bomb).transform.localScale.x, 1, Time.deltaTime / 0.4f);
            if(Mathf.Abs(btnC4Bomb.alpha - 1) < 0.01f)
            {
                if(Mathf.Abs(((Component)btnC4Bomb).transform.localScale.x - 1) < 0.01f)
                {
                    btnC4Bomb.alpha = 1;
                    ((Component)btnC4Bomb).transform.localScale = Vector3.one;
                    _animationMove = true;
                    _animationAlpha = false;
                }
            }
        }
        else if(_animationMove)
        {
            ((Component)btnC4Bomb).transform.localScale = Vector3.one * Mathf.Lerp(((Component)btnC4Bomb).transform.localScale.x, 0.333f, Time.deltaTime / 0.4f);
            ((Component)btnC4Bomb).transform.localPosition = Vector3.Lerp(((Component)btnC4Bomb).transform.localPosition, _c4Pos, Time.deltaTime / 0.4f);
            // Moving stops once the scale is within 0.01 of 0.333 and the position is within 0.1
            // units of _c4Pos; the values are not snapped.
            if(Mathf.Abs(((Component)btnC4Bomb).transform.localScale.x - 0.333f) < 0.01f && Vector3.Magnitude(((Component)btnC4Bomb).transform.localPosition - _c4Pos) < 0.1f)
            {
                _animationMove = false;
            }
        }
    }

    /// <summary>
    /// Only for the bomb carrier, starts the first phase from the world origin at alpha 0.3 and
    /// double scale; Update then brings the button to alpha 1 and scale 1.
    /// </summary>
    public void ShowC4Anim()
    {
        if(PhotonTool.round.c4Owner == PhotonNetwork.player.ID)
        {
            ((Component)btnC4Bomb).transform.position = Vector3.zero;
            btnC4Bomb.alpha = 0.3f;
            ((Component)btnC4Bomb).transform.localScale = Vector3.one * 2;
            _animationAlpha = true;
        }
    }

    /// <summary>
    /// Tween-driven form of the move phase: places the button at the origin at scale 1, then tweens
    /// its scale to one third and its position to _c4Pos over 0.8 s each; only the scale tween
    /// ignores time scale.
    /// </summary>
    public void TweenPos()
    {
        ts1.enabled = false;
        ((Component)btnC4Bomb).transform.position = Vector3.zero;
        ((Component)btnC4Bomb).transform.localScale = Vector3.one;
        ts2.from = Vector3.one;
        ts2.to = Vector3.one / 3;
        ts2.duration = 0.8f;
        ts2.ignoreTimeScale = true;
        ts2.ResetToBeginning();
        ts2.PlayForward();
        tp.to = _c4Pos;
        tp.duration = 0.8f;
        tp.ResetToBeginning();
        tp.PlayForward();
    }

    /// <summary>
    /// Instantiates the mode prefab from Resources under root and resets the new transform through
    /// ExpandTools.
    /// </summary>
    public static GameObject Load(GameObject root)
    {
        GameObject res;
        res = (GameObject)Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModeTRB", typeof(GameObject));
        res = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(res);
        res.transform.parent = root.transform;
        ExpandTools.Reset(res.transform);
        return res;
    }

    /// <summary>
    /// Editor context-menu action that fills the teamPlayer and progress references from this
    /// transform.
    /// </summary>
    [ContextMenu("InitPartTeamPlayer")]
    
    private void InitPartTeamPlayer()
    {
        this.teamPlayer.EditorAutoGetAtt(transform);
        this.progress.EditorAutoGetAtt(transform);
    }
}
