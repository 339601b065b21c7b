/*
 * Builds and drives the end-of-fight scoreboard. A caller loads the prefab with Load and calls
 * Init once to wire the buttons, labels and grid sorting. It then calls ShowServerFightResult or
 * ShowLocalFightResult, and both pass a list of DataFightInfo to ShowFightResult. ShowFightResult
 * sorts and filters that list, numbers players within each team, and fills a reused pool of
 * PartFightInfoItem rows, with team A on the left and team B on the right; the pool grows on
 * demand and is kept at five rows or more. Clicking a player stores it in _curClickData, which the
 * friend, report and kick actions read, while ToLeft/ToRight/ToTop/ToBottom move a selection
 * cursor held in selectVer and selectHorizontal.
 */
using Combat.Data;
using Fighting;
using UnityEngine;
using System.Collections.Generic;


namespace UIFight.Part
{
    /// <summary>
    /// Base result window; the subclasses reuse its row pool, button handling and cursor, and
    /// replace ShowFightResult and Load.
    /// </summary>
    public class UIFightBatlleInfo : UIFightBattleResultBase
    {

        /// <summary>
        /// Left is 0 and right is 1; LEFT is an alias with the same value, so it compares equal to
        /// Left.
        /// </summary>
        public enum Horizontal
        {
            Left = 0,
            right,
            LEFT = Left,
        }

        /// <summary>
        /// Column the cursor is on. It is kept across vertical moves, so ToTop and ToBottom stay in
        /// the same column.
        /// </summary>
        protected Horizontal selectHorizontal

        = Horizontal.Left;

        /// <summary>
        /// Zero-based index into items of the cursor row; ToTop and ToBottom keep it between 0 and
        /// items.Count - 1.
        /// </summary>
        protected int selectVer = 0;

        /// <summary>
        /// Pooled rows. Index i is the grid child named i + 1. Rows are only ever added, and each
        /// show reuses them by clearing their data.
        /// </summary>
        protected List<PartFightInfoItem> items = new List<PartFightInfoItem>();

        public GameObject btnJubao;
        public GameObject btnKit;
        public GameObject btnReturn;

        /// <summary>
        /// Rows are parented under this grid's transform; Init makes ItemSort order them instead of
        /// the grid's own sorting.
        /// </summary>
        public UIGrid grid;

        /// <summary>
        /// Row template cloned by addItemByNull; it must carry a PartFightInfoItem component,
        /// because the result of GetComponent is stored straight into items.
        /// </summary>
        public Transform prefab;

        public PartFightVS vspanel = new PartFightVS();

        public PartFighExp exppanel = new PartFighExp();

        public PartFightReward rewardpanel = new PartFightReward();

        /// <summary>
        /// Set by each Show call and invoked by BButton; a later Show replaces the earlier
        /// callback.
        /// </summary>
        protected Callback onCloseWin;

      /// <summary>
      /// Player picked by the last row click. It stays null until a row is clicked, and the friend,
      /// report and kick actions do nothing while it is null.
      /// </summary>
      protected   DataFightInfo _curClickData;

       protected GameObject _curClickGo;

        /// <summary>
        /// Must run before any Show call. It moves the window 10000 units to the right so it is out
        /// of view until ShowFightResult sets it back to zero, sets the button texts and visibility
        /// for the VR and game mode, and switches the grid to ItemSort. InitForJudge runs last so
        /// that it can hide the Kit button even after VRComponentLabel has shown it.
        /// </summary>
        public virtual void Init()
        {
            UIEventListener.Get(btnJubao).onClick = OnClick;
            UIEventListener.Get(btnKit).onClick = OnClick;
            UIEventListener.Get(btnReturn).onClick = OnClick;


            gameObject.transform.localPosition = Vector3.right * 10000;

            VRComponentLabel();

            grid.sorting = UIGrid.Sorting.None;
            grid.onCustomSort = ItemSort;

            InitForJudge();
        }

        /// <summary>
        /// In Judge mode the Kit button is hidden whatever the game mode decided.
        /// </summary>
        protected void InitForJudge()
        {
            if (JudgePlayer.Inst.mode == Combat.Enum.Judge.Judge)
            {
                btnKit.SetActive(false);
            }
        }

