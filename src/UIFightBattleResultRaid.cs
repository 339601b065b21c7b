/*
 * Shows the raid end screen: a damage-ranked player table two to a row, the player's own rank and
 * damage, coin and diamond totals, item rewards, a win/lose banner and an automatic leave
 * countdown. ShowServerFightResult starts the flow: it plays the result sound, shows the server or
 * local result through the base class and starts the timer. The win/lose part runs separately,
 * when another caller sets the static showWinLost flag and the next Update calls
 * ShowServerFightWinLost. Leaving the room happens once, from either the B button or the end of
 * the countdown, guarded by enableLevelOut.
 */
using System;
using System.Collections.Generic;
using CSUI.Core;
using static DataBase;
using static TimerSystem;
using UnityEngine;
using UIAdaption;
using UIFight.Part;

public class UIFightBattleResultRaid : UIFightBatlleInfo
{
    /// <summary>
    /// Serializable so its fields can be assigned in the inspector; holds the win/lose banner, both
    /// effects and the experience bar, and keeps the experience amount for the experience panel.
    /// </summary>
    [Serializable]
    public class WinAndLost 
    {
        public UISprite winlostTex;
        public UISlider exp;
        public GameObject winEffect;
        public GameObject lostEffect;

        /// <summary>
        /// Written only by SetEXP; ShowServerFightWinLost passes it to exppanel.Refresh.
        /// </summary>
        public int addExpNum = 0;

        /// <summary>
        /// Also hides both effects if they are active, so the banner stays neutral until Set is
        /// called.
        /// </summary>
        public virtual void Init()
        {
            exp.value = 0;  //出生时经验默认为0
            if (winEffect != null && winEffect.activeSelf)
            {
                winEffect.SetActive(false);
            }
            if (lostEffect != null && lostEffect.activeSelf)
            {
                lostEffect.SetActive(false);
            }
        }

        /// <summary>
        /// Shows exactly one of the two effects and picks the victory or defeat sprite; each part
        /// is skipped when it is not assigned.
        /// </summary>
        public void Set(bool isWin)
        {
            if (winEffect != null)
            {
                winEffect.SetActive(isWin);
            }
            if (lostEffect != null)
            {
                lostEffect.SetActive(!isWin);
            }
            if (winlostTex != null)
            {
                //图片名称根据胜负取胜负默认皮肤图
                winlostTex.spriteName = isWin ? "mult_pic_vitory_final" : "mult_pic_defeat_final";
            }
        }

        /// <summary>
        /// Dispatches on the prop id cast to RewardType; an id matching none of the five handled
        /// types leaves the slot unchanged.
        /// </summary>
        private void SetRewardValue(Transform trans, RewardPropData propData)
        {
            Item itemData = XmlsManager.Inst.item.getDataById(propData.propId);
            RewardType rewardType = (RewardType)propData.propId;
            if (rewardType == RewardType.EXP)
            {
                SetEXP(trans, propData);
            }
            else if (rewardType == RewardType.DIAMOND)
            {
                SetDiamond(trans, propData);
            }
            else if (rewardType == RewardType.GOLD)
            {
                SetGold(trans, propData);
            }
            else if (rewardType == RewardType.HONOR)
            {
                SetHonoritem(trans, propData);
            }
            else if (rewardType == RewardType.RANK)
            {
                SetRandItem(trans, propData);
            }
        }

        private void SetDiamond(Transform trans, RewardPropData propData)
        {
            SetSprite(trans, propData);
            string rewardFormula = null;
            if (GameProData.Inst().rewardDimgAdd > 0)
            {
                rewardFormula = string.Format("+{0}%", GameProData.Inst().rewardDimgAdd);
            }

            UILabel lab = trans.FindChild("value").GetComponent<UILabel>();
            // The bonus text appears only for a positive bonus, otherwise the null argument
            // formats as empty. A num of 10 with a bonus of 20 gives "x10 [0cff00]+20%[-]"; with
            // no bonus it gives "x10 [0cff00][-]". The bracketed parts are NGUI color markup.
            lab.text = string.Format("x{0} [0cff00]{1}[-]", propData.num, rewardFormula);
        }

