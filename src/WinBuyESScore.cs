/*
 * Pop-up that offers buying score back during a battle, showing how many purchases are left and
 * the score gained. While the player's score is zero or below, or a reborn purchase is pending,
 * Update runs a countdown from 8 on the buy button and, when it runs out, closes the window and
 * leaves the room, as Close and Cancel also do in that state. The buy button sends
 * NetSendBuyESscore only while both purchase limits allow it.
 */
using UnityEngine;
using Combat.Game;
using CSUI.Core;

public class WinBuyESScore :UIBaseWindow
{
    public GameObject mBuyScoreCloseBtn;
    public GameObject mBuyScoreBuyBtn;
    public GameObject mBuyScoreCancelBtn;
    public UILabel buyBtnTxt;
    public UILabel tipsTxt;
    public UILabel descTxt;

    private int cdTime = 0;
    string btnbuytext;

    /// <summary>
    /// windowID and the pop-up type are set before base.InitWindowOnAwake, and InitWindowCoreData
    /// then builds the UI, so InitUI runs during wake.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.winBuyESScore;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowData.showMode = CSUI.Core.UIWindowShowMode.DoNothing;
        InitUI();
    }
    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    public void InitUI()
    {
        btnbuytext = LanguageManager.GetText("WINESPORT_EXCHANGE_COMFIRM");
        // The countdown starts at 8 only in the out-of-score or pending-reborn state; otherwise
        // cdTime stays 0 and the button keeps its text.
        if (CombatModePerson.mCurrMyScore <= 0 || CombatModePerson.mWaitBuyReborn)
        {
            cdTime = 8;
            buyBtnTxt.text = string.Format(btnbuytext, cdTime);
        }
        UIEventListener.Get(mBuyScoreCloseBtn).onClick = BuyScoreCloseBtn;
        UIEventListener.Get(mBuyScoreBuyBtn).onClick = BuyScoreBuyBtn;
        UIEventListener.Get(mBuyScoreCancelBtn).onClick = BuyScoreCancelBtn;

        ShowUI();
    }
    private void ShowUI()
    {
        int buyNum = GameProData.Inst().DataManagerES.mBattleScoreInfo.jjbnum;
        int score = GameProData.Inst().DataManagerES.mBattleScoreInfo.basescore;
        if (GameProData.Inst().DataManagerES.mBattleScoreInfo.isbuydouble == 1)
        {
            // A double purchase doubles the shown score: basescore 50 with isbuydouble 1 gives
            // 100.
            score *= 2;
        }
        string tip = LanguageManager.GetText("WINESPORT_EXCHANGE_TIP");
        tipsTxt.text = string.Format(tip, buyNum, score);
        string desc = LanguageManager.GetText("WINESPORT_EXCHANGE_DESC");
        descTxt.text = string.Format(desc, UIFightModePerson.mMaxRewardRank, UIFightModePerson.mCurrRank);
    }

    private float second = 0;
    void Update()
    {
        if (CombatModePerson.mCurrMyScore <= 0 || CombatModePerson.mWaitBuyReborn)
        {
            // second collects frame time and each full second lowers cdTime by one: from 8 the
            // label reads 7 down to 0, and the tick that reaches -1 closes the window, about nine
            // seconds after opening.
            if (second >= 1)
            {
                second = 0;
                cdTime--;
                if (cdTime <= -1)
                {
                    CloseUI();
                    // The state is checked again after closing, so the room is left only if the
                    // player still has no score or is waiting to buy reborn.
                    if (CombatModePerson.mCurrMyScore <= 0 || CombatModePerson.mWaitBuyReborn)
                    {
                        LeaveRoom();
                    }
                }
                else
                {
                    buyBtnTxt.text = string.Format(btnbuytext, cdTime);
                }
            }
            else
            {
                second += Time.deltaTime;
            }
        }
    }


    void BuyScoreBuyBtn(GameObject btn)
    {
        int buyCount = GameProData.Inst().DataManagerES.mBattleScoreInfo.buycount;
        int buycanCount = GameProData.Inst().DataManagerES.mBattleScoreInfo.canbuycount;
        int thisbuyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.thisbuycount;
        int thiscanbuycount = GameProData.Inst().DataManagerES.BattleScoreInfo.thiscanbuycount;
        // Both the total count and this round's count must be below their limits; when either is
        // reached the click does nothing and the window stays open.
        if (buyCount < buycanCount && thisbuyCount < thiscanbuycount)
        {
            if (CombatModePerson.mCurrMyScore > 0)
            {
                new NetSendBuyESscore();
                CloseUI();
            }
            else if (CombatModePerson.mWaitBuyReborn)
            {
                if (CombatModePerson.mCurrMyScore <= 0)
                {
                    new NetSendBuyESscore();
                    CloseUI();
                }
            }
        }

    }
    void BuyScoreCloseBtn(GameObject btn)
    {
        CloseUI();
        if (CombatModePerson.mCurrMyScore <= 0 || CombatModePerson.mWaitBuyReborn)
        {
            LeaveRoom();
        }
    }
    void BuyScoreCancelBtn(GameObject btn)
    {
        CloseUI();
        if (CombatModePerson.mCurrMyScore <= 0 || CombatModePerson.mWaitBuyReborn)
        {
            LeaveRoom();
        }
    }

    void LeaveRoom()
    {
        //窗口关闭以后解散房间
        if (PhotonTool.roundState != RoundState.TotalEnded)
        {
            PhotonTool.roundState = RoundState.Logout;
        }
        GameRunningData.Instance.exitGame(true);
        if (PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav")
        {
            GameProData.Inst().DataManagerES.State = EESState.End;
        }
    }
    void OnCloseClick(GameObject go)
    {
        CloseUI();
    }
    public void CloseUI()
    {
        UIManager.GetInstance().HideWindow(windowID, null);
    }

}
