/*
 * Shows the end-of-match result screen: a ranked scoreboard with two team columns, a win or loss
 * banner with reward rows, and a ten-second countdown that leaves the room. Init moves the panel
 * far off screen and wires the buttons. ShowServerFightResult plays the result sound, fills the
 * scoreboard through the base class from server data or local data, and starts the countdown.
 * Rewards are handled separately: other code raises the static showWinLost flag, and the next
 * Update calls ShowServerFightWinLost, which passes the reward list to the nested WinAndLost
 * helper. The enableLevelOut flag lets the return button and the countdown share a single
 * LeaveRoom call.
 */
using CSUI.Core;
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;


namespace UIFight.Part
{
    public class UIFightBattleResult : UIFightBatlleInfo
    {
        /// <summary>
        /// Holds the banner and reward widgets assigned in the inspector. Init resets them, and Set
        /// then fills them for one match result.
        /// </summary>
        [Serializable]
        public class WinAndLost
        {
            public UISprite winlostTex;

            public UISlider exp;

            public UIGrid rewardGrid;

            public GameObject rewardPrefab;

            public GameObject winEffect;

            public GameObject lostEffect;

            public GameObject rankitem;

            public GameObject honoritem;

            /// <summary>
            /// Experience gained this match. SetEXP writes it while the reward rows are built, and
            /// ShowServerFightWinLost reads it for the experience panel. Init does not reset it, so
            /// it keeps its last value when a match has no experience reward.
            /// </summary>
            public int addExpNum;


            public WinAndLost()
            {
            }

            public virtual void Init()
            {
                // Empties the experience bar and hides both effects and the rank and honor items,
                // so nothing from a previous match shows before Set runs.
                this.exp.value = 0f;
                if (this.winEffect != null && this.winEffect.activeSelf)
                {
                    this.winEffect.SetActive(false);
                }
                if (this.lostEffect != null && this.lostEffect.activeSelf)
                {
                    this.lostEffect.SetActive(false);
                }
                if (this.rankitem != null)
                {
                    this.rankitem.SetActive(false);
                }
                if (this.honoritem != null)
                {
                    this.honoritem.SetActive(false);
                }
            }