        private void SetGold(Transform trans, RewardPropData propData)
        {
            SetSprite(trans, propData);
            string rewardFormula = null;
            if (GameProData.Inst().rewardGoldAdd > 0)
            {
                rewardFormula = string.Format("+{0}%", GameProData.Inst().rewardGoldAdd);
            }

            UILabel lab = trans.FindChild("value").GetComponent<UILabel>();
            lab.text = string.Format("x{0} [0cff00]{1}[-]", propData.num, rewardFormula);
        }

        private void SetEXP(Transform trans, RewardPropData propData)
        {
            SetSprite(trans, propData);
            string rewardFormula = null;
            if (GameProData.Inst().rewardExpAdd > 0)
            {
                rewardFormula = string.Format("+{0}%", GameProData.Inst().rewardExpAdd);
            }

            UILabel lab = trans.FindChild("value").GetComponent<UILabel>();
            lab.text = string.Format("x{0} [0cff00]{1}[-]", propData.num, rewardFormula);

            addExpNum = propData.num;
        }

        private void SetRandItem(Transform trans, RewardPropData propData)
        {
            SetSprite(trans, propData);

            UILabel lab = trans.FindChild("value").GetComponent<UILabel>();
            lab.text = string.Format("x{0}", propData.num);
        }


        private void SetHonoritem(Transform trans, RewardPropData propData)
        {
            SetSprite(trans, propData);

            UILabel lab = trans.FindChild("value").GetComponent<UILabel>();
            lab.text = string.Format("x{0}", propData.num);
        }

        private void SetSprite(Transform trans, RewardPropData propData)
        {
            Item itemData = XmlsManager.Inst.item.getDataById(propData.propId);
            UISprite icon = trans.FindChild("icon").GetComponent<UISprite>();
            icon.atlas = UITools.UpdateAtlas(itemData.picid);
            icon.spriteName = itemData.picid;
            // Prop id 5 gets a 45-wide icon and all others 33; the height is always 33.
            icon.width = (propData.propId == 5) ? 45 : 33;
            icon.height = 33;
        }
    }
    public UILabel raidTxtMyRank;
    public UILabel raidTxtMyDmg;
    public UILabel raidTxtCoin;
    public UILabel raidTxtDiamond;
    public UISprite logo;

    /// <summary>
    /// The flag is static, so the first instance whose Update sees it clears it, and the win/lose
    /// part runs once each time the flag is set.
    /// </summary>
    private void Update()
    {
        if (showWinLost)
        {
            showWinLost = false;
            ShowServerFightWinLost();
        }
    }

    public static bool showWinLost = false;

    public WinAndLost winlost;
    /// <summary>
    /// Parks the screen at x = -10000 until ShowFightResult moves it back to the origin. It also
    /// wires the return button and the optional report button, resets the banner and sets the
    /// grid's custom sort.
    /// </summary>
    public override void Init()
    {
        UIEventListener.Get(btnReturn).onClick = OnClick;
        if (btnJubao != null)
            UIEventListener.Get(btnJubao).onClick = OnClick;
        gameObject.transform.localPosition = Vector3.right * -10000;
        winlost.Init();

        grid.onCustomSort = ItemSort;
        VRComponentLabel();

        UITools.SetHotSprite(logo, "icon_logo_s");
    }

    /// <summary>
    /// Maps clicks to the gamepad-style handlers by the clicked object's name; names not listed are
    /// ignored.
    /// </summary>
    protected override void OnClick(GameObject go)
    {
        Log("UIFightBattleResult OnClick", go);
        if (go.name == "AddFriendButton")
        {
            AButton(EJoyBtnAct.Click);
        }
        else if (go.name == "ReturnGameButton")
        {
            BButton(EJoyBtnAct.Click);
        }
        else if (go.name == "JubaoButton")
        {
            XButton(EJoyBtnAct.Click);
        }
    }


