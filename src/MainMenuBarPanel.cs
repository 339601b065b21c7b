/*
 * Backs the main menu bar. Its public Invoke methods open individual windows through the UI
 * manager. FindBtn lets other code locate a bar button by object name or by the HudType it is
 * paired with in Btns. On Start, the task button effect is shown or hidden by the level check, and
 * three fixed buttons in the bar grid are hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuBarPanel : CSUI.Core.UIBaseWindow
{
    /// <summary>
    /// Pairs of HudType and button, filled in the inspector; FindBtn returns the first match in
    /// list order, or null if none matches.
    /// </summary>
    public List<Btn> Btns;
    private HudType _clickHudType;
    private GameObject _effectObj;
    public UIGrid BarGrid;
    public GameObject taskButtonEffect;
    private bool _banClick;
    [System.Serializable]
    public class Btn
    {
        public HudType btnType;
        public GameObject btn;
    }



    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
    }

    // Use this for initialization
    void Start()
    {

        CheckEffectShowByTask();
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// 是否显示任务按钮特效
    /// </summary>
    public void CheckEffectShowByTask()
    {
        if (GameProData.Inst().IsShowShowEffectByLevel())
        {
            if(taskButtonEffect!=null)
            taskButtonEffect.SetActive(true);
        }
        else
        {
            if (taskButtonEffect != null)
            taskButtonEffect.SetActive(false);
        }

        // These three children are hidden whatever the level check returned; FindChild returns
        // null for a missing name, so a renamed child makes this line throw.
        BarGrid.transform.FindChild("TaskButton").gameObject.SetActive(false);
        BarGrid.transform.FindChild("GuideButton").gameObject.SetActive(false);
        BarGrid.transform.FindChild("Achievement").gameObject.SetActive(false);
    }



    //打开任务面板
    public void Invoke_Task()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winTaskPanel);
    }

    //打开仓库面板
    public void Invoke_CangKu()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinWarehouse);
    }

    //公会
    public void Invoke_Guild()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinGuild);
    }

    public void InvokeUAV()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinUAV);
    }

    public void Invoke_Achieve()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winAchieve);
    }

    public void Invoke_Shop()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinShop);
    }

    //幸运范围（PBT之战)
    public void Invoke_LuckyRange()
    {
        // The static mode is set to 0 before the window is opened, so the window reads 0 when it
        // shows.
        WinLuckRanageManager.mSeleteTypeMode = 0;
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinLuckRangePanel);
    }

    void OpenHud()
    {
        // The open ban is lifted before OpenHud is called with the stored _clickHudType, and
        // _banClick is cleared after the call.
        HudManager.Instance.BanOpenHud = false;
        HudManager.Instance.OpenHud(_clickHudType, HudLoadType.Loader, true, false);
        _banClick = false;
    }
    /// <summary>
    /// Finds the button.
    /// </summary>
    /// <returns>The button.</returns>
    /// <param name="btnName">Btn name.</param>
    public Transform FindBtn(string btnName)
    {
        foreach (Btn btnData in Btns)
        {
            if (btnName == btnData.btn.name)
            {
                return btnData.btn.transform;
            }
        }
        return null;
    }
    public Transform FindBtn(HudType hudType)
    {
        foreach (var btnData in Btns)
        {
            if (hudType == btnData.btnType)
            {
                return btnData.btn.transform;
            }
        }
        return null;
    }
}