            public virtual void Set(List<RewardPropData> proplist, bool isWin)
            {
                // For an ordinary result exactly one of the two effects becomes active, chosen by
                // isWin.
                if (this.winEffect != null)
                {
                    this.winEffect.SetActive(isWin);
                }
                if (this.lostEffect != null)
                {
                    this.lostEffect.SetActive(!isWin);
                }
                if (this.winlostTex != null)
                {
                    this.winlostTex.spriteName = ((!isWin) ? "mult_pic_defeat_final" : "mult_pic_vitory_final");
                }
                // In Path, Inf and Vinf modes the banner sprite and the effects always get the
                // victory look, whatever isWin says, overriding the choice just made above.
                if (PhotonTool.lastRoomData.gameMode == "Path" || PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
                {
                    if (this.winlostTex != null)
                    {
                        this.winlostTex.spriteName = "mult_pic_vitory_final_3";
                        this.winlostTex.gameObject.SetActive(true);
                    }
                    if (this.winEffect != null)
                    {
                        this.winEffect.SetActive(true);
                    }
                    if (this.lostEffect != null)
                    {
                        this.lostEffect.SetActive(false);
                    }
                }
                // The reward rows are built after the banner state is settled.
                this.ShowReward(proplist);
            }

            public virtual void ShowReward(List<RewardPropData> proplist)
            {
                if (proplist != null)
                {
                    GameObject gameObject = null;
                    // Walks the list from the end. With three entries, i goes 2, 1, 0, so the rows
                    // are instantiated in reverse list order. An empty list creates no rows.
                    int i = proplist.Count;
                    while (--i > -1)
                    {
                        RewardType rewardType = (RewardType)proplist[i].propId;
                        // Only these five reward types get a row; every other propId in the list
                        // is skipped.
                        if (rewardType == RewardType.EXP || rewardType == RewardType.GOLD || rewardType == RewardType.DIAMOND || rewardType == RewardType.HONOR || rewardType == RewardType.RANK)
                        {
                            // Each row is a fresh copy of rewardPrefab placed under the grid at
                            // zero position and unit scale. The grid positions the rows when
                            // repositionNow is set below.
                            gameObject = (UnityEngine.Object.Instantiate(this.rewardPrefab) as GameObject);
                            gameObject.transform.parent = this.rewardGrid.transform;
                            gameObject.transform.localPosition = Vector3.zero;
                            gameObject.transform.localScale = Vector3.one;
                            this.SetRewardValue(gameObject.transform, proplist[i]);
                            gameObject.SetActive(true);
                        }
                    }
                    // A nonzero bonus-point total from GameProData adds one extra row, built from
                    // a new RewardPropData with propId 6 and that total as its count.
                    if (GameProData.Inst().rewardPointAdd != 0)
                    {
                        RewardPropData rewardPropData = new RewardPropData();
                        rewardPropData.propId = 6;
                        rewardPropData.num = GameProData.Inst().rewardPointAdd;
                        gameObject = (UnityEngine.Object.Instantiate(this.rewardPrefab) as GameObject);
                        gameObject.transform.parent = this.rewardGrid.transform;
                        gameObject.transform.localPosition = Vector3.zero;
                        gameObject.transform.localScale = Vector3.one;
                        this.SetRewardValue(gameObject.transform, rewardPropData);
                        gameObject.SetActive(true);
                    }
                    // Cleared after use so the bonus row appears only once. When proplist is null
                    // this whole block is skipped, and the bonus is kept for the next call.
                    GameProData.Inst().rewardPointAdd = 0;
                    this.rewardGrid.repositionNow = true;
                }
            }

            /// <summary>
            /// Sends one reward row to the formatter for its propId. A type with no branch leaves
            /// the row's icon and label as the prefab made them.
            /// </summary>
            private void SetRewardValue(Transform trans, RewardPropData propData)
            {
                Item dataById = XmlsManager.Inst.item.getDataById(propData.propId);
                RewardType rewardType = (RewardType)propData.propId;
                if (rewardType == RewardType.EXP)
                {
                    this.SetEXP(trans, propData);
                }
                else if (rewardType == RewardType.DIAMOND)
                {
                    this.SetDiamond(trans, propData);
                }
                else if (rewardType == RewardType.GOLD)
                {
                    this.SetGold(trans, propData);
                }
                else if (rewardType == RewardType.HONOR)
                {
                    this.SetHonoritem(trans, propData);
                }
                else if (rewardType == RewardType.RANK)
                {
                    this.SetRandItem(trans, propData);
                }
                else if (rewardType == RewardType.GVGSCORE)
                {
                    this.SetGVGPoint(trans, propData);
                }
            }

            private void SetDiamond(Transform trans, RewardPropData propData)
            {
                this.SetSprite(trans, propData);
                string text = null;
                // A positive diamond bonus becomes a percent string; for example, rewardDimgAdd 20
                // gives "+20%".
                if (GameProData.Inst().rewardDimgAdd > 0)
                {
                    text = string.Format("+{0}%", GameProData.Inst().rewardDimgAdd);
                }
                UILabel component = trans.FindChild("value").GetComponent<UILabel>();
                // [0cff00] and [-] are NGUI color markup around the bonus. 50 diamonds at +20%
                // reads "x50 [0cff00]+20%[-]". With no bonus, the null argument formats as
                // nothing, giving "x50 [0cff00][-]".
                component.text = string.Format("x{0} [0cff00]{1}[-]", propData.num, text);
            }

            private void SetGold(Transform trans, RewardPropData propData)
            {
                this.SetSprite(trans, propData);
                string text = null;
                // Same format as diamonds, but the bonus comes from rewardGoldAdd.
                if (GameProData.Inst().rewardGoldAdd > 0)
                {
                    text = string.Format("+{0}%", GameProData.Inst().rewardGoldAdd);
                }
                UILabel component = trans.FindChild("value").GetComponent<UILabel>();
                component.text = string.Format("x{0} [0cff00]{1}[-]", propData.num, text);
            }

            private void SetEXP(Transform trans, RewardPropData propData)
            {
                this.SetSprite(trans, propData);
                string text = null;
                // Same format as diamonds, but the bonus comes from rewardExpAdd.
                if (GameProData.Inst().rewardExpAdd > 0)
                {
                    text = string.Format("+{0}%", GameProData.Inst().rewardExpAdd);
                }
                UILabel component = trans.FindChild("value").GetComponent<UILabel>();
                component.text = string.Format("x{0} [0cff00]{1}[-]", propData.num, text);
                // Stores the experience amount so the experience panel can animate it after Set
                // returns.
                this.addExpNum = propData.num;
            }

            private void SetGVGPoint(Transform trans, RewardPropData propData)
            {
                // The icon here is a fixed sprite name rather than a lookup in the item table. The
                // atlas is resolved from that name.
                string spriteName = "icon_5_score_pws";
                UISprite component = trans.FindChild("icon").GetComponent<UISprite>();
                component.spriteName = spriteName;
                component.atlas = UITools.UpdateAtlas(component.spriteName);
                component.MakePixelPerfect();
                UILabel component2 = trans.FindChild("value").GetComponent<UILabel>();
                // Positive values get an explicit plus sign: 5 shows "  +5", while -3 shows "  -3"
                // and 0 shows "  0".
                if (propData.num > 0)
                {
                    component2.text = string.Format("  +{0}", propData.num);
                }
                else
                {
                    component2.text = string.Format("  {0}", propData.num);
                }
            }

            /// <summary>
            /// Writes into the dedicated rankitem object rather than a grid row. A null propData
            /// hides the object instead of filling it.
            /// </summary>
            private void SetRandItem(RewardPropData propData)
            {
                if (propData != null)
                {
                    this.rankitem.SetActive(true);
                    UILabel component = this.rankitem.transform.FindChild("value").GetComponent<UILabel>();
                    string valueInCurrentMap = string.Empty;
                    // Format is "+count", followed by an empty green-colored slot.
                    component.text = string.Format("+{0} [0cff00]{1}[-]", propData.num, valueInCurrentMap);
                }
                else
                {
                    this.rankitem.SetActive(false);
                }
            }

            /// <summary>
            /// Writes into the dedicated honoritem object. A null propData hides it.
            /// </summary>
            private void SetHonoritem(RewardPropData propData)
            {
                if (propData != null)
                {
                    this.honoritem.SetActive(true);
                    this.SetSprite(this.honoritem.transform, propData);
                    UILabel component = this.honoritem.transform.FindChild("value").GetComponent<UILabel>();
                    component.text = string.Format("x{0}", propData.num);
                }
                else
                {
                    this.honoritem.SetActive(false);
                }
            }

            private void SetRandItem(Transform trans, RewardPropData propData)
            {
                this.SetSprite(trans, propData);
                UILabel component = trans.FindChild("value").GetComponent<UILabel>();
                // Same sign rule as the score row: a positive count gets a "+" and zero or
                // negative counts show as they are.
                if (propData.num > 0)
                {
                    component.text = string.Format("  +{0}", propData.num);
                }
                else
                {
                    component.text = string.Format("  {0}", propData.num);
                }
            }

            /// <summary>
            /// Honor rows show a plain "x" count with no bonus percent.
            /// </summary>
            private void SetHonoritem(Transform trans, RewardPropData propData)
            {
                this.SetSprite(trans, propData);
                UILabel component = trans.FindChild("value").GetComponent<UILabel>();
                component.text = string.Format("x{0}", propData.num);
            }

            /// <summary>
            /// Looks up the item by propId and uses its picid both to choose the atlas and as the
            /// sprite name. It then resizes the icon to the sprite's native pixel size.
            /// </summary>
            private void SetSprite(Transform trans, RewardPropData propData)
            {
                Item dataById = XmlsManager.Inst.item.getDataById(propData.propId);
                UISprite component = trans.FindChild("icon").GetComponent<UISprite>();
                component.atlas = UITools.UpdateAtlas(dataById.picid);
                component.spriteName = dataById.picid;
                NGUITools.MakePixelPerfect(component.transform);
            }
        }

