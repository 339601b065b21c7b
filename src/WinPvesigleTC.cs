/*
 * Runs a mop-up panel for the raid level taken from WinCreateRoomRaid.currRaidLevelDetails. InitUI
 * binds the buttons, sets up five tier slots in mGrid and subscribes to the reply message. Picking
 * a slot sets selRewardCount and reprices the diamond labels, and the request buttons send
 * NetSendPveSigleTc with a run count and that tier. A reply with ErrorId 0 is played back round by
 * round in a coroutine. While isShowMopUpRunning is set, new requests and closing are ignored;
 * other error ids only enqueue a localized tip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class WinPvesigleTC : MonoBehaviour
{
    /// <summary>
    /// Its string form is the listener key, added in InitUI and released in OnDestroy and
    /// Invoke_ClosePanel.
    /// </summary>
    private const ushort MSGID_PVESIGLETC_S = 16206;

    public GameObject gobjTCRoot;
    public GameObject btnClose;
    public GameObject btnOpen1;
    public UIButton btnOpenAll;
    public UIGrid mGrid;

    public UILabel titleTxt;
    

    public UILabel diamond_1_Txt;
    public UILabel diamond_All_Txt;

    /// <summary>
    /// Tier captured when a request is sent and read by ShowMopUpRewards, so changing the selection
    /// during playback does not change which slots are filled.
    /// </summary>
    int curselRewardCount = 1;
    /// <summary>
    /// Tier picked in the grid, 1 to 5, equal to the slot index plus one; it drives pricing and the
    /// next request.
    /// </summary>
    int selRewardCount = 1;
    /// <summary>
    /// Number of playback rounds: 1, 5, 10 or the level's MopupCount, depending on which button
    /// sent the request.
    /// </summary>
    private int selMopUpCount;
    /// <summary>
    /// Set for the whole playback coroutine; every request and close handler checks it and does
    /// nothing while it is true.
    /// </summary>
    private bool isShowMopUpRunning;

    public RaidLevelDetails currRaidLevelDetails;
    List<PveSigleTCData> pveSigleTcList = new List<PveSigleTCData>();
    /// <summary>
    /// Slot currently drawn as selected, kept so the next click can unmark it.
    /// </summary>
    private RaidMopUpItem currRaidItem;


    /// <summary>
    /// Must run before any click or reply. It copies the level details that every price, title and
    /// request reads, and it resets the tier to 1 so slot 0 starts selected.
    /// </summary>
    public void InitUI()
    {
        currRaidLevelDetails = WinCreateRoomRaid.currRaidLevelDetails;

        UIEventListener.Get(btnClose).onClick = Invoke_ClosePanel;
        UIEventListener.Get(btnOpen1).onClick = Invoke_ClickOneTimes;
        btnOpenAll.onClick.Add(new EventDelegate(Invoke_OpenAll));
        selRewardCount = 1;
        curselRewardCount = 1;
        InitGrid();

        // Replies to NetSendPveSigleTc arrive here as MsgBase under the message id string.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(MSGID_PVESIGLETC_S.ToString(), OnReceiveRaidRewards);


        RefreshMopUpDiamond();
        RefreshMopUpTitle();
        
    }

    /// <summary>
    /// Expects mGrid to have at least five children with RaidMopUpItem. Slot i offers tier i+1,
    /// whose count is the running sum of mopup_1 through mopup_(i+1), and uses that tier's vip
    /// field as its requirement.
    /// </summary>
    private void InitGrid()
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject itemobj = mGrid.transform.GetChild(i).gameObject;
            RaidMopUpItem rmUiItem = itemobj.GetComponent<RaidMopUpItem>();
            int mopcount = 0;
            int vipNeed = 0;
            // For example, with mopup_1 = 2 and mopup_2 = 3, slot 1 shows 5 and requires
            // mopup_2_vip.
            if (i == 0)
            {
                mopcount = currRaidLevelDetails.mopup_1;
                vipNeed = currRaidLevelDetails.mopup_1_vip;
            }
            else if (i == 1)
            {
                mopcount = currRaidLevelDetails.mopup_2 + currRaidLevelDetails.mopup_1;
                vipNeed = currRaidLevelDetails.mopup_2_vip;
            }
            else if (i == 2)
            {
                mopcount = currRaidLevelDetails.mopup_3 + currRaidLevelDetails.mopup_2 + currRaidLevelDetails.mopup_1;
                vipNeed = currRaidLevelDetails.mopup_3_vip;
            }
            else if (i == 3)
            {
                mopcount = currRaidLevelDetails.mopup_4 + currRaidLevelDetails.mopup_3 + currRaidLevelDetails.mopup_2 + currRaidLevelDetails.mopup_1;
                vipNeed = currRaidLevelDetails.mopup_4_vip;
            }
            else if (i == 4)
            {
                mopcount = currRaidLevelDetails.mopup_5 + currRaidLevelDetails.mopup_4 + currRaidLevelDetails.mopup_3 + currRaidLevelDetails.mopup_2 + currRaidLevelDetails.mopup_1;
                vipNeed = currRaidLevelDetails.mopup_5_vip;
            }

            // Only the slot matching selRewardCount is marked and remembered as currRaidItem.
            if (i + 1 == selRewardCount)
            {
                currRaidItem = rmUiItem;
                rmUiItem.SelectShow(true);
            }
            else
            {
                rmUiItem.SelectShow(false);
            }

            rmUiItem.UpdateUI(i + 1, mopcount, vipNeed);

            // All slots share one click handler, which reads the tier from the slot's GameObject
            // name.
            UIEventListener.Get(itemobj).onClick = Invoke_ClickMopUpTimes;
        }
    }

    /// <summary>
    /// Stops replies from reaching a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSGID_PVESIGLETC_S.ToString());
    }

    /// <summary>
    /// ErrorId 0 starts reward playback, ids 1 to 9 each enqueue a localized tip, and any other id
    /// does nothing.
    /// </summary>
    void OnReceiveRaidRewards(MsgBase arg1)
    {
        // The previous batch is dropped before the reply is checked, so a failed reply leaves the
        // list empty.
        pveSigleTcList.Clear();

        MsgPveSigleTC msgRaidTC = arg1 as MsgPveSigleTC;

        if(msgRaidTC.ErrorId == 0)
        {
            // The title is read from MopupCount here and again when playback ends.
            RefreshMopUpTitle();
            pveSigleTcList = msgRaidTC.pveSigleTcList;
            StartCoroutine(coShowRewardMopUpCount());
        }
        else if(msgRaidTC.ErrorId == 1)
        {
            string mopUpString = LanguageManager.GetText("WIN_TEAM_RAID_TIPS_1");
            InfoQueue.I.Enqueue(mopUpString);
        }
        else if (msgRaidTC.ErrorId == 2)
        {
            string mopUpString = LanguageManager.GetText("WIN_TEAM_RAID_TIPS_2");
            InfoQueue.I.Enqueue(mopUpString);
        }
        else if (msgRaidTC.ErrorId == 3)
        {
            string mopUpString = LanguageManager.GetText("WIN_TEAM_RAID_TIPS_2");
            InfoQueue.I.Enqueue(mopUpString);
        }
        else if (msgRaidTC.ErrorId == 4)
        {
            string mopUpString = LanguageManager.GetText("WIN_TEAM_RAID_TIPS_3");
            InfoQueue.I.Enqueue(mopUpString);
        }
        else if (msgRaidTC.ErrorId == 5)
        {
            string mopUpString = LanguageManager.GetText("WIN_TEAM_RAID_TIPS_4");
            InfoQueue.I.Enqueue(mopUpString);
        }
        else if (msgRaidTC.ErrorId == 6)
        {
            string mopUpString = LanguageManager.GetText("WIN_TEAM_RAID_TIPS_5");
            InfoQueue.I.Enqueue(mopUpString);
        }
        else if (msgRaidTC.ErrorId == 7)
        {
            string mopUpString = LanguageManager.GetText("WIN_TEAM_RAID_TIPS_6");
            InfoQueue.I.Enqueue(mopUpString);
        }
        else if (msgRaidTC.ErrorId == 8)
        {
            string mopUpString = LanguageManager.GetText("WIN_TEAM_RAID_TIPS_7");
            InfoQueue.I.Enqueue(mopUpString);
        }
        else if (msgRaidTC.ErrorId == 9)
        {
            string mopUpString = LanguageManager.GetText("WIN_RAID_CHALLENGE_NOT_ENOUGH");
            InfoQueue.I.Enqueue(mopUpString);
        }
    }

    void ClearUIMopUpRewards()
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject itemobj = mGrid.transform.GetChild(i).gameObject;
        }
    }

    /// <summary>
    /// Fills the first curselRewardCount slots for round index, each through its own
    /// ShowRewardWithEff coroutine, so the slots animate at the same time.
    /// </summary>
    void ShowMopUpRewards(int index)
    {
        int maxCount = index;

        for (int i = 0; i < curselRewardCount; i++)
        {
            GameObject itemobj = mGrid.transform.GetChild(i).gameObject;
            // The offset is maxCount * curselRewardCount + i, so with three slots sweep 0 reads
            // entries 0 to 2 and sweep 1 reads 3 to 5; entries past the list end are skipped.
            int showItemIndex = maxCount * curselRewardCount + i;
            if (showItemIndex < pveSigleTcList.Count)
            {
                PveSigleTCData data = pveSigleTcList[showItemIndex];
                StartCoroutine(ShowRewardWithEff(itemobj, data));
            }
        }
    }

    /// <summary>
    /// Runs selMopUpCount rounds three seconds apart. Each slot animation takes 2.8 seconds (1 +
    /// 0.5 + 1.3), so it finishes just before the next round starts.
    /// </summary>
    IEnumerator coShowRewardMopUpCount()
    {
        isShowMopUpRunning = true;

        for (int i = 0; i < selMopUpCount; i++)
        {
            ShowMopUpRewards(i);
            yield return new WaitForSeconds(3f);

        }

        RefreshMopUpTitle();
        // Cleared only after the last wait, which is what unblocks the request buttons and
        // closing.
        isShowMopUpRunning = false;
    }


    /// <summary>
    /// Spins the slot 1080 degrees on Y with its child named eff shown. After one second it reveals
    /// the reward, hides the effect half a second later, and clears the slot after a further 1.3
    /// seconds.
    /// </summary>
    IEnumerator ShowRewardWithEff(GameObject uiitem, PveSigleTCData data)
    {
        RaidMopUpItem raidItem = uiitem.GetComponent<RaidMopUpItem>();
        raidItem.ClearUI();
        //转圈       物品显示

        TweenRotation tr = uiitem.AddComponent<TweenRotation>();
        tr.from = Vector3.zero;
        tr.to = Vector3.up * 1080;
        // A new tween is added on every call, so it is destroyed one second after finishing to
        // stop components piling up on the slot.
        EventDelegate.Add(tr.onFinished, () => { Destroy(tr, 1); });

        GameObject gobjEff = GTool.GetGameObjectInChildByPathSimple(uiitem, "eff");
        gobjEff.SetActive(true);
        yield return new WaitForSeconds(1f);
        raidItem.ShowReward(data.rewardId, data.rewardCount);
        yield return new WaitForSeconds(0.5f);

        gobjEff.SetActive(false);

        yield return new WaitForSeconds(1.3f);
        raidItem.ClearUI();
    }

    //刷新扫荡title
    void RefreshMopUpTitle()
    {
        Debug.LogError("RefreshMopUpTitle");
        int count = CalCurMopCount();
        

        // The localized WINRAID_MOPUP_2 format receives the count as its first argument.
        string titleText = string.Format(LanguageManager.GetText("WINRAID_MOPUP_2"), count);
        titleTxt.text = titleText;
    }

    /// <summary>
    /// Returns the level's MopupCount, or 0 while no level details are set.
    /// </summary>
    private int CalCurMopCount()
    {
        int count = 0;

        if (currRaidLevelDetails != null)
        {
            count = currRaidLevelDetails.MopupCount;
        }

        return count;
    }

    /// <summary>
    /// The price per run is the cumulative sum mopup_1 through mopup_n for tier n; a tier outside 1
    /// to 5 prices at 0. The all label multiplies it by MopupCount. For example, tier 2 with
    /// mopup_1 = 2, mopup_2 = 3 and MopupCount 4 shows 5 and 20.
    /// </summary>
    void RefreshMopUpDiamond()
    {
        int currOrgPrice = 0;
        if (selRewardCount == 1)
        {
            currOrgPrice = currRaidLevelDetails.mopup_1;
        }
        else if (selRewardCount == 2)
        {
            currOrgPrice = currRaidLevelDetails.mopup_2 + currRaidLevelDetails.mopup_1;
        }
        else if (selRewardCount == 3)
        {
            currOrgPrice =  currRaidLevelDetails.mopup_3 + currRaidLevelDetails.mopup_2 + currRaidLevelDetails.mopup_1;
        }
        else if (selRewardCount == 4)
        {
            currOrgPrice = currRaidLevelDetails.mopup_4 + currRaidLevelDetails.mopup_3 + currRaidLevelDetails.mopup_2 + currRaidLevelDetails.mopup_1;
        }
        else if (selRewardCount == 5)
        {
            currOrgPrice = currRaidLevelDetails.mopup_5 + currRaidLevelDetails.mopup_4 + currRaidLevelDetails.mopup_3 + currRaidLevelDetails.mopup_2 + currRaidLevelDetails.mopup_1;
        }
       

        diamond_1_Txt.text = "" + (1 * currOrgPrice);
        diamond_All_Txt.text = (CalCurMopCount() * currOrgPrice).ToString();
    }

    #region 事件绑定
    /// <summary>
    /// Ignored during playback. Otherwise it releases the listener and hides the panel, so later
    /// replies are not handled while the object stays alive.
    /// </summary>
    public void Invoke_ClosePanel(GameObject btn)
    {
        if (!isShowMopUpRunning)
        {
            Broadcast.BroadcastMsg.Instance.ReleaseListener(MSGID_PVESIGLETC_S.ToString());

            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Requests as many runs as the level's MopupCount at the selected tier. The tier is copied to
    /// curselRewardCount first, so playback matches what was requested.
    /// </summary>
    private void Invoke_OpenAll()
    {
        if (!isShowMopUpRunning)
        {
            selMopUpCount = CalCurMopCount();
            curselRewardCount = selRewardCount;
            new NetSendPveSigleTc(currRaidLevelDetails.id, selMopUpCount, selRewardCount);
        }
    }

    /// <summary>
    /// Same as the all button but for a single run; the five and ten handlers below differ only in
    /// the count.
    /// </summary>
    public void Invoke_ClickOneTimes(GameObject btn)
    {
        if (!isShowMopUpRunning)
        {
            selMopUpCount = 1;
            curselRewardCount = selRewardCount;
            new NetSendPveSigleTc(currRaidLevelDetails.id, selMopUpCount, selRewardCount);
        }
    }

    public void Invoke_ClickFiveTimes(GameObject btn)
    {
        if (!isShowMopUpRunning)
        {
            selMopUpCount = 5;
            curselRewardCount = selRewardCount;
            new NetSendPveSigleTc(currRaidLevelDetails.id, selMopUpCount, selRewardCount);
        }
    }

    public void Invoke_ClickTenTimes(GameObject btn)
    {
        if (!isShowMopUpRunning)
        {
            selMopUpCount = 10;
            curselRewardCount = selRewardCount;

            new NetSendPveSigleTc(currRaidLevelDetails.id, selMopUpCount, selRewardCount);
        }
    }

    //点击扫荡次数
    public void Invoke_ClickMopUpTimes(GameObject btn)
    {

        RaidMopUpItem rmUiItem = btn.GetComponent<RaidMopUpItem>();
        
        
        // A tier above the player's VIP level only shows a tip and leaves the selection unchanged.
        if(ProxyVip.Instance.CurVipLevel < rmUiItem.vipNeed)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WIN_RAID_VIP_TIP") }, null, null);
        }
        else
        {
            // The slot's GameObject name must be its tier number; int.Parse throws on any other
            // name.
            int selRC = int.Parse(btn.name);
            selRewardCount = selRC;

            if (currRaidItem != null)
            {
                currRaidItem.SelectShow(false);
            }
            currRaidItem = rmUiItem;
            currRaidItem.SelectShow(true);
            RefreshMopUpDiamond();
        }
        
    }

    #endregion

}
