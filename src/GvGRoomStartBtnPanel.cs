/*
 * Drives the local player's start or ready button in the GvG room, including an automatic
 * countdown that presses the button for them. Init supplies the room manager, whose OwnPlayerData
 * decides between the owner and member cases. TriggerAuto arms the timer, and Update then advances
 * it every frame through AutoLogic and rewrites the countdown text through
 * UpdateAutoBtnDisplayLogic. When the time runs out, the manager's StartGameBtn or Ready is called
 * with true, and a false result re-arms the countdown. UpdateStartBtnDisplay sets the plain button
 * labels and decides which button is visible.
 */
using UnityEngine;

/// <summary>
/// GvG 開始倒數按鈕面板
/// </summary>
public class GvGRoomStartBtnPanel : MonoBehaviour
{
    private WaitGvGRoomManager _manager;

    public GameObject StartBtn;
    public UILabel StartBtnLbl;

    public GameObject ReadyBtn;
    public UILabel ReadyBtnLbl;

    public float _autoStartTime = 8f;
    public float _autoReadyTime = 5f;

    /// <summary>
    /// _autoTime is the active countdown length, _autoTiming the seconds elapsed so far, and
    /// _autoLogic whether the countdown is running.
    /// </summary>
    public float _autoTime;
    public float _autoTiming;
    public bool _autoLogic;

    public void Init(WaitGvGRoomManager manager)
    {
        _manager = manager;
    }

    void Update()
    {
        AutoLogic();
        UpdateAutoBtnDisplayLogic();
    }
    void Start()
    {

    }

    void OnDestroy()
    {

    }

    // 觸發倒數
    public void TriggerAuto()
    {
        // Without the local player's record, nothing is armed and the previous timer state is
        // kept.
        if (_manager.OwnPlayerData == null)
            return;
        
        // For the room owner the length is set to _autoStartTime but the countdown stays off; only
        // other members start counting, from _autoReadyTime.
        if (_manager.OwnPlayerData.isHomeowners == 1)
        {
            _autoTime = _autoStartTime;
            _autoLogic = false;
            _autoTiming = 0f;
        }
        else
        {
            _autoTime = _autoReadyTime;
            _autoLogic = true;
            _autoTiming = 0f;
        }
    }

    // 倒數邏輯
    public void AutoLogic()
    {
        if (_autoLogic)
        {
            _autoTiming += Time.deltaTime;

            // With the default 5 s ready time, the action fires on the first frame where the
            // accumulated delta time reaches 5.
            if (_autoTiming >= _autoTime)
            {

                if (_manager.OwnPlayerData.isHomeowners == 1)
                {
                    if(_manager.StartGameBtn(true))
                    {
                        _autoLogic = false;
                    }
                    else
                    {
                        // A refused call restarts the countdown from zero through TriggerAuto, so
                        // the action is retried after every full period until it succeeds.
                        TriggerAuto();
                    }
                }
                else
                {
                    if(_manager.Ready(true))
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
    }

    // 更新按鈕顯示邏輯
    public void UpdateAutoBtnDisplayLogic()
    {
        if (!_autoLogic)
            return;

        if (_manager.OwnPlayerData.isHomeowners == 1)
        {

        }
        else
        {
            if (_manager.OwnPlayerData.state == (int)PlayerGVGState.Normal)
            {
                // Both values are truncated before subtracting: at 2.7 s elapsed with a 5 s ready
                // time, the label shows 5 - 2 = 3. This uses _autoReadyTime rather than _autoTime.
                int time = (int)_autoReadyTime - (int)_autoTiming;
                string str = string.Format(LanguageManager.GetText("WINGVG_BTN_STATE_TIME"), time);
                ReadyBtnLbl.text = str;
            }
        }
    }

    public void UpdateStartBtnDisplay()
    {
        if (_manager.OwnPlayerData.isHomeowners == 1)
        {
            ReadyBtn.gameObject.SetActive(false);
            StartBtn.gameObject.SetActive(true);
            
            // The owner's label depends on the match mode: in GvGMode it shows the matching or
            // start-match text according to IsMatching, and in any other mode it shows the battle
            // text.
            if (GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
            {
                if (GameProData.Inst().IsMatching)
                {
                    StartBtnLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_MATCHING");
                }
                else
                {
                    StartBtnLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_STARTMATCH");
                }
            }
            else
            {
                StartBtnLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_BATTLE");
            }
        }
        else
        {
            ReadyBtn.gameObject.SetActive(true);
            StartBtn.gameObject.SetActive(false);

            // A member in the Normal state is offered Ready; in any other state they are offered
            // cancel.
            if (_manager.OwnPlayerData.state == (int)PlayerGVGState.Normal)
            {
                ReadyBtnLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_READY_1");
            }
            else
            {
                ReadyBtnLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_CANCEL_READY");
            }
        }
    }
}