        /// <summary>
        /// Static trigger that other code sets. Update consumes it on the next frame, so one raise
        /// gives one reward display.
        /// </summary>
        public static bool showWinLost = false;

        public UIFightBattleResult.WinAndLost winlost;

        public UILabel goOutCountDown;

        /// <summary>
        /// Created once and reused. AddTimer resets it on every call instead of allocating a new
        /// one.
        /// </summary>
        private TimerSystem.Timer timer;

        /// <summary>
        /// Guards LeaveRoom: whichever comes first, the return button or the countdown end, clears
        /// this flag, and the other then does nothing.
        /// </summary>
        private bool enableLevelOut = true;

        private void Update()
        {
            if (UIFightBattleResult.showWinLost)
            {
                // Sends the result report with the mode id, room id and win flag before the flag
                // is cleared. This way the report goes out once per raise.
                GTool.SendGameResultDot(GameProData.Inst().enterFifhtByRoomData.gameModeId, GameProData.Inst().enterFifhtByRoomData.photonId, GameStaticData.PVPIsWin);
                // Cleared before showing, so a later frame does not repeat the display.
                UIFightBattleResult.showWinLost = false;
                this.ShowServerFightWinLost();
            }
        }

        public override void Init()
        {
            UIEventListener.Get(this.btnReturn).onClick = new UIEventListener.VoidDelegate(this.OnClick);
            if (this.btnJubao != null)
            {
                UIEventListener.Get(this.btnJubao).onClick = new UIEventListener.VoidDelegate(this.OnClick);
            }
            // Parks the panel 10000 units to the left. It stays hidden until ShowFightResult moves
            // it back to the origin.
            base.gameObject.transform.localPosition = Vector3.right * -10000f;
            // Hides the rank and honor items while the references are still set. Afterwards,
            // outside the Qua, Tqua and Quat modes, the references are dropped, so the later null
            // checks leave those objects hidden.
            this.winlost.Init();
            if (PhotonTool.lastRoomData.gameMode != "Qua" && PhotonTool.lastRoomData.gameMode != "Tqua" && PhotonTool.lastRoomData.gameMode != "Quat")
            {
                this.winlost.rankitem = null;
                this.winlost.honoritem = null;
            }
            // Turns off the grid's built-in ordering so that ItemSort alone decides the row order.
            this.grid.sorting = UIGrid.Sorting.None;
            this.grid.onCustomSort = new Comparison<Transform>(this.ItemSort);
            this.VRComponentLabel();
            this.InitForJudge();
        }

