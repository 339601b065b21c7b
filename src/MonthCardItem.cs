/*
 * Shows one card offer, either monthly, half-year or permanent, with its remaining time or price,
 * a reward-claim button and a buy or renew button. Outside code calls one of the three Refresh
 * methods to choose the card. That method stores the task id and then sets labels, button
 * textures, colliders and the three reward backgrounds from player data, the task table and the
 * pay table. Start wires both button clicks. A reward click sends the task id stored by the last
 * Refresh call, so Refresh must run before the button can be used; until then the id is 0.
 */
using UnityEngine;
using CSUI.Core;

public class MonthCardItem : MonoBehaviour {

    /// <summary>
    /// Button backgrounds swapped by state: grey for claimed or already owned (with the collider
    /// disabled), red for a claimable reward, yellow for buying or renewing.
    /// </summary>
    public Texture comm_btn_grey_by;
    public Texture comm_btn_red_by;
    public Texture comm_btn_yellow_by;

    /// <summary>
    /// Both labels are optional: every write to them is null-checked.
    /// </summary>
    public UILabel left_time_lbl; 
    public UILabel price_lbl; 
    /// <summary>
    /// RewardButton, BuyButton, RewardLabel, RewardBG, BuyLabel and BuyBG are used without null
    /// checks in the Refresh methods, so they must be assigned before one runs; only Start
    /// tolerates missing buttons.
    /// </summary>
    public GameObject RewardButton;
    public GameObject BuyButton;
    /// <summary>
    /// Optional decorations: all three are shown once the reward is claimed, only the first while
    /// it is claimable, and none while the card is not owned.
    /// </summary>
    public GameObject rewardbg_1;
    public GameObject rewardbg_2;
    public GameObject rewardbg_3;
    public UILabel RewardLabel;
    public UITexture RewardBG;
    public UILabel BuyLabel;
    public UITexture BuyBG;

    /// <summary>
    /// Task id of the card last refreshed (41001, 41003 or 41004), read by the reward click.
    /// </summary>
    private int taskid;