        /// <summary>
        /// Server path: registers the escape handler, keeps the close callback, hides the Kit
        /// button unconditionally, and refreshes only the exp panel. It then converts gameOverInfo
        /// with OnGameFightResultFromServer and shows the result. Unlike the local path, it leaves
        /// vspanel and rewardpanel as they are and does not place the cursor.
        /// </summary>
        public virtual void ShowServerFightResult(object[] gameOverInfo, Callback onCloseWin)
        {

            AddEscape();
            this.onCloseWin = onCloseWin;

            btnKit.SetActive(false);

            if (exppanel != null)
            {
                exppanel.Refresh();
            }

            ShowFightResult(OnGameFightResultFromServer(gameOverInfo));
        }

        /// <summary>
        /// Local path: refreshes the vs and exp panels and hides the reward panel's root. ToLeft
        /// must come after ShowFightResult, because it returns early while items is empty.
        /// </summary>
        public virtual void ShowLocalFightResult(Callback onCloseWin)
        {
            AddEscape();

            this.onCloseWin = onCloseWin;
            if (vspanel != null)
            {
                vspanel.Refresh();
            }
            if (exppanel != null)
            {
                exppanel.Refresh();
            }

            if (rewardpanel != null)
            {
                rewardpanel.SetRoot(false);
            }
            ShowFightResult(OnGameFightResultFromLoacl());

            ToLeft();
        }