        /// <summary>
        /// Routes clicks by GameObject name to the joystick-style handlers, so the button names in
        /// the prefab must match these strings.
        /// </summary>
        protected override void OnClick(GameObject go)
        {
            this.Log("UIFightBattleResult OnClick", new object[]
            {
                go
            });
            if (go.name == "AddFriendButton")
            {
                this.AButton(EJoyBtnAct.Click);
            }
            else if (go.name == "ReturnGameButton")
            {
                this.BButton(EJoyBtnAct.Click);
            }
            else if (go.name == "JubaoButton")
            {
                this.XButton(EJoyBtnAct.Click);
            }
        }

        public virtual void ShowServerFightWinLost()
        {
            if (this.vspanel != null)
            {
                // Refreshes the versus panel before the reward widgets change.
                this.vspanel.Refresh();
            }
            int num = 0;
            // Set must run before the experience panel refresh below, because it is where SetEXP
            // fills addExpNum.
            this.winlost.Set(GameProData.Inst().rewardPropDatalist, GameStaticData.PVPIsWin);
            if (this.winlost.rewardGrid != null)
            {
                // Re-enables the reward grid and asks for a fresh layout pass so the new rows get
                // positioned.
                this.winlost.rewardGrid.enabled = true;
                this.winlost.rewardGrid.repositionNow = true;
            }
            // The share button appears only when ShareLock equals 1. Its label and click handler
            // are set each time this runs.
            if (GameRunningData.Instance.ShareLock == 1)
            {
                this.btnKit.SetActive(true);
                this.btnKit.GetComponentInChildren<UILabel>().text = LanguageManager.GetText(LanguageKey.UIFIGHTBATTLERESULT_0);
                UIEventListener.Get(this.btnKit).onClick = new UIEventListener.VoidDelegate(this.OnClickShare);
            }
            if (this.exppanel != null)
            {
                this.exppanel.Refresh(this.winlost.addExpNum, true);
            }
        }