    // Use this for initialization
    void Start () {
        // Each listener is attached only if its button exists, so a prefab without one of them
        // does not throw here.
        if (RewardButton != null)
        {
            UIEventListener.Get(this.RewardButton).onClick = RewardButtonOnClick;
        }
        if (BuyButton != null)
        {
            UIEventListener.Get(this.BuyButton).onClick = BuyButtonOnClick;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Turns remaining seconds into one localized phrase. Both thresholds are strict: exactly 86400
    /// falls to the hours branch and gives 24 hours, and exactly 3600 gives the less-than-an-hour
    /// text.
    /// </summary>
    string GetTimeStr(int _timeNum)
    {
        string _timeStr = string.Empty;
        if (_timeNum > 24 * 3600)
        {
            _timeStr = string.Format(LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_DAYS), UITools.ParseTimeToDay(_timeNum));
        }
        else if (_timeNum > 3600)
        {
            // Float division lets the ceiling round a partial hour up, e.g. 3601 s gives 1.0003
            // and then 2 hours; integer division would drop the remainder first.
            _timeStr = string.Format(LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_HOURS), Mathf.CeilToInt(_timeNum / 3600f));
        }
        else
        {
            // This text takes no argument, so nothing is formatted into it.
            _timeStr = LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_LESSHOURS);
        }
        return _timeStr;
    }

    public void RefreshMonth()
    {
        // Set first so a reward click always matches the card last drawn, whichever branch runs
        // below.
        this.taskid = 41001;
        // Remaining time in seconds, since it is passed straight to GetTimeStr.
        int _leftTime = GameProData.Inst().player.me.MonthCardTime;
        // Both labels are cleared first so text from an earlier refresh does not stay when a
        // branch below writes nothing.
        if (price_lbl != null)
        {
            price_lbl.text = string.Empty;
        }
        if (left_time_lbl != null)
        {
            left_time_lbl.text = string.Empty;
        }

        string _text = LanguageManager.GetText("WINCMCC_BTN_RENEW");
        string _reward_text = LanguageManager.GetText("WINCMCC_BTN_REWARDED");
        string _get_reward = LanguageManager.GetText("WINCMCC_BTN_GETREWARD");
        string _buy_text = LanguageManager.GetText("WINCMCC_BTN_RECHARGE");
        // Any positive time counts as an active card; zero or negative shows the purchase state.
        if (_leftTime > 0)
        {
            int _lefttime = _leftTime;
            string _timeStr = LanguageManager.GetText("WINCMCC_LEFTTIME");

            string _time = GetTimeStr(_lefttime);

            // The left-time text is a format string whose first placeholder receives the phrase
            // from GetTimeStr.
            _timeStr = string.Format(_timeStr, _time);
            if (left_time_lbl != null)
            {
                left_time_lbl.text = _timeStr;
            }
            RewardButton.SetActive(true);

            BuyButton.SetActive(true);
            // An active card can be renewed, so the buy button stays usable with renew text.
            BuyLabel.text = _text;
            BuyBG.mainTexture = comm_btn_yellow_by;
            // If the task table is null or lacks the entry, the reward button is shown but its
            // label, texture, collider and backgrounds keep whatever an earlier refresh left.
            if (ProxyTask.Instance.TaskDict != null && ProxyTask.Instance.TaskDict.ContainsKey(41001) )
            {
                DataTask task = ProxyTask.Instance.TaskDict[41001] ;
                if (task.stat == AchievementType.Task_Complete)
                {
                    // A completed task means the reward was already taken: disabling the collider
                    // stops further clicks, and grey marks it.
                    this.RewardButton.GetComponent<BoxCollider>().enabled = false;
                    this.RewardLabel.text = _reward_text;
                    this.RewardBG.mainTexture = comm_btn_grey_by;
                    if (rewardbg_1 != null)
                    {
                        rewardbg_1.SetActive(true);
                    }
                    if (rewardbg_2 != null)
                    {
                        rewardbg_2.SetActive(true);
                    }
                    if (rewardbg_3 != null)
                    {
                        rewardbg_3.SetActive(true);
                    }
                }
                else
                {
                    // Re-enabled explicitly because an earlier refresh of this same item may have
                    // disabled it.
                    this.RewardButton.GetComponent<BoxCollider>().enabled = true;
                    this.RewardLabel.text = _get_reward;
                    this.RewardBG.mainTexture = comm_btn_red_by;
                    if (rewardbg_1 != null)
                    {
                        rewardbg_1.SetActive(true);
                    }
                    if (rewardbg_2 != null)
                    {
                        rewardbg_2.SetActive(false);
                    }
                    if (rewardbg_3 != null)
                    {
                        rewardbg_3.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Without an active card there is nothing to claim, so the reward button and all
            // decorations are hidden.
            RewardButton.SetActive(false);

            BuyButton.SetActive(true);
            if (rewardbg_1 != null)
            {
                rewardbg_1.SetActive(false);
            }
            if (rewardbg_2 != null)
            {
                rewardbg_2.SetActive(false);
            }
            if (rewardbg_3 != null)
            {
                rewardbg_3.SetActive(false);
            }
            // Price comes from pay entry 1001. If the entry or its country price is missing, the
            // price label stays empty from the clearing above.
            if (XmlsManager.Inst.pay.ExchangeDataDict.ContainsKey(1001))
            {
                Pay _pay = XmlsManager.Inst.pay.ExchangeDataDict[1001];
                Globalpay _globalpay = UITools.GetCountryGlobalPay(_pay);
                if (_globalpay != null && price_lbl != null)
                {
                    price_lbl.text = UITools.GetCountryPay(_globalpay); 
                }
            }
            BuyLabel.text = _buy_text;
            BuyBG.mainTexture = comm_btn_yellow_by;
        }

    }

    public void RefreshHalfYear()
    {
        // Same flow as RefreshMonth, using task 41003, HalfYearCardTime and pay entry 1002.
        this.taskid = 41003;
        if (price_lbl != null)
        {
            price_lbl.text = string.Empty;

        }
        if (left_time_lbl != null)
        {
            left_time_lbl.text = string.Empty;
        }

        string _text = LanguageManager.GetText("WINCMCC_BTN_RENEW");
        string _reward_text = LanguageManager.GetText("WINCMCC_BTN_REWARDED");
        string _get_reward = LanguageManager.GetText("WINCMCC_BTN_GETREWARD");
        string _buy_text = LanguageManager.GetText("WINCMCC_BTN_RECHARGE");

        // Read after the labels are cleared; the order does not matter because nothing above uses
        // it.
        int _leftTime = GameProData.Inst().player.me.HalfYearCardTime;
        if (_leftTime > 0)
        {
            int _lefttime = _leftTime;
            string _timeStr = LanguageManager.GetText("WINCMCC_LEFTTIME");

            string _time = GetTimeStr(_lefttime);

            _timeStr = string.Format(_timeStr, _time);
            if (left_time_lbl != null)
            {
                left_time_lbl.text = _timeStr;
            }
            RewardButton.SetActive(true);

            BuyButton.SetActive(true);
            BuyLabel.text = _text;
            BuyBG.mainTexture = comm_btn_yellow_by;
            if (ProxyTask.Instance.TaskDict != null && ProxyTask.Instance.TaskDict.ContainsKey(41003))
            {
                DataTask task = ProxyTask.Instance.TaskDict[41003];
                if (task.stat == AchievementType.Task_Complete)
                {
                    this.RewardButton.GetComponent<BoxCollider>().enabled = false;
                    this.RewardLabel.text = _reward_text;
                    this.RewardBG.mainTexture = comm_btn_grey_by;
                    if (rewardbg_1 != null)
                    {
                        rewardbg_1.SetActive(true);
                    }
                    if (rewardbg_2 != null)
                    {
                        rewardbg_2.SetActive(true);
                    }
                    if (rewardbg_3 != null)
                    {
                        rewardbg_3.SetActive(true);
                    }
                }
                else
                {
                    this.RewardButton.GetComponent<BoxCollider>().enabled = true;
                    this.RewardLabel.text = _get_reward;
                    this.RewardBG.mainTexture = comm_btn_red_by;
                    if (rewardbg_1 != null)
                    {
                        rewardbg_1.SetActive(true);
                    }
                    if (rewardbg_2 != null)
                    {
                        rewardbg_2.SetActive(false);
                    }
                    if (rewardbg_3 != null)
                    {
                        rewardbg_3.SetActive(false);
                    }
                }
            }
        }
        else
        {
            RewardButton.SetActive(false);

            BuyButton.SetActive(true);
            if (rewardbg_1 != null)
            {
                rewardbg_1.SetActive(false);
            }
            if (rewardbg_2 != null)
            {
                rewardbg_2.SetActive(false);
            }
            if (rewardbg_3 != null)
            {
                rewardbg_3.SetActive(false);
            }

            if (XmlsManager.Inst.pay.ExchangeDataDict.ContainsKey(1002))
            {
                Pay _pay = XmlsManager.Inst.pay.ExchangeDataDict[1002];
                Globalpay _globalpay = UITools.GetCountryGlobalPay(_pay);
                if (_globalpay != null && price_lbl != null)
                {
                    price_lbl.text = UITools.GetCountryPay(_globalpay);
                }
            }
            BuyLabel.text = _buy_text;
            BuyBG.mainTexture = comm_btn_yellow_by;
        }

    }

    public void RefreshPermanent()
    {
        // Unlike the timed cards, ownership here is a flag, so an owned card shows fixed text with
        // no time and cannot be bought again.
        this.taskid = 41004;
        bool _isForver = GameProData.Inst().player.me.ForverCard;
        if (price_lbl != null)
        {
            price_lbl.text = string.Empty;

        }
        if (left_time_lbl != null)
        {
            left_time_lbl.text = string.Empty;
        }

        // Shown as is, without formatting, because a permanent card has no remaining time.
        string _timeStr = LanguageManager.GetText("WINCMCC_LEFTTIME_PREM");
        string _buy_text = LanguageManager.GetText("WINCMCC_BTN_BOUGHT");
        string _reward_text = LanguageManager.GetText("WINCMCC_BTN_REWARDED");
        string _get_reward = LanguageManager.GetText("WINCMCC_BTN_GETREWARD");
        string _buy_re_text = LanguageManager.GetText("WINCMCC_BTN_RECHARGE");

        if (_isForver)
        {
            if (left_time_lbl != null)
            {
                left_time_lbl.text = _timeStr;
            }
            RewardButton.SetActive(true);

            BuyButton.SetActive(true);
            BuyLabel.text = _buy_text;
            // The buy button stays visible but grey, showing the bought text.
            BuyBG.mainTexture = comm_btn_grey_by;

            // Disabling the collider is what actually blocks a repeat purchase; the texture only
            // marks it.
            this.BuyButton.GetComponent<BoxCollider>().enabled = false;

            // Reward handling matches the timed cards, keyed by task 41004.
            if (ProxyTask.Instance.TaskDict != null && ProxyTask.Instance.TaskDict.ContainsKey(41004))
            {
                DataTask task = ProxyTask.Instance.TaskDict[41004];
                if (task.stat == AchievementType.Task_Complete)
                {
                    this.RewardButton.GetComponent<BoxCollider>().enabled = false;
                    this.RewardLabel.text = _reward_text;
                    this.RewardBG.mainTexture = comm_btn_grey_by;
                    if (rewardbg_1 != null)
                    {
                        rewardbg_1.SetActive(true);
                    }
                    if (rewardbg_2 != null)
                    {
                        rewardbg_2.SetActive(true);
                    }
                    if (rewardbg_3 != null)
                    {
                        rewardbg_3.SetActive(true);
                    }
                }
                else
                {
                    this.RewardButton.GetComponent<BoxCollider>().enabled = true;
                    this.RewardLabel.text = _get_reward;
                    this.RewardBG.mainTexture = comm_btn_red_by;
                    if (rewardbg_1 != null)
                    {
                        rewardbg_1.SetActive(true);
                    }
                    if (rewardbg_2 != null)
                    {
                        rewardbg_2.SetActive(false);
                    }
                    if (rewardbg_3 != null)
                    {
                        rewardbg_3.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Not owned: hide the reward and offer the purchase, priced from pay entry 1003.
            RewardButton.SetActive(false);

            BuyButton.SetActive(true);
            if (rewardbg_1 != null)
            {
                rewardbg_1.SetActive(false);
            }
            if (rewardbg_2 != null)
            {
                rewardbg_2.SetActive(false);
            }
            if (rewardbg_3 != null)
            {
                rewardbg_3.SetActive(false);
            }
            if (XmlsManager.Inst.pay.ExchangeDataDict.ContainsKey(1003))
            {
                Pay _pay = XmlsManager.Inst.pay.ExchangeDataDict[1003];
                Globalpay _globalpay = UITools.GetCountryGlobalPay(_pay);
                if (_globalpay != null && price_lbl != null)
                {
                    price_lbl.text = UITools.GetCountryPay(_globalpay);
                }

            }
            // Purchase text on yellow, like the non-owned timed cards.
            BuyLabel.text = _buy_re_text;
            BuyBG.mainTexture = comm_btn_yellow_by;
        }
    }

    void RewardButtonOnClick(GameObject button)
    {
        // Uses whatever id the last Refresh stored. The object is not kept, and the card is not
        // redrawn here; the claimed state appears only after a later Refresh.
        new NetSendGetTaskPrize(this.taskid);
    }

    void BuyButtonOnClick(GameObject button)
    {
        // Set before the window call so the flag is already true when ShowWindow runs.
        WinSELMELIN.isWinSELMELINOpenUI = true;
        UIManager.GetInstance().ShowWindow(HudType.winRecharge, HudType.WinSELMELIN, null);
    }
}
