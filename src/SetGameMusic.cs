/*
 * Binds the settings panel's sliders and toggles to stored preferences, to runtime values in
 * SystemSetStaticData and GameStaticData, and to the server's friend settings. Awake copies the
 * stored values into the controls, and only then adds the slider onChange handlers, which apply
 * and store each change as it happens. The toggles store their own values through the public Click
 * methods. Save writes every control back when the Close or Exit button is clicked or when the
 * EXITGAME broadcast arrives. DeafultSet resets the panel and the server settings, while the
 * static SaveDefault writes the same audio, sensitivity and toggle defaults without any panel.
 * OnDestroy removes both external subscriptions that Awake added.
 */
using UnityEngine;

public class SetGameMusic : BaseWin {

    public UISlider mMusicSlider;
    public UISlider mSoundSlider;
    public UISlider XmSensitiveSlider;
    public UISlider YmSensitiveSlider;
    public UISlider JuJiSlider;

    public UIToggle firendsToggle;
    public UIToggle roomToggle;
    public UIToggle ShootToggle;
    public UIToggle SightToggle;
    public UIToggle VoiceToggle;

    public UIButton defaultButton;
    public UIButton CloseButton;
    public UIButton ExitButton;

    // Use this for initialization
    void Awake()
    {
        // With no stored key, PlayerPrefs.GetFloat returns 0, so on a first run these sliders
        // start at zero unless SaveDefault or DeafultSet has stored values first.
        mMusicSlider.value = PlayerPrefs.GetFloat(SystemSetStaticData.MusicPrefs);
        mSoundSlider.value = PlayerPrefs.GetFloat(SystemSetStaticData.SoundPrefs);
        XmSensitiveSlider.value = PlayerPrefs.GetFloat(SystemSetStaticData.XcontrolPrefs);
        YmSensitiveSlider.value = PlayerPrefs.GetFloat(SystemSetStaticData.YcontrolPrefs);
        JuJiSlider.value = PlayerPrefs.GetFloat(SystemSetStaticData.JuJicontrolPrefs);
        // Voice and sight default to on (1) when no key exists. The shoot toggle uses
        // ShootButtonType.ToString() as its key and defaults to off (0).
        VoiceToggle.value = PlayerPrefs.GetInt(SystemSetStaticData.VoicePrefs, 1) == 1 ? true : false; 
        SightToggle.value = PlayerPrefs.GetInt(SystemSetStaticData.SightPrefs, 1) == 1 ? true : false; 
        ShootToggle.value = PlayerPrefs.GetInt(SystemSetStaticData.ShootButtonType.ToString()) == 1 ? true : false;

        // Saving on EXITGAME keeps the current control values even if the panel is never closed
        // through its own buttons. The listener is released in OnDestroy.
        Broadcast.BroadcastMsg.Instance.AddListener(GameSystemSet.EXITGAME.ToString(), Save);
        // Both the friend and the room toggles must exist before either one is loaded here,
        // whereas DeafultSet checks each toggle on its own.
        if (firendsToggle != null && roomToggle != null)
        {
            firendsToggle.value = GameProData.Inst().player.me.isAddFriend;
            roomToggle.value = GameProData.Inst().player.me.isReceiveInvite;
        }

        // These handlers are added after the controls are loaded above, so loading the stored
        // values does not run them.
        EventDelegate.Add(mMusicSlider.onChange, () =>
        {
            GameStaticData.SetMusic(mMusicSlider.value);
            PlayerPrefs.SetFloat(SystemSetStaticData.MusicPrefs, mMusicSlider.value);
        });
        EventDelegate.Add(mSoundSlider.onChange, () =>
        {
            GameStaticData.SetSound(mSoundSlider.value);
            PlayerPrefs.SetFloat(SystemSetStaticData.SoundPrefs, mSoundSlider.value);
        });
        EventDelegate.Add(XmSensitiveSlider.onChange, () =>
        {
            GameStaticData.SetXSensitive(XmSensitiveSlider.value);
            PlayerPrefs.SetFloat(SystemSetStaticData.XcontrolPrefs, XmSensitiveSlider.value);
        });
        EventDelegate.Add(YmSensitiveSlider.onChange, () =>
        {
            GameStaticData.SetYSensitive(YmSensitiveSlider.value);
            PlayerPrefs.SetFloat(SystemSetStaticData.YcontrolPrefs, YmSensitiveSlider.value);
        });

        // The stored value is clamped to 0.1–1, so a slider at 0.05 is saved as 0.1. The runtime
        // JUJIcontrol takes the raw slider value.
        EventDelegate.Add(JuJiSlider.onChange, () =>
        {
            PlayerPrefs.SetFloat(SystemSetStaticData.JuJicontrolPrefs, SetJujiValue(JuJiSlider.value));
            SystemSetStaticData.JUJIcontrol = JuJiSlider.value;
        });

        // ondefaultSet is a static event, so this subscription outlives the panel unless OnDestroy
        // removes it.
        GameStaticData.ondefaultSet += DeafultSet;
        if (defaultButton != null)
        {
            UIEventListener.Get(defaultButton.gameObject).onClick = ButtonClick;
        }
        if (CloseButton != null)
        {
            UIEventListener.Get(CloseButton.gameObject).onClick = ButtonClick;
        }
        if (ExitButton != null)
        {
            UIEventListener.Get(ExitButton.gameObject).onClick = ButtonClick;
        }
    }