        public void OnClickShare(GameObject go)
        {
            // Captures the screen to a named PNG and passes the returned path to the platform
            // share call.
            string path = UITools.CaptureScreenshot("uifightbattleinfo.png");
            PhonePlatformEvent.PlatformShare(path);
        }

        protected override void ShowFightResult(List<DataFightInfo> lst)
        {
            // Empties both columns of every existing row, so rows from a previous result show
            // nothing unless they are refilled below.
            int count = this.items.Count;
            for (int i = 0; i < count; i++)
            {
                this.items[i].left.SetData(null, null);
                this.items[i].right.SetData(null, null);
            }
            // Sorts all players with SortFightInfo (most kills first), so the first entry is
            // marked best and ranks count down the sorted order.
            lst.Sort(new Comparison<DataFightInfo>(this.SortFightInfo));
            count = lst.Count;
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            for (int j = 0; j < count; j++)
            {
                DataFightInfo dataFightInfo = lst[j];
                if (j == 0)
                {
                    dataFightInfo.isTheBest = true;
                }
                // Ranks are counted separately per team. A player with neither team gets no rank
                // and no row, although it can still be marked best if it sorted first.
                if (dataFightInfo.TeamName == FightTeam.TeamA)
                {
                    num2++;
                    dataFightInfo.Rank = num2;
                }
                else if (dataFightInfo.TeamName == FightTeam.TeamB)
                {
                    num3++;
                    dataFightInfo.Rank = num3;
                }
                // num is the larger team count so far, which is the number of rows needed.
                if (num2 > num3)
                {
                    num = num2;
                }
                else
                {
                    num = num3;
                }
                // Adds one row when a team count first exceeds the row count. New rows are named
                // by their 1-based number and start empty.
                if (this.items.Count < num)
                {
                    Transform transform = this.addItemByNull();
                    this.items.Add(transform.GetComponent<PartFightInfoItem>());
                    transform.name = num.ToString();
                    this.items[num - 1].SetLeftData(null, null);
                    this.items[num - 1].SetRightData(null, null);
                }
                // Team A fills the left column of row rank-1 and team B fills the right column.
                // For sorted teams A, B, A: row 1 gets A1 on the left and B1 on the right, and row
                // 2 gets A2 on the left.
                if (dataFightInfo.TeamName == FightTeam.TeamA)
                {
                    if (num2 - 1 > -1)
                    {
                        this.items[num2 - 1].SetLeftData(dataFightInfo, new Callback<DataFightInfo, GameObject>(this.SelectDataFightInfo));
                    }
                }
                else if (num3 - 1 > -1)
                {
                    this.items[num3 - 1].SetRightData(dataFightInfo, new Callback<DataFightInfo, GameObject>(this.SelectDataFightInfo));
                }
            }
            // Rows past the largest team count are emptied again so they cannot show stale
            // players.
            if (this.items.Count > num)
            {
                for (int k = num; k < this.items.Count; k++)
                {
                    this.items[k].SetLeftData(null, null);
                    this.items[k].SetRightData(null, null);
                }
            }
            // Pads the scoreboard to at least five rows, each named by its 1-based index and left
            // empty.
            if (this.items.Count < 5)
            {
                for (int l = this.items.Count; l < 5; l++)
                {
                    Transform transform2 = this.addItemByNull();
                    this.items.Add(transform2.GetComponent<PartFightInfoItem>());
                    transform2.name = (l + 1).ToString();
                    this.items[l].SetLeftData(null, null);
                    this.items[l].SetRightData(null, null);
                }
            }
            this.grid.repositionNow = true;
            this.grid.transform.parent.GetComponent<UIPanel>().Refresh();
            // Brings the panel back on screen from where Init parked it.
            base.gameObject.transform.localPosition = Vector3.zero;
        }