        /// <summary>
        /// Worked example: after sorting and filtering there are 3 team A players and 2 team B
        /// players, and the pool is empty. The A players get Rank 1..3 in the left halves of rows
        /// 0..2, and the B players get Rank 1..2 in the right halves of rows 0..1. teamMax ends at
        /// 3, and padding then adds blank rows named 4 and 5.
        /// </summary>
        protected virtual void ShowFightResult(List<DataFightInfo> lst)
        {

            int count = items.Count;
            //item重置
            for (int i = 0; i < count; i++)
            {
                // Both halves of every pooled row are cleared first, so players from an earlier
                // show cannot remain when the new list is shorter.
                items[i].left.SetData(null, null);
                items[i].right.SetData(null, null);
            }

            //排序
            lst.Sort(SortFightInfo);

            //清除错误数据
            int u = 0;
            // Removes, in place, entries whose PlayerName is the string "null" and whose PlayerId
            // is 0. The index advances only when nothing was removed, so consecutive matches are
            // all caught, and the remaining entries keep their sorted order.
            while (u < lst.Count)
            {
                if (lst[u].PlayerName.Equals("null") && lst[u].PlayerId == 0)
                {
                    lst.RemoveAt(u);
                    continue;
                }
                u++;
            }


            // Ranks are counted per team. curA and curB count the players seen so far in each team
            // and, minus one, give the row for that side, so the n-th A player and the n-th B
            // player share row n - 1. Entries in neither team get no Rank and no row.
            count = lst.Count;
            int teamMax = 0;
            int curA = 0;
            int curB = 0;
            for (int i = 0; i < count; i++)
            {
                DataFightInfo info = lst[i];

                if (info.TeamName == FightTeam.TeamA)
                {
                    curA++;
                    info.Rank = curA;
                }
                else if (info.TeamName == FightTeam.TeamB)
                {
                    curB++;
                    info.Rank = curB;
                }

                // teamMax is the larger team's count so far, which is the number of rows needed.
                // It grows by at most one per entry, so at most one row is added per pass.
                teamMax = curA > curB ? curA : curB;

                // items.Count is exactly teamMax - 1 here, so the new row lands at index teamMax -
                // 1, and its name teamMax fits ItemSort's numeric order.
                if (items.Count < teamMax)
                {
                    Transform t = addItemByNull();
                    items.Add(t.GetComponent<PartFightInfoItem>());
                    t.name = teamMax.ToString();
                    items[teamMax - 1].SetLeftData(null, null);
                    items[teamMax - 1].SetRightData(null, null);
                }

                if (info.TeamName == FightTeam.TeamA)
                {
                    items[curA - 1].SetLeftData(info, SelectDataFightInfo);
                }
                else if (info.TeamName == FightTeam.TeamB)
                {
                    items[curB - 1].SetRightData(info, SelectDataFightInfo);
                }
            }

            // Rows past the larger team's size are left over from earlier shows; both halves are
            // set empty again.
            if (items.Count > teamMax)
            {
                for (int i = teamMax; i < items.Count; i++)
                {
                    items[i].SetLeftData(null, null);
                    items[i].SetRightData(null, null);
                }
            }
            // Pads the table to five rows or more. For example, with two rows in the pool, rows
            // named 3, 4 and 5 are added.
            if (items.Count < 5)
            {
                for (int i = items.Count; i < 5; i++)
                {
                    Transform t = addItemByNull();
                    items.Add(t.GetComponent<PartFightInfoItem>());
                    t.name = (i + 1).ToString();
                    items[i].SetLeftData(null, null);
                    items[i].SetRightData(null, null);
                }
            }


            // The parent panel is refreshed and the grid is flagged to lay out its children again.
            // Moving the window back to the origin is what brings it into view after Init parked
            // it.
            grid.transform.parent.GetComponent<UIPanel>().Refresh();

            grid.repositionNow = true;

            gameObject.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Orders grid children by their names parsed as integers, so "10" follows "9" instead of
        /// sorting as text. Every child of the grid must have a numeric name, or int.Parse throws.
        /// </summary>
        protected virtual int ItemSort(Transform a, Transform b)
        {

            int aindex = int.Parse(a.name);
            int bindex = int.Parse(b.name);

            if (aindex == bindex)
            {
                return 0;
            }
            if (aindex > bindex)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Row click callback handed to SetLeftData/SetRightData. It plays a sound, remembers the
        /// clicked player and row object, then calls Refresh on both halves of every row.
        /// </summary>
        protected virtual void SelectDataFightInfo(DataFightInfo info, GameObject go)
        {

            NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button7"));

            _curClickData = info;
            _curClickGo = go;


            int count = items.Count;
            for (int i = 0; i < count; i++)
            {
                items[i].left.Refresh();
                items[i].right.Refresh();
            }


        }

        /// <summary>
        /// Dispatches on the clicked GameObject's name, so the button names in the prefab must
        /// match these strings. Kit, Jubao and AddFriend act only once a player has been picked,
        /// while ReturnGameButton closes regardless. Each action goes through the same method that
        /// controller input uses, so the mode checks in those methods apply to both paths.
        /// </summary>
        protected virtual void OnClick(GameObject go)
        {

            NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button1"));

            if (_curClickData != null)
            {
                //kicking
                if (go.name == "KitButton")
                {
                    YButton(EJoyBtnAct.Click);
                }

                if (go.name == "JubaoButton")
                {
                    XButton(EJoyBtnAct.Click);
                }

                //加入好友
                if (go.name == "AddFriendButton")
                {
                    AButton(EJoyBtnAct.Click);
                }
            }

            //关闭结算界面
            if (go.name == "ReturnGameButton")
            {
                BButton(EJoyBtnAct.Click);
            }

        }

        /// <summary>
        /// Clones the row prefab under the grid and resets localScale to 1, because assigning
        /// Transform.parent keeps the world scale and would otherwise change the local scale. The
        /// caller names the row and adds its component to items.
        /// </summary>
        protected virtual Transform addItemByNull()
        {
            Transform item = null;
            item = Instantiate(prefab) as Transform;
            item.parent = grid.transform;
            item.localScale = new Vector3(1, 1, 1);

            return item;
        }


        /// <summary>
        /// Cursor moves change only the column or the row, then call SelectTo on the current row;
        /// with no rows they do nothing.
        /// </summary>
        public override void ToLeft()
        {
            if (items.Count <= 0)
            {
                return;
            }
            selectHorizontal = Horizontal.Left;
            items[selectVer].SelectTo(selectHorizontal);
        }

        public override void ToRight()
        {
            if (items.Count <= 0)
            {
                return;
            }
            selectHorizontal = Horizontal.right;
            items[selectVer].SelectTo(selectHorizontal);
        }

        /// <summary>
        /// Stops at the first row.
        /// </summary>
        public override void ToTop()
        {
            if (selectVer <= 0)
            {
                return;
            }

            if (items.Count <= 0)
            {
                return;
            }

            selectVer -= 1;
            items[selectVer].SelectTo(selectHorizontal);
        }

        /// <summary>
        /// Stops at the last row. Because the table is padded to at least five rows, the cursor can
        /// move onto blank rows.
        /// </summary>
        public override void ToBottom()
        {
            if (selectVer >= items.Count - 1)
            {
                return;
            }
            if (items.Count <= 0)
            {
                return;
            }
            selectVer += 1;
            items[selectVer].SelectTo(selectHorizontal);
        }

        /// <summary>
        /// Constructs a NeSendApplyAddFriendOther for the picked player's id and name. This happens
        /// only when VRManager._Mode is Normal and the room's gameMode is not "Bot".
        /// </summary>
        public override void AButton(EJoyBtnAct joyAct)
        {
            if (VRManager._Mode != EVRMode.Normal || PhotonTool.lastRoomData.gameMode == "Bot")
                return;
            if (_curClickData != null)
                new NeSendApplyAddFriendOther(_curClickData.PlayerId.ToString(), _curClickData.PlayerName, string.Empty, true);

        }

        /// <summary>
        /// Runs the callback from the last Show call, then unregisters the escape handler.
        /// AddEscape registers this method by name, so the escape key also ends up here.
        /// </summary>
        public override void BButton(EJoyBtnAct joyAct)
        {
            if (onCloseWin != null)
            {
                onCloseWin();
            }

            RemoveEscape();
        }

        /// <summary>
        /// Under the same mode checks as AButton, opens the dialog in report form. The "Report"
        /// string must match the literal checks in WinReport.
        /// </summary>
        public override void XButton(EJoyBtnAct joyAct)
        {

            if (VRManager._Mode != EVRMode.Normal || PhotonTool.lastRoomData.gameMode == "Bot")
                return;
            if (_curClickData != null)
            {
                WinReport(WinReportType.Report.ToString());
                Log(" Report Player ", _curClickData);
            }

        }

        /// <summary>
        /// Same checks as XButton; opens the dialog in kick-vote form with "Kicking".
        /// </summary>
        public override void YButton(EJoyBtnAct joyAct)
        {
            if (VRManager._Mode != EVRMode.Normal || PhotonTool.lastRoomData.gameMode == "Bot")
                return;

            if (_curClickData != null)
            {
                WinReport(WinReportType.Kicking.ToString());
                Log(" Voting Player ", _curClickData);
            }
        }

        /// <summary>
        /// Picks Normal or VR texts for each button's child "Label", then sets Kit and Jubao
        /// visibility from lastRoomData.gameMode. The final block runs after the per-button checks,
        /// so its modes hide both buttons. For example, "Moba" shows Kit but hides Jubao, while
        /// "Pve" passes both lists but is then hidden by the last check.
        /// </summary>
        public void VRComponentLabel()
        {
            UILabel lb_JuBao = null;
            UILabel lb_Kit = null;
            UILabel lb_Addfriend = null;
            UILabel lb_Return = null;

            if (btnJubao != null)
                lb_JuBao = btnJubao.transform.FindChild("Label").GetComponent<UILabel>();
            if (btnKit != null)
                lb_Kit = btnKit.transform.FindChild("Label").GetComponent<UILabel>();
            if (btnReturn != null)
                lb_Return = btnReturn.transform.FindChild("Label").GetComponent<UILabel>();

            if (VRManager._Mode == EVRMode.Normal)
            {
                if (lb_JuBao != null)
                    lb_JuBao.text = LanguageManager.GetText(LanguageKey.FIGHT_BTN_0);
                if (lb_Kit != null)
                    lb_Kit.text = LanguageManager.GetText(LanguageKey.FIGHT_BTN_1);
                if (lb_Addfriend != null)
                    lb_Addfriend.text = LanguageManager.GetText(LanguageKey.FIGHT_BTN_2);
                if (lb_Return != null)
                    lb_Return.text = LanguageManager.GetText(LanguageKey.FIGHT_BTN_3);
            }
            else
            {
                if (lb_JuBao != null)
                    lb_JuBao.text = LanguageManager.GetText(LanguageKey.VR_FIGHT_BTN0);
                if (lb_Kit != null)
                    lb_Kit.text = LanguageManager.GetText(LanguageKey.VR_FIGHT_BTN1);
                if (lb_Addfriend != null)
                    lb_Addfriend.text = LanguageManager.GetText(LanguageKey.VR_FIGHT_BTN2);
                if (lb_Return != null)
                    lb_Return.text = LanguageManager.GetText(LanguageKey.VR_FIGHT_BTN3);
            }

            if (btnKit != null)
                btnKit.SetActive(PhotonTool.lastRoomData.gameMode != "Bot" && PhotonTool.lastRoomData.gameMode != "Qua" && PhotonTool.lastRoomData.gameMode != "Quat"
                    && PhotonTool.lastRoomData.gameMode != "Tqua" && PhotonTool.lastRoomData.gameMode != "Tquat");

            if (btnJubao != null)
                btnJubao.SetActive(PhotonTool.lastRoomData.gameMode != "Bot" && PhotonTool.lastRoomData.gameMode != "Mpe" && PhotonTool.lastRoomData.gameMode != "Moba"
                    && PhotonTool.lastRoomData.gameMode != "ArkNew");
            if (PhotonTool.lastRoomData.gameMode == "Bot" || PhotonTool.lastRoomData.gameMode == "Pve" || PhotonTool.lastRoomData.gameMode == "Person"
                || PhotonTool.lastRoomData.gameMode == "Path" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav"
                || PhotonTool.lastRoomData.gameMode == "Ttrb")
            {
                btnKit.SetActive(false);
                btnJubao.SetActive(false);
            }

        }

        /// <summary>
        /// Report/kick dialog, loaded under this window on first use and reused by later calls.
        /// </summary>
        WinReportkickManager voting;

        /// <summary>
        /// Runs checks in order, showing a tip and stopping at the first one that fails. The picked
        /// player must not be the local player, by profile id or Photon id. A kick of another
        /// team's player is blocked when vipLevel is below 1. A player already reported, according
        /// to DataJubaoManager, cannot be reported again. A kick is blocked when the target's
        /// RankLevel is 8 or less. Only then are the dialog texts and mType set (2 for Kicking, 1
        /// otherwise) and the dialog shown.
        /// </summary>
        private void WinReport(string vType)
        {
            if (_curClickData == null)
            {
                return;
            }
            if (_curClickData.PlayerId == GameProData.Inst().player.me.playerID ||
              _curClickData.PlayerId == ConnectMenu.mPhotonPlayerId)
            {
                if (vType == "Kicking")
                {
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTKICKSELF));
                }
                else
                {
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTJUBAOSELF));
                }
                return;
            }

