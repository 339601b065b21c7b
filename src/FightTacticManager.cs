/*
 * Drives the in-fight tactic chat panel. Start picks a FightTacticMode subclass from the room's
 * game mode string, initializes it with this component's buttons, wires every click and subscribes
 * to event 123. The open button reveals three category toggles and three phrase buttons. A
 * category click makes the mode relabel the phrase buttons, and a phrase click asks the mode for
 * the matching tag, then formats it and sends it through the chat object manager. Visibility is
 * recomputed on start, on event 123 and whenever the static isChangeTacticValue flag is raised.
 */
using UnityEngine;
using Fighting;
using Combat.Data;

public class FightTacticManager : MonoBehaviour
{
    /// <summary>
    /// Minimum seconds between two sent tactic messages; SendChatTacticByBtn loads it into
    /// mSendcdtime and Update counts it down.
    /// </summary>
    private const float SENDCDTIME = 1F;//发送聊天信息间隔时间

    public FightChatObjectManager mFightChatObjectManager;//聊天框管理器

    public UIFightBase mUIFightBase;//ui管理器

    public GameObject mBtnTacticOpen;
    public GameObject mBtnTacticClose;

    public GameObject mTacticGroup;
    public GameObject mBtnAtt;
    public GameObject mBtnDef;
    public GameObject mBtnComm;
    public GameObject mBtnTactic1;
    public GameObject mBtnTactic2;
    public GameObject mBtnTactic3;

    /// <summary>
    /// Static so other code can request a visibility refresh without a reference; Update clears it
    /// and reruns ShowTacticUI once per raise, and Start clears any value left from an earlier
    /// fight.
    /// </summary>
    public static bool isChangeTacticValue = false;
    private float mSendcdtime = 0;//上一次发送聊天时间
    private TacticType tacticType = TacticType.ATT;
    private FightTacticMode mode;
    /// <summary>
    /// Static switch read by ShowTacticUI: while it is 0 the open button stays hidden whatever the
    /// local preference says.
    /// </summary>
    public static int mTacticsSoundServerPrefs = 0;
    /// <summary>
    /// Set while event 123 reports the panel off; ShowTacticUI then hides everything before
    /// checking any other condition.
    /// </summary>
    private bool mRoleWatchView;

    void Start()
    {
        isChangeTacticValue = false;
        // The mode is created once; Init copies the button references into it, so it must run
        // before any Refresh or GetTacticChat call from the click handlers.
        if (mode == null)
        {
            if (PhotonTool.lastRoomData.gameMode == "Trb" ||
                PhotonTool.lastRoomData.gameMode == "Gost" ||
                PhotonTool.lastRoomData.gameMode == "Ttrb" ||
                PhotonTool.lastRoomData.gameMode == "Qua" ||
                PhotonTool.lastRoomData.gameMode == "Tqua" ||
                PhotonTool.lastRoomData.gameMode == "Tquat" ||
                PhotonTool.lastRoomData.gameMode == "Gtrb" ||
                PhotonTool.lastRoomData.gameMode == "Trb5v5")
            {
                mode = new FightTacticModeBurst();
            }
            else if (PhotonTool.lastRoomData.gameMode == "Mpe" ||
                PhotonTool.lastRoomData.gameMode == "Moba" ||
                PhotonTool.lastRoomData.gameMode == "ArkNew")
            {
                mode = new FightTacticModePve();
            }
            else
            {
                mode = new FightTacticModeNormal();
            }
            mode.Init(this);
        }

        UIEventListener.Get(mBtnTacticOpen).onClick = OnClickBtnTacticOpen;
        UIEventListener.Get(mBtnTacticClose).onClick = OnClickBtnTacticClose;

        UIEventListener.Get(mBtnAtt).onClick = OnClickBtnAtt;
        UIEventListener.Get(mBtnDef).onClick = OnClickBtnDef;
        UIEventListener.Get(mBtnComm).onClick = OnClickBtnComm;

        UIEventListener.Get(mBtnTactic1).onClick = OnClickBtnTactic1;
        UIEventListener.Get(mBtnTactic2).onClick = OnClickBtnTactic2;
        UIEventListener.Get(mBtnTactic3).onClick = OnClickBtnTactic3;

        // Registered under the same key and handler that OnDestroy releases, so the subscription
        // does not outlive this component.
        EventNotify.Add<bool>(123, FIGHT_CHATTACTIC_ONOFF);

        ShowTacticUI();
    }

    /// <summary>
    /// Event 123 handler: true hides the open button and group and keeps them hidden through
    /// mRoleWatchView; false clears that lock and lets ShowTacticUI decide again.
    /// </summary>
    private void FIGHT_CHATTACTIC_ONOFF(bool isoff)
    {
        if (isoff)//关闭chat和tactic
        {
            mRoleWatchView = true;
            mBtnTacticOpen.SetActive(false);
            mTacticGroup.SetActive(false);
        }
        else//开启chat和tactic
        {
            mRoleWatchView = false;
            ShowTacticUI();
        }

    }

