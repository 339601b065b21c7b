/*
 * Drives the main menu window. On awake it registers itself under the main menu window ID and uses
 * the texture background as its collider. Each time it is shown it sets which buttons are visible
 * and resets the character model. Start wires the monthly card button and a slot machine
 * notification, and Update redraws the slot machine countdown every frame.
 */
using System;
using CSUI.Core;
using UnityEngine;
using AppStart;
using Broadcast;

public class UIMainMenu : UIBaseWindow
{
    public GameObject SlotMachineBtn;   //老虎机

    public UILabel SlotCdTimeLabel; //老虎机倒计时

    public GameObject SelmelinBtn;  //月卡

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinMainMenu;
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowData.colliderMode = UIWindowColliderMode.TextureBg;
    }

    public override void ShowWindow()
    {
        gameObject.SetActive(true);
        // The monthly card button follows the static GameStaticData flag again on every show, not
        // only on the first one.
        SelmelinBtn.SetActive(GameStaticData.IsShowWinSELMELIN);

        //Channel the game to judge key
        GameObject judgeBtn = GTool.GetGameObjectInChildByPathSimple(this.gameObject, "Root/MiddlePanel/FightModeSelect/JudgeBtn");
        if (judgeBtn != null)
        {
            // The judge button is shown only when both JudgeLock and ISJudge are positive. For
            // example, JudgeLock 1 with ISJudge 0 hides it, as does a missing lock.
            if (GameProData.Inst().player.me.JudgeLock > 0)
            {
                if (GameProData.Inst().player.me.ISJudge > 0)
                {
                    judgeBtn.SetActive(true);
                }
                else
                {
                    judgeBtn.SetActive(false);
                }
            }
            else
            {
                judgeBtn.SetActive(false);
            }

        }

        ShowSlotMachineBtn();


        UIModelManager.Instance.SetModelActive(true);
        UIModelManager.Instance.DefaultModel();
    }

    void Start()
    {
        if(SelmelinBtn != null)
        UIEventListener.Get(SelmelinBtn).onClick = OnSelmelinBtnClick;

        // Because it is added in Start and released in OnDestroy, this subscription lasts for the
        // object's whole lifetime, including while the window is hidden.
        ReceiveNotify.Add(80, OnSlotMachineInfoChange);
    }

    void OnDestroy()
    {
        ReceiveNotify.Release(80, OnSlotMachineInfoChange);
    }

    void Update()
    {
        if (GameProData.Inst().slotMachineInfo.isEnd == 0 && SlotCdTimeLabel != null)
        {
            int cdtime = GameProData.Inst().slotMachineInfo.cdtime;
            DateTime savaTime = GameProData.Inst().slotMachineInfo.saveTime;
            DateTime now = DateTime.UtcNow;
            System.TimeSpan span = now - savaTime;
            // Remaining seconds are the stored cooldown minus the UTC time elapsed since saveTime.
            // For example, cdtime 600 saved 100 seconds ago gives 500.
            int leftTime = cdtime - (int)span.TotalSeconds;
            string str = GTool.FormatTimeDes(leftTime);
            SlotCdTimeLabel.text = str;
        }

    }

    #region logic function
    private void ShowSlotMachineBtn()
    {
        if (SlotMachineBtn != null)
        {
            // An isEnd of 0 is the only case that shows the button, and it is the same condition
            // that lets Update refresh the countdown label.
            if (GameProData.Inst().slotMachineInfo.isEnd == 0)
            {
                SlotMachineBtn.SetActive(true);
            }
            else
            {
                SlotMachineBtn.SetActive(false);
            }
        }
    }

    private void OnSlotMachineInfoChange()
    {
        ShowSlotMachineBtn();
    }

    private void OnSelmelinBtnClick(GameObject obj)
    {
        UIManager.GetInstance().ShowWindow(HudType.WinSELMELIN);
    }
    #endregion

    #region invoke

    public void Invoke_ToJudge()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinJudgeSearch);
    }
    public void Invoke_ToSlotMachine()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinSlotMachine);
    }
    #endregion
}
