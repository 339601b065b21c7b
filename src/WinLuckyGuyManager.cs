/*
 * Animates a prize wheel of toggles that is driven by the shared luckyGuy data. The draw buttons
 * send a network request only while no spin is running. Once luckyGuy.isRefresh is raised, Update
 * moves the lit toggle one step every betweenTime seconds, speeding up, then cruising, then
 * slowing until it stops on the result slot. A finished spin drops the front result, and in
 * ten-draw mode a new spin starts while results remain. The complete button skips straight to the
 * end.
 */
using UnityEngine;

using System.Collections.Generic;

using static Fighting.FightPlayerDataManager;

public class WinLuckyGuyManager : BaseWin
{
    public UIButton TenTimeButton;
    public UIButton SingleTimeButton;
    public UIButton CompleteButton;

    public List<UIToggle> LuckyGuyList;

    #region 当前中奖状态

    //当前转盘状态
    private int curIndex;
    /// <summary>
    /// Time accumulated since the last step, compared each frame against betweenTime.
    /// </summary>
    private float delayTime;
    private int curCanGetIndex;

    private int curTurnMaxCount;
    private int curTurnIndex;

    private List<int> getIdListForTenTime = new List<int>();

    #endregion

    #region 当前转一轮需要的时间

    private int maxCount = 8;
    private float betweenTime = 0.8f;

    #endregion

	// Use this for initialization
	void Start () {
        m_selfTransform = transform;
        initShow();

        CompleteButton.gameObject.SetActive(false);
	}   

    public void SingleTimeCallback() {
        if (GameProData.Inst().luckyGuy.isRefresh)
        {
            //正在转动返回
            return;
        }

        new NetSendLuckyguyDiamond();
    }

    public void TenTimeCallback() {
        if (GameProData.Inst().luckyGuy.isRefresh)
        {
            //正在转动返回
            return;
        }

        new NetSendluckyguyTentimes();
    }

    public void CompleteCallback() {
        ImmediatelyComplete();
    }

    private void initShow() {
        // A spin lasts two full laps plus the target slot: with maxCount 8 and a target of 3,
        // curTurnMaxCount is 19.
        curTurnMaxCount = 2 * maxCount + curCanGetIndex;
    }

    void Update() {
        if (GameProData.Inst().luckyGuy.isRefresh)
        {
            // In ten-draw mode the front of the index list is the target; otherwise the
            // single-draw index is. Recomputing this every frame picks up the next result after
            // the previous one is removed.
            if (GameProData.Inst().luckyGuy.tenTimeIndexList.Count > 0) {
                curCanGetIndex = GameProData.Inst().luckyGuy.tenTimeIndexList[0];
            }
            else {
                curCanGetIndex = GameProData.Inst().luckyGuy.singleGetIndex;
            }
            
            curTurnMaxCount = 2 * maxCount + curCanGetIndex;

            delayTime += Time.deltaTime;
            if (delayTime >= betweenTime)
            {
                toNextItem();
            }
        }

        // The complete button replaces the ten-draw button only while a ten-draw spin is running.
        if (GameProData.Inst().luckyGuy.isRefresh && GameProData.Inst().luckyGuy.guyType == DataLuckyGuyManager.GuyType.TenTime)
        {
            TenTimeButton.gameObject.SetActive(false);
            CompleteButton.gameObject.SetActive(true);
        }
        else {
            TenTimeButton.gameObject.SetActive(true);
            CompleteButton.gameObject.SetActive(false);
        }
    }

    private void toNextItem() {
        Debug.Log(curIndex + "aaaaaa" + LuckyGuyList.Count);
        LuckyGuyList[curIndex].GetComponent<UIToggle>().value = true;

        curIndex++;
        if (curIndex >= maxCount) {
            curIndex = 0;
        }

        delayTime = 0;

        curTurnIndex++;

        // The first four steps shorten the interval from 0.8 to 0.4. Steps before curTurnMaxCount
        // - 5 run at 0.15, and steps before curTurnMaxCount + 1 each add 0.1. For a target of 3,
        // step 20 ends the spin after lighting slot 19 mod 8 = 3.
        if (curTurnIndex < 5)
        {
            betweenTime -= 0.1f;
        }
        else if (curTurnIndex < curTurnMaxCount - 5 )
        {
            betweenTime = 0.15f;
        }
        else if (curTurnIndex < curTurnMaxCount + 1) {
            betweenTime += 0.1f;
        }
        else {
            betweenTime = 0.8f;
            curTurnIndex = 0;

            // Clearing isRefresh stops Update from stepping. curIndex returns to 0 so the next
            // spin's lap arithmetic again ends on its target.
            GameProData.Inst().luckyGuy.isRefresh = false;

            curIndex = 0;

            // Pops the finished result from dataList and from both ten-draw lists, so
            // tenTimeIndexList[0] becomes the next target.
            GameProData.Inst().luckyGuy.RemoveDataByIndex(0);

            CheckIsToNext();
        }
    }

    private void ShowGetItemUpPrompt(int vItemId) {
        Debug.Log("获得道具id ==  " + vItemId);
    }

    private void CheckIsToNext()
    {
        LuckyGuyData _tStar = GameProData.Inst().luckyGuy.GetData();

        if (_tStar != null) {
            initShow();
        }

        if (GameProData.Inst().luckyGuy.guyType != DataLuckyGuyManager.GuyType.TenTime) {
            return;
        }
        // The count is read after the removal. With ten results queued, spins keep restarting
        // until at most one remains, and then the ten-draw summary runs.
        if (GameProData.Inst().luckyGuy.GetDataListCount() <= 1 && GameProData.Inst().luckyGuy.guyType == DataLuckyGuyManager.GuyType.TenTime)
        {
            ShowTenTimeGuyGetItem();
        }
        else {
            GameProData.Inst().luckyGuy.isRefresh = true;
        }
    }

    #region 十连抽 售卖

    private void ShowTenTimeGuyGetItem()
    {
        Debug.Log("获得十连抽道具id ==  " + getIdListForTenTime.Count);

        getIdListForTenTime = new List<int>();
    }

    #region 立即完成

    /// <summary>
    /// Ends any spin at once. It collects the pending ten-draw ids, clears all queued results and
    /// lights the current target toggle directly; curCanGetIndex must be below LuckyGuyList.Count.
    /// </summary>
    public void ImmediatelyComplete() {
        betweenTime = 0.5f;
        curTurnIndex = 0;

        GameProData.Inst().luckyGuy.isRefresh = false;

        curIndex = 0;

        // The ids must be copied before RemoveAllData replaces the id lists with empty ones.
        getIdListForTenTime.AddRange(GameProData.Inst().luckyGuy.tenTimeIdList);

        GameProData.Inst().luckyGuy.RemoveAllData();
        LuckyGuyList[curCanGetIndex].value = true;

        ShowTenTimeGuyGetItem();
    }

    #endregion

    #endregion
}
