/*
 * Runs the in-fight chat bar. Start deactivates the bar, hides the mic and horn buttons, wires the
 * chat-type, mic and horn buttons, and subscribes to a microphone broadcast that OnDestroy
 * releases. The chat-type button's sprite name is the state that OnClickButton flips and copies
 * into _type. InputCompleted reads _type to send typed text either to everyone or to the sender's
 * team. Mic and horn on/off values live in PlayerPrefs: the click handlers flip them, and
 * ShowMicHornButton redraws both buttons and forwards the values to PhonePlatform.
 */
using UnityEngine;

public class FightChatObjectManager : MonoBehaviour
{
    public GameObject mBtnTactic;

    public GameObject mBtnMic;
    public GameObject mBtnHorn;

    void Start()
    {
        // Deactivating the object does not abort Start, so the rest of the setup below still runs.
        // Update is not called while the object stays inactive.
        this.gameObject.SetActive(false);

        ShowTacticSoundButton();

        // Resets the stored mic state to off every time this component starts, so the first flip
        // in RefreshMicBtnState always starts from 0.
        PlayerPrefs.SetInt(SystemSetStaticData.TacticsMicPrefs, 0);

        bool isShowMic = false;
        if (isShowMic)
            ShowMicHornButton();
        else
        {
            mBtnMic.SetActive(false);
            mBtnHorn.SetActive(false);
        }

        // Chat starts in public mode. OnClickButton decides the next mode from the sprite name,
        // not from this field.
        this._type = FightChatType.FightChatType_All;
        // Assigning onClick replaces any handler already on the listener. ChatTypeButton must be
        // set on the component or this line throws.
        UIEventListener.Get(ChatTypeButton.gameObject).onClick = OnClickButton;

        if (mBtnTactic != null)
        {
            mBtnTactic.SetActive(false);
        }

        // Unlike mBtnTactic, the mic and horn buttons are used without a null check, so both must
        // be assigned.
        UIEventListener.Get(mBtnMic).onClick = this.OnClickMicButton;
        UIEventListener.Get(mBtnHorn).onClick = this.OnClickHornButton;
        this.transform.localPosition = UIFight.UIDefault.GetLocalPosition(gameObject.name, transform.localPosition);

        bool chatTactic = PlayerPrefs.GetInt(SystemSetStaticData.TacticsSoundPrefs, 1) == 1;
        // Person, That and Thuav modes keep the bar inactive. OnClickButton also refuses to switch
        // channels in these modes and in Path.
        if (PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav")
        {
            this.gameObject.SetActive(false);
        }
        if (GuideManager.Inst.IsGuideScene() || GuideManager.Inst.IsAdvancedGuideScene())
            this.gameObject.SetActive(false);

        // The 18+ child is only ever switched on here, when the player's IsShow18_add flag is 1
        // and the child exists. Otherwise it keeps the active state it was authored with.
        Transform tShow18 = this.transform.FindChild("18+");
        if (GameProData.Inst().player.me.IsShow18_add == 1 && tShow18 != null)
        {
            tShow18.gameObject.SetActive(true);
        }

        // The key is the enum value's string. OnDestroy must release with the same key and the
        // same method so the listener is removed.
        Broadcast.BroadcastMsg.Instance.AddListener(PhonePlatformBattery.GetMicrophoneValue.ToString(), GetMicrophoneValue);
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(PhonePlatformBattery.GetMicrophoneValue.ToString(), GetMicrophoneValue);
    }

    /// <summary>
    /// Static, so shared by all instances. ShowMicHornButton clears it whenever it finds it set.
    /// </summary>
    public static bool firstLoginMicSDK = false;

    /// <summary>
    /// Empty input is dropped before anything is sent. GetSelf is dereferenced directly, so this
    /// must only run while the local player's fight data exists.
    /// </summary>
    private void InputCompleted(string vInputStr)
    {
        if (vInputStr == string.Empty)
            return;



        Fighting.FightPlayerData selfData = Fighting.FightPlayerDataManager.Inst.GetSelf();

        // The sender's name is prefixed, e.g. playerName Player1 and input hi give Player1:hi.
        vInputStr = selfData.playerName + ":" + vInputStr;

        if (PhotonTool.lastRoomData.gameMode == "Trb" || PhotonTool.lastRoomData.gameMode == "Trb5v5" || PhotonTool.lastRoomData.gameMode == "Gost" ||
            PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
        {
            bool pause = !Combat.Controller.CombatViewerManager.Instance.pause;
        }

        string vColor = "[37ea00]";

        if (_type == FightChatType.FightChatType_Team)
        {
            vColor = "[7acfff]";
        }

        if (vInputStr.Contains("<DEATH>DEATH</DEATH>"))
        {
            vColor = "[fffc00]";
        }

        string strMsgContent = vInputStr;
        // The Arabic conversion runs on the whole prefixed string, name included.
        strMsgContent = UITools.GetArabicCompile(strMsgContent);
        // Team chat picks the channel from the sender's own team. A team other than TeamA or TeamB
        // sends nothing.
        if (this._type == FightChatType.FightChatType_All)
        {
            new NetSendPlayerChat(strMsgContent, AllChatType.FightChat_All);
        }
        else if (_type == FightChatType.FightChatType_Team)
        {
            if (selfData.team == FightTeam.TeamA)
            {

                new NetSendPlayerChat(strMsgContent, AllChatType.FightChat_TeamA);
            }
            else if (selfData.team == FightTeam.TeamB)
            {
                new NetSendPlayerChat(strMsgContent, AllChatType.FightChat_TeamB);
            }
        }
    }

    /// <summary>
    /// The sprite name is the state. The public sprite becomes the team sprite and sets _type to
    /// team; any other sprite becomes public, so the button always ends on one of the two sprites.
    /// </summary>
    void OnClickButton(GameObject go)
    {
        if (PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "Path" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav")
        {
            return;
        }

        NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button"));
        // The atlas is reassigned before the sprite name changes, so the new name is set against
        // the mult atlas.
        this.ChatTypeButton.atlas = UITools.UpdateAtlas("mult");
        if (this.ChatTypeButton.spriteName == "mult_btn_inputpublic")
        {
            this.ChatTypeButton.spriteName = "mult_btn_inputteam";
            this._type = FightChatType.FightChatType_Team;
        }
        else
        {
            this.ChatTypeButton.spriteName = "mult_btn_inputpublic";
            this._type = FightChatType.FightChatType_All;
        }
    }

    /// <summary>
    /// The flag is static, so any code can raise it. It is cleared before ShowTacticSoundButton
    /// runs, so with several instances only the first to update handles it, and nothing happens
    /// while this object is inactive.
    /// </summary>
    private void Update()
    {
        if (isChangeTacticValue)
        {
            isChangeTacticValue = false;
            ShowTacticSoundButton();
        }
    }

    void ShowTacticSoundButton()
    {
        bool vActivChatTactic = true;

        if (PhotonTool.lastRoomData.gameMode == "Pve" ||
           PhotonTool.lastRoomData.gameMode == "Guide" || PhotonTool.lastRoomData.gameMode == "Bot" ||
           PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "Path" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav")
        {
            vActivChatTactic = false;
        }

        if (FightTacticManager.mTacticsSoundServerPrefs == 0)
            vActivChatTactic = false;

        int voiceSoundPrefs = PlayerPrefs.GetInt(SystemSetStaticData.VoicePrefs, 1);
        if (voiceSoundPrefs == 0)
            vActivChatTactic = false;
    }

    /// <summary>
    /// A stored 1, or a missing key (default 1), becomes 0. Any other value becomes 1.
    /// </summary>
    void OnClickTacticSoundButton(GameObject go)
    {
        int chatTactic = PlayerPrefs.GetInt(SystemSetStaticData.TacticsSoundPrefs, 1);
        if (chatTactic == 1)
        {
            PlayerPrefs.SetInt(SystemSetStaticData.TacticsSoundPrefs, 0);
        }
        else
        {
            PlayerPrefs.SetInt(SystemSetStaticData.TacticsSoundPrefs, 1);
        }

        ShowTacticSoundButton();
    }

    /// <summary>
    /// Buttons are shown only in Trb, Trb5v5 and Gtrb modes. The prefs are still read and pushed to
    /// PhonePlatform in every mode.
    /// </summary>
    void ShowMicHornButton()
    {
        bool showBtn = false;
        if (PhotonTool.lastRoomData.gameMode == "Trb" || PhotonTool.lastRoomData.gameMode == "Trb5v5" ||
            PhotonTool.lastRoomData.gameMode == "Gtrb")
            showBtn = true;

        mBtnMic.SetActive(showBtn);
        mBtnHorn.SetActive(showBtn);
        if (firstLoginMicSDK)
            firstLoginMicSDK = false;

        // A missing key counts as on here, while RefreshMicBtnState treats a missing key as off;
        // Start writes 0, so the key normally exists. On shows the ui_bg1 child and hides ui_bg2,
        // off does the reverse, and either child may be missing.
        int micStateValue = PlayerPrefs.GetInt(SystemSetStaticData.TacticsMicPrefs, 1);
        Transform transform1 = mBtnMic.transform.FindChild("ui_bg1");
        Transform transform2 = mBtnMic.transform.FindChild("ui_bg2");
        if (micStateValue == 1)
        {
            if (transform1 != null)
                transform1.gameObject.SetActive(true);
            if (transform2 != null)
                transform2.gameObject.SetActive(false);

            PhonePlatform.Inst.PlatformYYTacticMic("1");
        }
        else
        {
            if (transform1 != null)
                transform1.gameObject.SetActive(false);
            if (transform2 != null)
                transform2.gameObject.SetActive(true);

            PhonePlatform.Inst.PlatformYYTacticMic("0");
        }

        // The horn follows the same pattern, with a missing key counting as on.
        int hornStateValue = PlayerPrefs.GetInt(SystemSetStaticData.TacticsHornPrefs, 1);
        Transform transform3 = mBtnHorn.transform.FindChild("ui_bg1");
        Transform transform4 = mBtnHorn.transform.FindChild("ui_bg2");
        if (hornStateValue == 1)
        {
            if (transform3 != null)
                transform3.gameObject.SetActive(true);
            if (transform4 != null)
                transform4.gameObject.SetActive(false);
            PhonePlatform.Inst.PlatformYYTacticHorn("1");
        }
        else
        {
            if (transform3 != null)
                transform3.gameObject.SetActive(false);
            if (transform4 != null)
                transform4.gameObject.SetActive(true);
            PhonePlatform.Inst.PlatformYYTacticHorn("0");
        }

    }

    /// <summary>
    /// Broadcast callback registered in Start. It toggles the mic state only when
    /// PhonePlatform.microphone is 1 and otherwise does nothing.
    /// </summary>
    void GetMicrophoneValue()
    {
        if (PhonePlatform.microphone == 1)
        {
            RefreshMicBtnState();
        }
    }

    /// <summary>
    /// Worked case: Start stored 0, so the first flip writes 1. ShowMicHornButton then shows ui_bg1
    /// and passes 1 to PlatformYYTacticMic.
    /// </summary>
    void RefreshMicBtnState()
    {
        int micStateValue = PlayerPrefs.GetInt(SystemSetStaticData.TacticsMicPrefs, 0);
        if (micStateValue == 1)
        {
            PlayerPrefs.SetInt(SystemSetStaticData.TacticsMicPrefs, 0);
        }
        else
        {
            PlayerPrefs.SetInt(SystemSetStaticData.TacticsMicPrefs, 1);
        }

        ShowMicHornButton();
    }

    /// <summary>
    /// When microphone is 0, the click only calls PlatformGetMicrophone and leaves the stored state
    /// alone. The toggle can then come through GetMicrophoneValue if the broadcast arrives with
    /// microphone at 1; otherwise the click toggles at once.
    /// </summary>
    void OnClickMicButton(GameObject go)
    {
        if (PhonePlatform.microphone == 0)
        {
            PhonePlatform.Inst.PlatformGetMicrophone();
        }
        else
        {
            RefreshMicBtnState();
        }
    }

    /// <summary>
    /// Flips TacticsHornPrefs, with a missing key counting as on, then redraws both buttons.
    /// </summary>
    void OnClickHornButton(GameObject go)
    {
        int hornStateValue = PlayerPrefs.GetInt(SystemSetStaticData.TacticsHornPrefs, 1);
        if (hornStateValue == 1)
        {
            PlayerPrefs.SetInt(SystemSetStaticData.TacticsHornPrefs, 0);
        }
        else
        {
            PlayerPrefs.SetInt(SystemSetStaticData.TacticsHornPrefs, 1);
        }

        ShowMicHornButton();
    }

    /// <summary>
    /// Request flag consumed by Update, which clears it and calls ShowTacticSoundButton once.
    /// </summary>
    public static bool isChangeTacticValue = false;

    /// <summary>
    /// Its spriteName holds the current chat channel that OnClickButton reads and flips.
    /// </summary>
    public UISprite ChatTypeButton;
    private FightChatType _type;

    /// <summary>
    /// Sends the tactic string unchanged, without the name prefix InputCompleted adds, to the
    /// sender's team channel only. With no self data, or a team other than TeamA or TeamB, nothing
    /// is sent.
    /// </summary>
    public void SendFightChatTactic(string chat_tactic)
    {
        Fighting.FightPlayerData selfData = Fighting.FightPlayerDataManager.Inst.GetSelf();
        if (selfData != null && selfData.team == FightTeam.TeamA)
        {
            new NetSendPlayerChat(chat_tactic, AllChatType.FightChat_TeamA);
        }
        else if (selfData != null && selfData.team == FightTeam.TeamB)
        {
            new NetSendPlayerChat(chat_tactic, AllChatType.FightChat_TeamB);
        }
    }

    /// <summary>
    /// Returns the localized line for the first tactic marker found, or an empty string when none
    /// matches, e.g. for FightChatTactic.NULL. The markers are written out here rather than taken
    /// from FightChatTactic, so a changed constant must be changed in both places. Each marker
    /// includes its closing tag, so ATT_MOBPLACE_A does not match inside ATT_MOBPLACE_ALL. A null
    /// argument throws on Contains.
    /// </summary>
    public static string GetFigthChatTacticContent(string chat_tactic)
    {
        string fText = string.Empty;

        if (chat_tactic.Contains("<TACTIC>ATT_FORWARD</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_0);
        }
        else if (chat_tactic.Contains("<TACTIC>ATT_COVERME</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_1);
        }
        else if (chat_tactic.Contains("<TACTIC>ATT_MOBPLACE_ALL</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_2);
        }
        else if (chat_tactic.Contains("<TACTIC>ATT_MOBPLACE_A</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_3);
        }
        else if (chat_tactic.Contains("<TACTIC>ATT_MOBPLACE_B</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_4);
        }
        else if (chat_tactic.Contains("<TACTIC>DEFEND_FINDTARGET</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_5);
        }
        else if (chat_tactic.Contains("<TACTIC>DEFEND_STANDFAST</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_6);
        }
        else if (chat_tactic.Contains("<TACTIC>DEFEND_SUPPORT</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_7);
        }
        else if (chat_tactic.Contains("<TACTIC>DEFEND_FINDBOMB</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_8);
        }
        else if (chat_tactic.Contains("<TACTIC>COMM_PERFECT</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_9);
        }
        else if (chat_tactic.Contains("<TACTIC>COMM_STANDFAST</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_10);
        }
        else if (chat_tactic.Contains("<TACTIC>COMM_RECEIVE</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_11);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_ATT_ONE</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_12);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_ATT_TWO</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_13);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_ATT_THREE</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_14);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_DEF_ONE</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_15);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_DEF_TWO</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_16);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_DEF_THREE</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_17);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_COM_ONE</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_18);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_COM_TWO</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_19);
        }
        else if (chat_tactic.Contains("<TACTIC>PVE_COM_THREE</TACTIC>"))
        {
            fText = LanguageManager.GetText(LanguageKey.FIGHTCHATOBJECTMANAGER_20);
        }

        return fText;
    }
}

/// <summary>
/// Tactic markers carried as chat text and recognized by substring in GetFigthChatTacticContent.
/// Every constant except NULL has a localized line there.
/// </summary>
public class FightChatTactic
{
    public const string ATT_FORWARD = "<TACTIC>ATT_FORWARD</TACTIC>";
    public const string ATT_COVERME = "<TACTIC>ATT_COVERME</TACTIC>";
    public const string ATT_MOBPLACE_ALL = "<TACTIC>ATT_MOBPLACE_ALL</TACTIC>";
    public const string ATT_MOBPLACE_A = "<TACTIC>ATT_MOBPLACE_A</TACTIC>";
    public const string ATT_MOBPLACE_B = "<TACTIC>ATT_MOBPLACE_B</TACTIC>";

    public const string DEFEND_FINDTARGET = "<TACTIC>DEFEND_FINDTARGET</TACTIC>";
    public const string DEFEND_STANDFAST = "<TACTIC>DEFEND_STANDFAST</TACTIC>";
    public const string DEFEND_SUPPORT = "<TACTIC>DEFEND_SUPPORT</TACTIC>";
    public const string DEFEND_FINDBOMB = "<TACTIC>DEFEND_FINDBOMB</TACTIC>";

    public const string COMM_PERFECT = "<TACTIC>COMM_PERFECT</TACTIC>";
    public const string COMM_STANDFAST = "<TACTIC>COMM_STANDFAST</TACTIC>";
    public const string COMM_RECEIVE = "<TACTIC>COMM_RECEIVE</TACTIC>";

    public const string PVE_ATT_ONE = "<TACTIC>PVE_ATT_ONE</TACTIC>";
    public const string PVE_ATT_TWO = "<TACTIC>PVE_ATT_TWO</TACTIC>";
    public const string PVE_ATT_THREE = "<TACTIC>PVE_ATT_THREE</TACTIC>";

    public const string PVE_DEF_ONE = "<TACTIC>PVE_DEF_ONE</TACTIC>";
    public const string PVE_DEF_TWO = "<TACTIC>PVE_DEF_TWO</TACTIC>";
    public const string PVE_DEF_THREE = "<TACTIC>PVE_DEF_THREE</TACTIC>";

    public const string PVE_COM_ONE = "<TACTIC>PVE_COM_ONE</TACTIC>";
    public const string PVE_COM_TWO = "<TACTIC>PVE_COM_TWO</TACTIC>";
    public const string PVE_COM_THREE = "<TACTIC>PVE_COM_THREE</TACTIC>";

    public const string NULL = "<TACTIC>NULL</TACTIC>";
}