    void OnDestroy()
    {
        GameStaticData.ondefaultSet -= DeafultSet;
        Broadcast.BroadcastMsg.Instance.ReleaseListener(GameSystemSet.EXITGAME.ToString(), Save);
    }

    float SetJujiValue(float value)
    {
        float temp = 0f;
        temp = Mathf.Clamp(value, 0.1f, 1f);
        return temp;
    }

    /// <summary>
    /// 恢复游戏设置默认值
    /// </summary>
    public void DeafultSet()
    {
        SystemSetStaticData.PlayerSetMusic = 0.8f;
        SystemSetStaticData.PlayerSetSound = 0.8f;
        SystemSetStaticData.PlayerSetXcontrol = 0.35f;
        SystemSetStaticData.PlayerSetYcontrol = 0.35f;
        mMusicSlider.value = SystemSetStaticData.PlayerSetMusic;
        mSoundSlider.value = SystemSetStaticData.PlayerSetSound;
        XmSensitiveSlider.value = SystemSetStaticData.PlayerSetXcontrol;
        YmSensitiveSlider.value = SystemSetStaticData.PlayerSetYcontrol;
        // 0.45 is the same sniper default used by SaveDefault.
        JuJiSlider.value = 0.45f;

        PlayerPrefs.SetFloat(SystemSetStaticData.MusicPrefs, mMusicSlider.value);
        PlayerPrefs.SetFloat(SystemSetStaticData.SoundPrefs, mSoundSlider.value);
        PlayerPrefs.SetFloat(SystemSetStaticData.XcontrolPrefs, XmSensitiveSlider.value);
        PlayerPrefs.SetFloat(SystemSetStaticData.YcontrolPrefs, YmSensitiveSlider.value);
        PlayerPrefs.SetFloat(SystemSetStaticData.JuJicontrolPrefs, JuJiSlider.value);

        if (firendsToggle != null)
        {
            firendsToggle.value = true;
            ClickFriendToggle();
        }
        if (roomToggle != null)
        {
            roomToggle.value = true;
            ClickRoomToggle();
        }

        if (ShootToggle != null)
        {
            ShootToggle.value = false;
            ClickShootToggle();

        }
        if (SightToggle != null)
        {
            SightToggle.value = true;
            ClickSightToggle();
        }

        if (VoiceToggle != null)
        {
            VoiceToggle.value = true;
            ClickVoiceToggle();
        }

        new NetSendFriendSetting(1, 1, 1);


    }

    /// <summary>
    /// Chooses the action by the clicked GameObject's name. Only an object named "DefaultButton"
    /// resets, and every other wired button saves, so renaming that object turns the reset button
    /// into a save button.
    /// </summary>
    private void ButtonClick(GameObject button)
    {
        if (button.name == "DefaultButton")
        {
            DeafultSet();
        }
        else
        {
            Save();
        }
    }

    /// <summary>
    /// 保存参数信息
    /// </summary>
    private void Save()
    {
        SystemSetStaticData.PlayerSetMusic = mMusicSlider.value;
        SystemSetStaticData.PlayerSetSound = mSoundSlider.value;
        SystemSetStaticData.PlayerSetXcontrol = XmSensitiveSlider.value;
        SystemSetStaticData.PlayerSetYcontrol = YmSensitiveSlider.value;
        SystemSetStaticData.JUJIcontrol = JuJiSlider.value;
        SystemSetStaticData.PlayerSetIsShoot = ShootToggle.value;
        SystemSetStaticData.PlayerSetIsSight = SightToggle.value;
        PlayerPrefs.SetFloat(SystemSetStaticData.MusicPrefs, mMusicSlider.value);
        PlayerPrefs.SetFloat(SystemSetStaticData.SoundPrefs, mSoundSlider.value);
        PlayerPrefs.SetFloat(SystemSetStaticData.XcontrolPrefs, XmSensitiveSlider.value);
        PlayerPrefs.SetFloat(SystemSetStaticData.YcontrolPrefs, YmSensitiveSlider.value);
        PlayerPrefs.SetFloat(SystemSetStaticData.JuJicontrolPrefs, JuJiSlider.value);
        PlayerPrefs.SetInt(SystemSetStaticData.ShootButtonType.ToString(), ShootToggle.value ? 1 : 0);
        PlayerPrefs.SetInt(SystemSetStaticData.SightPrefs, SightToggle.value ? 1 : 0);
        PlayerPrefs.SetInt(SystemSetStaticData.VoicePrefs, VoiceToggle.value ? 1 : 0);
    }