            if (vType == "Kicking" && GameProData.Inst().player.me.vipLevel < 1 && _curClickData.TeamName != FightPlayerDataManager.Inst.GetSelf().team)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTKICKOTHERTEAM));
                return;
            }
            if (vType == "Report" && DataJubaoManager.Inst.CheckIsHasJubao(_curClickData.PlayerId))
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTJUBAOMORETIME));
                return;
            }

            if (vType == "Kicking" && _curClickData.RankLevel <= 8)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTJUBAONEWBIE));
                return;
            }

            if (voting == null)
            {
                voting = WinReportkickManager.Load(gameObject).GetComponent<WinReportkickManager>();
            }
            if (voting != null)
            {
                if (vType == "Kicking")
                {
                    voting.notSelectStr = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI22);
                    voting.msgStr = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI15);
                    voting.titleStr = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI16);
                    voting.reasonStr = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI17);
                    voting.mType = 2;
                }
                else
                {
                    voting.notSelectStr = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI23);
                    voting.msgStr = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI18);
                    voting.titleStr = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI19);
                    voting.reasonStr = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI20);
                    voting.mType = 1;
                }

                voting.playerName = _curClickData.PlayerName;
                voting.playerID = _curClickData.PlayerId;
                voting.ShowInfo();
            }
        }

        /// <summary>
        /// Registers the method named "BButton" on this object as the escape action for Click.
        /// </summary>
        protected virtual void AddEscape()
        {
            PhoneEscapeHandle.OpenSub(this, "BButton", null, EJoyBtnAct.Click, HudType.WindowID_Invaild);
        }

        protected virtual void RemoveEscape()
        {
            PhoneEscapeHandle.RemoveSub(this);
        }

        /// <summary>
        /// Instantiates the prefab at this Resources path under root, resets its transform and
        /// applies UIAdaption; Init is not called here. Each subclass declares its own static Load
        /// with its own path, and the class named in the call decides which one runs.
        /// </summary>
        public static GameObject Load(GameObject root)
        {

            GameObject prefab = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightBatlleInfo", typeof(GameObject)) as GameObject;
            prefab = Instantiate(prefab) as GameObject;
            prefab.transform.parent = root.transform;
            prefab.transform.Reset();
            Adaption(prefab);
            return prefab;

        }

        /// <summary>
        /// Calls ReAdaption when the object has a UIAdaption component and does nothing otherwise.
        /// </summary>
        public static void Adaption(GameObject go)
        {
            UIAdaption.UIAdaption ada = go.GetComponent<UIAdaption.UIAdaption>();

            if (ada != null)
            {
                ada.ReAdaption();
            }
        }


    }

}