    /// <summary>
    /// Sets the banner from raidIsSuccess and fills the coin and diamond totals. When ShareLock is
    /// 1 it also shows a share button. The experience panel is refreshed last with
    /// winlost.addExpNum.
    /// </summary>
    public virtual void ShowServerFightWinLost()
    {

        if (vspanel != null)
        {
            vspanel.Refresh();
        }
        winlost.Set(GameProData.Inst().raidDataManager.raidIsSuccess);
        ShowReward(GameProData.Inst().rewardPropDatalist);

        if (GameRunningData.Instance.ShareLock == 1)
        {
            btnKit.SetActive(true);
            btnKit.GetComponentInChildren<UILabel>().text = LanguageManager.GetText(LanguageKey.UIFIGHTBATTLERESULT_0);
            //加分享按钮监听事件
            UIEventListener.Get(btnKit).onClick = OnClickShare;
        }

        //设置经验球
        if (exppanel != null)
            exppanel.Refresh(winlost.addExpNum);
    }

    private void ShowReward(List<RewardPropData> rewardPropDatalist)
    {
        // Both labels start at +0, so a reward list without id 1 or 2 still shows a value; a later
        // entry with the same id overwrites an earlier one.
        raidTxtCoin.text = "+0";
        raidTxtDiamond.text = "+0";

        for (int i = 0; i < rewardPropDatalist.Count; i++)
        {
            var rewardPropData = rewardPropDatalist[i];
            if (rewardPropData.propId == 1)
            {
                raidTxtCoin.text = "+" + rewardPropData.num;
            }
            else if (rewardPropData.propId == 2)
            {
                raidTxtDiamond.text = "+" + rewardPropData.num;
            }
        }

    }

    /// <summary>
    /// Captures the screen to a file and passes the returned path to the platform share call.
    /// </summary>
    public void OnClickShare(GameObject go)
    {
        string savePath = UITools.CaptureScreenshot("uifightbattleinfo.png");
        PhonePlatformEvent.PlatformShare(savePath);
    }

    /// <summary>
    /// Higher dmgInRaid comes first; equal damage returns 0.
    /// </summary>
    public override int SortFightInfo(DataFightInfo a, DataFightInfo b)
    {
        if (a.dmgInRaid > b.dmgInRaid)
            return -1;
        else if (a.dmgInRaid < b.dmgInRaid)
            return 1;

        return 0;
    }
    protected override void ShowFightResult(List<DataFightInfo> listInfo)
    {
        int i;
        var count = items.Count;
        for (i = 0; i < count; i++)
        {
            items[i].left.SetData(null);
            items[i].right.SetData(null);
        }

        listInfo.Sort(SortFightInfo);
        count = listInfo.Count;
        // Each row holds two players. A count of 5 gives (5-1)/2+1 = 3 rows, raised to the minimum
        // of 4; an empty list gives (0-1)/2+1 = 1, also raised to 4. Rank is the 1-based index
        // after sorting.
        int doubleCount = (count - 1) / 2 + 1;
        doubleCount = Mathf.Max(doubleCount,4); //最低显示4个人
        DataFightInfo me = null;

        for (i = 0; i < doubleCount; i++)
        {
            var left = i * 2;
            var right = left + 1;
            // Indexes past the end of the list give null, so the trailing cells of the padded rows
            // stay empty.
            var leftData = left < count ? listInfo[left] : null;
            var rightData = right < count ? listInfo[right] : null;
            if (leftData != null)
                leftData.Rank = left + 1;
            if (rightData != null)
                rightData.Rank = right + 1;

            var rootT = addItemByNull();
            // Rows are named in reverse order, the first getting doubleCount: four rows are named
            // 4, 3, 2, 1.
            rootT.name = (doubleCount - i).ToString();
            items.Add(rootT.GetComponent<PartFightInfoItem>());
            items[i].SetLeftData(leftData, SelectDataFightInfo);
            items[i].SetRightData(rightData, SelectDataFightInfo);

            // Tracks the local player's entry so the own-rank and damage labels can be filled
            // after the loop; without such an entry those labels keep their previous text.
            if (leftData != null && leftData.IsMine())
                me = leftData;
            if (rightData != null && rightData.IsMine())
                me = rightData;
        }

        grid.repositionNow = true;
        grid.transform.parent.GetComponent<UIPanel>().Refresh();
        gameObject.transform.localPosition = Vector3.zero;

        if (me != null)
        {
            raidTxtMyRank.text = me.Rank.ToString();
            raidTxtMyDmg.text = me.dmgInRaid.ToString();
        }

        // Item rewards come from raidDataManager.tcRewards and are added under rewardGrid after
        // the table is built.
        ShowTCReward(GameProData.Inst().raidDataManager.tcRewards);
    }