        public override void ShowServerFightResult(object[] gameOverInfo, Callback onCloseWin)
        {
            this.PlayerBattleResultSound();
            // A non-empty server payload is used to build the scoreboard; otherwise the scoreboard
            // is built from local player data.
            if (gameOverInfo != null && gameOverInfo.Length > 0)
            {
                if (this.vspanel != null)
                {
                    this.vspanel.Refresh();
                }
                base.ShowServerFightResult(gameOverInfo, null);
            }
            else
            {
                base.ShowLocalFightResult(null);
            }
            // The countdown starts in both cases, once the scoreboard is shown.
            this.AddTimer();
        }

        protected virtual void PlayerBattleResultSound()
        {
            if (GameStaticData.PVPIsWin)
            {
                CombatAudio.Inst.Play(SoundType.UI, "account_battlewin");
            }
            else
            {
                CombatAudio.Inst.Play(SoundType.UI, "account_battlelost");
            }
        }

        /// <summary>
        /// Return button handler. It works once per match because of enableLevelOut.
        /// </summary>
        public override void BButton(EJoyBtnAct joyAct)
        {
            if (!this.enableLevelOut)
            {
                return;
            }
            this.enableLevelOut = false;
            this.LeaveRoom();
        }

        protected virtual void AddTimer()
        {
            if (this.timer == null)
            {
                this.timer = new TimerSystem.Timer();
            }
            // Resets the reused timer before setting a lifetime of 10000. CountDownInterval
            // divides the remaining time by 1000 for display.
            this.timer.Reset();
            this.timer.lifeTime = 10000;
            this.timer.intervalCallback = new Callback<int>(this.CountDownInterval);
            this.timer.callback = new Callback(this.CountDownFinish);
            TimerSystem.Inst.AddTimer(this.timer);
        }

        /// <summary>
        /// Shows the whole seconds left by integer division; for example, surplusTime 9500 shows
        /// "9".
        /// </summary>
        protected void CountDownInterval(int delta)
        {
            if (this.goOutCountDown != null)
            {
                this.goOutCountDown.text = (this.timer.surplusTime / 1000).ToString();
            }
        }

        public virtual void CountDownFinish()
        {
            // Clears the callback, marks the timer complete and removes it from TimerSystem before
            // leaving.
            this.timer.callback = null;
            this.timer.isComplete = true;
            TimerSystem.Inst.Remove(this.timer);
            if (this.goOutCountDown != null)
            {
                this.goOutCountDown.text = "0";
            }
            // Leaves the room only if the return button has not already done so.
            if (this.enableLevelOut)
            {
                this.enableLevelOut = false;
                this.LeaveRoom();
            }
            this.Log("CountDown Time Finish");
        }

        protected override void AddEscape()
        {
            base.AddEscape();
        }

        protected override void RemoveEscape()
        {
            base.RemoveEscape();
        }

        /// <summary>
        /// Instantiates the result prefab from Resources under root, resets its local transform and
        /// applies the screen adaptation. It returns the new instance.
        /// </summary>
        public static GameObject Load(GameObject root)
        {
            GameObject gameObject = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightUIBattleResult", typeof(GameObject)) as GameObject;
            gameObject = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
            gameObject.transform.parent = root.transform;
            ExpandTools.Reset(gameObject.transform);
            UIFightBatlleInfo.Adaption(gameObject);
            return gameObject;
        }
    }
}