    /// <summary>
    /// Static, so defaults can be stored before any settings panel exists. It writes the same
    /// values as DeafultSet: music and sound 0.8, both sensitivities 0.35, sniper 0.45, shoot off,
    /// sight and voice on. It leaves the friend settings and the server untouched.
    /// </summary>
    public static void SaveDefault()
    {
        float defaultJuji = 0.45f;
        SystemSetStaticData.PlayerSetMusic = 0.8f;
        SystemSetStaticData.PlayerSetSound = 0.8f;
        SystemSetStaticData.PlayerSetXcontrol = 0.35f;
        SystemSetStaticData.PlayerSetYcontrol = 0.35f;
        SystemSetStaticData.JUJIcontrol = defaultJuji;

        PlayerPrefs.SetFloat(SystemSetStaticData.MusicPrefs, SystemSetStaticData.PlayerSetMusic);
        PlayerPrefs.SetFloat(SystemSetStaticData.SoundPrefs, SystemSetStaticData.PlayerSetSound);
        PlayerPrefs.SetFloat(SystemSetStaticData.XcontrolPrefs, SystemSetStaticData.PlayerSetXcontrol);
        PlayerPrefs.SetFloat(SystemSetStaticData.YcontrolPrefs, SystemSetStaticData.PlayerSetYcontrol);
        PlayerPrefs.SetFloat(SystemSetStaticData.JuJicontrolPrefs, SystemSetStaticData.JUJIcontrol);
        PlayerPrefs.SetInt(SystemSetStaticData.ShootButtonType.ToString(), 0);
        PlayerPrefs.SetInt(SystemSetStaticData.SightPrefs, 1);
        PlayerPrefs.SetInt(SystemSetStaticData.VoicePrefs, 1);
    }

    /// <summary>
    /// Sends the full triple every time: the current add-friend flag, a fixed 1 for the middle
    /// value, and the new invite flag. ClickFriendToggle mirrors this, so each toggle resends the
    /// other's current state.
    /// </summary>
    public void ClickRoomToggle()
    {
        GameProData.Inst().player.me.isReceiveInvite = roomToggle.value;
        new NetSendFriendSetting(GameProData.Inst().player.me.isAddFriend ? 1 : 0, 1, GameProData.Inst().player.me.isReceiveInvite ? 1 : 0);
    }

    public void ClickFriendToggle()
    {
        GameProData.Inst().player.me.isAddFriend = firendsToggle.value;
        new NetSendFriendSetting(GameProData.Inst().player.me.isAddFriend ? 1 : 0, 1, GameProData.Inst().player.me.isReceiveInvite ? 1 : 0);
    }

    public void ClickShootToggle()
    {
        PlayerPrefs.SetInt(SystemSetStaticData.ShootButtonType.ToString(), ShootToggle.value ? 1 : 0);
        // Listeners on ShootButtonTypeSet receive the new value immediately, rather than waiting
        // for Save.
        EventNotify.Broadcastmsg<bool>(SystemSetStaticData.ShootButtonTypeSet, ShootToggle.value);//发射按钮类型改变
        SystemSetStaticData.PlayerSetIsShoot = ShootToggle.value;
    }

    public void ClickSightToggle()
    {
        PlayerPrefs.SetInt(SystemSetStaticData.SightPrefs, SightToggle.value ? 1 : 0);
        SystemSetStaticData.PlayerSetIsSight = SightToggle.value;
    }

    /// <summary>
    /// The stored voice value is not passed on. Instead, both managers' isChangeTacticValue flags
    /// are set to true.
    /// </summary>
    public void ClickVoiceToggle()
    {
        PlayerPrefs.SetInt(SystemSetStaticData.VoicePrefs, VoiceToggle.value ? 1 : 0);
        FightTacticManager.isChangeTacticValue = true;
        FightChatObjectManager.isChangeTacticValue = true;
    }
}
