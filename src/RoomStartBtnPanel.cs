/*
 * Runs the wait-room start and ready buttons and a per-frame auto-action countdown. Init must
 * supply the WaitRoomManager before Update runs, since the countdown and label code read its
 * OwnPlayerData. TriggerAuto arms the countdown only for a player whose isHomeowners is not 1. For
 * the owner it sets the start duration but leaves the countdown off. Each frame AutoLogic advances
 * the timer; when time is up it calls the manager's Ready or StartGameBtn with true, stops on
 * success and re-arms through TriggerAuto on failure, while UpdateAutoBtnDisplayLogic writes the
 * seconds left into the ready label.
 */
using UnityEngine;

public class RoomStartBtnPanel : MonoBehaviour
{
    WaitRoomManager _manager;

    public GameObject StartBtn;
    public UILabel StartBtnLbl;

    public GameObject ReadyBtn;
    public UILabel ReadyBtnLbl;

    /// <summary>
    /// Length in seconds of the running countdown. TriggerAuto sets it to _autoStartTime for the
    /// owner and _autoReadyTime for everyone else.
    /// </summary>
    private float _autoTime;
    private float _autoStartTime = 8f;
    private float _autoReadyTime = 5f;

    /// <summary>
    /// Seconds elapsed since the last TriggerAuto call, which resets it to 0.
    /// </summary>
    private float _autoTiming;
    private bool _autoLogic;

    public void Init(WaitRoomManager manager)
    {
        this._manager = manager;
    }

    private void Update()
    {
        AutoLogic();

        UpdateAutoBtnDisplayLogic();
    }

    private void Start()
    {

    }

    private void OnDestroy()
    {

    }

    public void TriggerAuto()
    {
        // Nothing is armed without own player data, so AutoLogic and the label update stay off.
        if (this._manager.OwnPlayerData == null) return;

        if (this._manager.OwnPlayerData.isHomeowners == 1)
        {
            _autoTime = _autoStartTime;

            // The owner's countdown is left off, so the owner branch in AutoLogic runs only if the
            // flag reads 1 when a countdown armed for a non-owner ends.
            _autoLogic = false;
            _autoTiming = 0;
        }
        else
        {
            _autoTime = _autoReadyTime;

            _autoLogic = true;
            _autoTiming = 0;
        }
    }

    void AutoLogic()
    {
        if (_autoLogic == false) return;

        _autoTiming += Time.deltaTime;

        // For example, a non-owner with _autoTime 5 reaches this once the frame deltas add up to 5
        // seconds, and Ready(true) is then called once.
        if (_autoTiming >= _autoTime)//到点触发逻辑
        {

            if (this._manager.OwnPlayerData.isHomeowners == 1)
            {
                if (this._manager.StartGameBtn(true))
                {
                    _autoLogic = false;
                }
                else
                {
                    // On failure TriggerAuto re-reads the owner flag and restarts from zero, so
                    // the attempt repeats every cycle until it succeeds.
                    TriggerAuto();
                }
            }
            else
            {
                if (this._manager.Ready(true))
                {
                    _autoLogic = false;
                }
                else
                {
                    TriggerAuto();
                }
            }
        }
    }

    void UpdateAutoBtnDisplayLogic()
    {
        if (!_autoLogic) return;

        if (this._manager.OwnPlayerData.isHomeowners != 1)
        {
            if (this._manager.OwnPlayerData.state == 0)
            {
                // Both values are truncated to int before subtracting: with _autoTiming 2.7 the
                // label shows the ready text followed by 5 - 2 = 3. It shows only while state is
                // 0.
                ReadyBtnLbl.text = LanguageManager.GetText("ROOM_LABEL_READY") + ((int)_autoReadyTime - (int)_autoTiming);
            }
        }
    }

    /// <summary>
    /// 更新准备开始按钮的显示
    /// </summary>
    public void UpdateStartBtnDisplay()
    {
        if (this._manager.OwnPlayerData.isHomeowners == 1)//如果是房主
        {
            ReadyBtn.gameObject.SetActive(false);
            StartBtn.gameObject.SetActive(true);

            if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
            {
                if (GameProData.Inst().IsMatching)
                {
                    StartBtnLbl.text = LanguageManager.GetText(LanguageKey.WINGVG_BTN_STATE_MATCHING);
                }
                else
                {
                    StartBtnLbl.text = LanguageManager.GetText(LanguageKey.WINGVG_BTN_STATE_STARTMATCH);
                }
            }
            else
            {
                StartBtnLbl.text = LanguageManager.GetText(LanguageKey.WINGVG_BTN_STATE_BATTLE);
            }
        }
        else//准备的玩家
        {
            ReadyBtn.gameObject.SetActive(true);
            StartBtn.gameObject.SetActive(false);

           // Both match-mode branches set the same texts: state 0 shows the ready text, and any
           // other state shows the cancel-ready text.
           if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
            {
                if (this._manager.OwnPlayerData.state == 0)
                {
                    ReadyBtnLbl.text = LanguageManager.GetText(LanguageKey.WINGVG_BTN_STATE_READY_1);
                }
                else
                {
                    ReadyBtnLbl.text = LanguageManager.GetText(LanguageKey.WINGVG_BTN_STATE_CANCEL_READY);
                }
            }
            else
            {
                if (this._manager.OwnPlayerData.state == 0)
                {
                    ReadyBtnLbl.text = LanguageManager.GetText(LanguageKey.WINGVG_BTN_STATE_READY_1);
                }
                else
                {
                    ReadyBtnLbl.text = LanguageManager.GetText(LanguageKey.WINGVG_BTN_STATE_CANCEL_READY);
                }
            }
        }
    }
}