    /*
     * 显示tactic界面
     * 1.若tactics开关开，一律显示
     * 2.tactics开关默认开
     * 3.单人排除
     * 4.峡谷排除
     */
    private void ShowTacticUI()
    {
        //观察者模式，战术指挥不用显示
        if (mRoleWatchView)
        {
            mBtnTacticOpen.SetActive(false);
            mTacticGroup.SetActive(false);
            return;
        }

        // Local preference, defaulting to 1 (shown) when never saved; the later checks can only
        // turn it off, never on.
        bool tacticVisible = PlayerPrefs.GetInt(SystemSetStaticData.VoicePrefs, 1) == 1;

        if ((PhotonTool.lastRoomData.gameMode == "Pve" ||
                PhotonTool.lastRoomData.gameMode == "Guide" ||
                PhotonTool.lastRoomData.gameMode == "Bot" ||
                PhotonTool.lastRoomData.gameMode == "Person" ||
                PhotonTool.lastRoomData.gameMode == "Path" ||
                PhotonTool.lastRoomData.gameMode == "That" ||
                PhotonTool.lastRoomData.gameMode == "Thuav"
                ) || PhotonTool.IsInSingleMission())
        {
            tacticVisible = false;
        }

        if (mTacticsSoundServerPrefs == 0)
        {
            tacticVisible = false;
        }

        // The group starts closed either way; only the open button depends on the result, so the
        // player must click it to see the phrases.
        if (tacticVisible)
        {
            mBtnTacticOpen.SetActive(true);
            mTacticGroup.SetActive(false);
        }
        else
        {
            mBtnTacticOpen.SetActive(false);
            mTacticGroup.SetActive(false);
        }
    }

    void OnDestroy()
    {
        EventNotify.Release<bool>(123, FIGHT_CHATTACTIC_ONOFF);
    }

    void Update()
    {
        if (isChangeTacticValue)
        {
            isChangeTacticValue = false;
            ShowTacticUI();
        }

        // The value may end slightly below zero, which SendChatTacticByBtn treats the same as
        // zero.
        if (mSendcdtime > 0)
        {
            mSendcdtime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Tactic Open
    /// </summary>
    private void OnClickBtnTacticOpen(GameObject go)
    {
        mBtnTacticOpen.SetActive(false);
        mTacticGroup.SetActive(true);

        // Opening always resets to the attack category and checks its toggle, so the phrase labels
        // and the highlighted category agree even if another category was picked before closing.
        mode.Refresh(TacticType.ATT);
        mBtnAtt.GetComponent<UIToggle>().value = true;
    }

    /// <summary>
    /// Tactic Close
    /// </summary>
    private void OnClickBtnTacticClose(GameObject go)
    {
        mBtnTacticOpen.SetActive(true);
        mTacticGroup.SetActive(false);
    }

    /// <summary>
    /// Att
    /// </summary>
    private void OnClickBtnAtt(GameObject go)
    {
        mode.Refresh(TacticType.ATT);
    }

    /// <summary>
    /// Def
    /// </summary>
    private void OnClickBtnDef(GameObject go)
    {
        mode.Refresh(TacticType.DEF);
    }

    /// <summary>
    /// Comm
    /// </summary>
    private void OnClickBtnComm(GameObject go)
    {
        mode.Refresh(TacticType.COMM);
    }

    /// <summary>
    /// Tactic1
    /// </summary>
    private void OnClickBtnTactic1(GameObject go)
    {
        SendChatTacticByBtn(TacticBtn.One);
    }

    /// <summary>
    /// Tactic2
    /// </summary>
    private void OnClickBtnTactic2(GameObject go)
    {
        SendChatTacticByBtn(TacticBtn.Two);
    }

    /// <summary>
    /// Tactic3
    /// </summary>
    private void OnClickBtnTactic3(GameObject go)
    {
        SendChatTacticByBtn(TacticBtn.Three);
    }

    private void SendChatTacticByBtn(TacticBtn btn)
    {
        // Clicks during the cooldown are dropped, not queued: with SENDCDTIME 1, a second click
        // 0.4 seconds after a send does nothing.
        if (mSendcdtime > 0)
        {
            return;
        }
        mSendcdtime = SENDCDTIME;
        SendChatTactic(mode.GetTacticChat(btn));
    }

    private void SendChatTactic(string chat_tactic)
    {
        mBtnTacticOpen.SetActive(true);
        mTacticGroup.SetActive(false);

        FightPlayerData mFightPlayerData = FightPlayerDataManager.Inst.GetSelf();
        string chatContent = FightChatObjectManager.GetFigthChatTacticContent(chat_tactic);
        int weaponsSuffix = (int)PlayerWponPackge.suffix;
        // The coloured display text comes before the #TACTIC# marker, and the raw tag plus weapon
        // suffix follow it; for player P1, tag <TACTIC>ATT_FORWARD</TACTIC> and suffix 2 the
        // result is [ffcc00]P1:text[-] #TACTIC# <TACTIC>ATT_FORWARD</TACTIC>2.
        chatContent = "[ffcc00]" + mFightPlayerData.playerName + ":" + chatContent + "[-] #TACTIC# " + chat_tactic + weaponsSuffix;
        mFightChatObjectManager.SendFightChatTactic(chatContent);
    }
}