    public GameObject rewardPrefab;    //奖励预设
    public UIGrid rewardGrid;  //奖励适配
    /// <summary>
    /// Creates one rewardPrefab child per reward, fills a TipsUibase from the reward id and sets
    /// its count before passing it to the TipPropItem.
    /// </summary>
    private void ShowTCReward(List<ItemReward> tcRewards)
    {
        for (int i = 0; i < tcRewards.Count; i++)
        {
            ItemReward reward = tcRewards[i];

            var g = NGUITools.AddChild(rewardGrid.gameObject, rewardPrefab);
            var propComponent = g.GetComponent<TipPropItem>();

            TipsUibase itemTipBase = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(reward.id, ref itemTipBase);
            itemTipBase.num = reward.count;
            UITools.ParseDataToTimes(itemTipBase.num, itemTipBase.type);
            propComponent.SetData(itemTipBase, 0);
        }
    }

    /// <summary>
    /// Non-empty server info goes to the base server result with a null close callback; otherwise
    /// the local result is shown. The countdown starts in both cases.
    /// </summary>
    public override void ShowServerFightResult(object[] gameOverInfo, Callback onCloseWin)
    {
        PlayerBattleResultSound();
        if (gameOverInfo != null && gameOverInfo.Length > 0)
        {
            if (vspanel != null)
            {
                vspanel.Refresh();
            }
            base.ShowServerFightResult(gameOverInfo, null);
        }
        else
        {
            base.ShowLocalFightResult(null);
        }
        AddTimer();
    }

    /// <summary>
    /// Empty here, so a raid result plays no sound unless a subclass overrides this.
    /// </summary>
    protected virtual void PlayerBattleResultSound()
    {
    }
    
    /// <summary>
    /// Leaves only on the first call; CountDownFinish checks the same enableLevelOut flag, so only
    /// one of the two paths ever calls LeaveRoom.
    /// </summary>
    public override void BButton(EJoyBtnAct joyAct)
    {
        if (enableLevelOut)
        {
            enableLevelOut = false;
            LeaveRoom();
        }
    }

    public UILabel goOutCountDown;  //倒计时时间
    TimerSystem.Timer timer;

    /// <summary>
    /// Reuses one Timer per screen: it is reset before lifeTime is set to 10000 and the two
    /// callbacks are attached, then added to TimerSystem.
    /// </summary>
    protected virtual void AddTimer()
    {
        if (timer == null)
        {
            timer = new TimerSystem.Timer();
        }

        timer.Reset();
        timer.lifeTime = 10000;
        timer.intervalCallback = CountDownInterval;
        timer.callback = CountDownFinish;
        TimerSystem.Inst.AddTimer(timer);
    }

    /// <summary>
    /// Shows surplusTime divided by 1000 and truncated: 9500 gives 9.
    /// </summary>
    protected void CountDownInterval(int delta)
    {
        if (goOutCountDown != null)
        {
            goOutCountDown.text = (timer.surplusTime / 1000).ToString();
        }
    }

    /// <summary>
    /// Clears the callback and marks the timer complete before removing it. It then shows 0 and
    /// leaves the room unless the B button already did.
    /// </summary>
    public virtual void CountDownFinish()
    {
        timer.callback = null;
        timer.isComplete = true;
        TimerSystem.Inst.Remove(timer);

        if (goOutCountDown != null)
        {
            goOutCountDown.text = "0";
        }

        if (enableLevelOut)
        {
            enableLevelOut = false;
            LeaveRoom();
        }

        Log("CountDown Time Finish");
    }

    private bool enableLevelOut = true;

    public static GameObject Load(GameObject root)
    {
        var obj = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightUIBattleResultRaid", typeof(GameObject)) as GameObject;
        obj = Instantiate(obj) as GameObject;
        obj.transform.parent = root.transform;
        obj.transform.Reset();
        UIFightBatlleInfo.Adaption(obj);
        return obj;
    }
}
