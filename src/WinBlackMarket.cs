/*
 * Popup for the black market that switches between a question panel and a market panel by tab, and
 * refreshes both countdowns every second. Init wires the tab callback, both panels and the close
 * button, then starts the repeating refresh.
 */
using CSUI.Core;
using UnityEngine;
using BlackMarket.part;

public class WinBlackMarket : CSUI.Core.UIBaseWindow
{
    public BlackMarketByTab bmTab;
    public WinQuestion winQuestion;
    public WinMarket winMarket;
    public GameObject btnClose;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinBlackMarket;
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    //初始化当前窗口的一些自定义数据
    protected override void InitWindowCoreData()
    {
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_HUD_NAME);
        base.InitWindowCoreData();
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void Init()
    {
        bmTab.Init(TabCallBack);
        winQuestion.Init(1);
        winMarket.Init();

        UIEventListener.Get(btnClose).onClick = OnClickClose;

        // Refresh is invoked by name every second after a one-second delay; renaming it stops the
        // updates without a compile error.
        base.InvokeRepeating("Refresh", 1f, 1f);
    }

    private void OnDestroy()
    {
        winQuestion.Clear();
        winMarket.Clear();
    }

    private void Refresh()
    {
        winQuestion.RefreshCoolTime();
        winMarket.RefreshCoolTime();
    }

    public void TabCallBack(int type)
    {
        // Only types 1 and 2 show a panel; any other value, such as 0 from the unopened tab, hides
        // both.
        winQuestion.self.SetActive(type == 1);
        winMarket.self.SetActive(type == 2);

        if (type == 1)
        {
            //是否开启答题
            if (GameProData.Inst().questionServerData.isAnswer == 0)
            {
                // isAnswer 0 shows the no-update text and hides the countdown label.
                winQuestion.timeCoolLab.text = LanguageManager.GetText(LanguageKey.WINBLACKMARKET_QUESTION_UPDATE_NONE);
                winQuestion.timeCoolValueLab.enabled = false;
            }
            else
            {
                winQuestion.timeCoolLab.text = LanguageManager.GetText(LanguageKey.WINBLACKMARKET_QUESTION_UPDATE_TIME);
                winQuestion.timeCoolValueLab.enabled = true;
                // Example: a next refresh of 1000 and a current stamp of 940 pass 60 to
                // FormatDateTime.
                int tempTime = GameProData.Inst().questionNextRefreshTime - GTool.GetCurTimeStamp();
                winQuestion.timeCoolValueLab.text = UITools.FormatDateTime(tempTime);
            }
        }
        else if (type == 2)
        {
            // Only the caption is reset here; the countdown value is not set in this method.
            winMarket.timeCoolLab.text = LanguageManager.GetText(LanguageKey.WINBLACKMARKET_EQUIP_UPDATE_TIME);
            winMarket.timeCoolValueLab.enabled = true;
        }
    }

    public void OnClickClose(GameObject go)
    {
        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinBlackMarket);
    }
}
