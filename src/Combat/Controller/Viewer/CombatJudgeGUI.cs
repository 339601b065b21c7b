/*
 * Drives the referee HUD. Start builds six left/right row pairs, and every fifth frame Update
 * rebuilds the TeamA and TeamB lists from CombatTool.playerCache, numbers each list's players from
 * 1, fills the rows and clears the spares. ClickItem, which each row receives through SetData,
 * moves the select marker, remembers the player and shows them in itemCenter; the arrow buttons
 * and Update's fallbacks call SimClick on rows. When CombatViewerManager has no target, Update
 * tries the judge's default target, then the next player, then the first filled row. The view
 * button toggles first and third person, and the REFRESH_JUDGE_CHANGE_VIEW event keeps its label
 * in step until OnDestroy releases it.
 */
using System.Collections.Generic;
using Combat.Enum;
using UnityEngine;

namespace Combat.Controller.Viewer
{
    /// <summary>
    /// CombatJudgeGUI.cs
    /// 裁判 UI
    /// </summary>
    public class CombatJudgeGUI : MonoBehaviour
    {
        public int owner;

        /// <summary>
        /// 移动标签
        /// </summary>
        public Transform select;
        /// <summary>
        /// 选手标签,左边
        /// </summary>
        public UIGrid gridLeft;
        /// <summary>
        /// 选手标签,右边
        /// </summary>
        public UIGrid gridRight;
        /// <summary>
        /// 选手标签根节点左边
        /// </summary>
        public GameObject gobjRootLeft;
        /// <summary>
        /// 选手标签根节点右边
        /// </summary>
        public GameObject gobjRootRight;
        /// <summary>
        /// 选手预设,左边
        /// </summary>
        public GameObject pfbPlayerLeft;
        /// <summary>
        /// 选手预设,右边
        /// </summary>
        public GameObject pfbPlayerRight;

        /// <summary>
        /// 玩家查看界面(中间部分)
        /// </summary>
        public UIJudgeItemCenter itemCenter;
        /// <summary>
        /// 切换上一个裁判观看位置的按钮
        /// </summary>
        public UIButton btnPre;
        /// <summary>
        /// 切换下一个裁判观看位置的按钮
        /// </summary>
        public UIButton btnNext;
        /// <summary>
        /// 切换隐藏显示的按钮
        /// </summary>
        public UIButton btnTogShow;
        /// <summary>
        /// 切换视角按钮
        /// </summary>
        public UIButton btnChangeView;

        /// <summary>
        /// 玩家详细信息界面
        /// </summary>
        public UIJudgePlayerDetail playerDetal;
        /// <summary>
        /// 长按显示伤害情况 左边位置
        /// </summary>
        public Transform tfPosInfoSkadaLeft;
        /// <summary>
        /// 长按显示伤害情况 右边位置
        /// </summary>
        public Transform tfPosInfoSkadaRight;

        /// <summary>
        /// Rows filled from ta. In Person and Path modes the right-column rows also land here, so
        /// the list holds twelve rows interleaved left, right, left and so on.
        /// </summary>
        List<UIJudgeItem> itemPlayersA = new List<UIJudgeItem>();//队伍A
        List<UIJudgeItem> itemPlayersB = new List<UIJudgeItem>();//队伍B

        /// <summary>
        /// Update works only on frames whose frameCount is divisible by this value, for example 5,
        /// 10 and 15.
        /// </summary>
        int calRate = 5;

        /// <summary>
        /// Rebuilt on each refresh. The player cache's enumeration order sets each player's 1-based
        /// index.
        /// </summary>
        List<Fighting.FightPlayerData> ta = new List<Fighting.FightPlayerData>();       //TeamA
        List<Fighting.FightPlayerData> tb = new List<Fighting.FightPlayerData>();       //TeamB
        //当前选中了的玩家数据
        Fighting.FightPlayerData curSelctFPD;
        /// <summary>
        /// Kept so the marker can be placed again after a refresh, when rows may hold different
        /// players.
        /// </summary>
        int curSelectPlayerId = 0;
        /// <summary>
        /// Duration in seconds of the tween that slides the row panels.
        /// </summary>
        public float togDur = .5f;
        /// <summary>
        /// True while the row panels are on screen.
        /// </summary>
        bool showing = true;

        public void Start()
        {
            // Example in Person mode: itemPlayersA becomes left0, right0, left1, right1 and so on,
            // so ta[0] shows in the left column and ta[1] in the right one.
            for (int i = 0; i < 6; i++)
            {
                GameObject go = NGUITools.AddChild(gridLeft.gameObject, pfbPlayerLeft);
                UIJudgeItem item = go.GetComponent<UIJudgeItem>();
                item.leftOrRight = UIJudgeItem.ELeftRight.Left;
                item.Clear();
                itemPlayersA.Add(item);

                GameObject go2 = NGUITools.AddChild(gridRight.gameObject, pfbPlayerRight);
                UIJudgeItem item2 = go2.GetComponent<UIJudgeItem>();
                item2.Clear();
                item2.leftOrRight = UIJudgeItem.ELeftRight.Right;
                // The list the right rows join sets the grouping that Update and GetOffsetItem
                // rely on.
                if ((PhotonTool.lastRoomData.gameMode == "Person") || PhotonTool.lastRoomData.gameMode == "Path")
                {
                    itemPlayersA.Add(item2);
                }
                else
                {
                    itemPlayersB.Add(item2);
                }
            }

            gridLeft.Reposition();
            gridRight.Reposition();

            // Hidden until a row is first selected.
            select.gameObject.SetActive(false);

            btnPre.onClick.Add(new EventDelegate(OnBtn_Pre));
            btnNext.onClick.Add(new EventDelegate(OnBtn_Next));
            btnTogShow.onClick.Add(new EventDelegate(OnBtn_TogShow));
            btnChangeView.onClick.Add (new EventDelegate(OnBtn_ChangeView));
            playerDetal.Hide();
			PhotonTool.pvp.uibase.minmap.showOtherType = BattleRadioNew.EOtherShowType.TargetTeam;

            // The viewer starts in third person, so the button is labelled for switching to first.
            CombatViewerManager.Instance.ViewType = ViewerType.Third;
            this.RefreshChangeViewBtn(ViewerType.First);
            // This subscription is released in OnDestroy.
            EventNotify.Add<Combat.Enum.ViewerType>((ushort)EventEnum.REFRESH_JUDGE_CHANGE_VIEW, RefreshOnObViewChange);
        }

        private void RefreshOnObViewChange(ViewerType curViewType)
        {
            // The label names the mode the button would switch to; any other mode leaves the label
            // unchanged.
            if (curViewType == ViewerType.First)
            {
                RefreshChangeViewBtn(ViewerType.Third);
            }
            else if (curViewType == ViewerType.Third)
            {
                RefreshChangeViewBtn(ViewerType.First);
            }
        }
        private void OnBtn_ChangeView()
        {
            // Switching is refused while the watched player is dead.
            if (CombatViewerManager.Instance.targert != null)
            {
                FightController targetController = CombatViewerManager.Instance.targert as FightController;
                if (targetController.player.isDead)//玩家死亡时不可以切换
                {
                    return;
                }
            }
            // Only First and Third toggle; any other ViewType leaves both the mode and the label
            // unchanged.
            if (CombatViewerManager.Instance.ViewType == ViewerType.Third)
            {                
                CombatViewerManager.Instance.SetJudgeTargetViewMode(ViewerType.First);

                this.RefreshChangeViewBtn(ViewerType.Third);

            }
            else if (CombatViewerManager.Instance.ViewType == ViewerType.First)
            {
                CombatViewerManager.Instance.SetJudgeTargetViewMode(ViewerType.Third);
                this.RefreshChangeViewBtn(ViewerType.First);
            }
        }

        public void RefreshChangeViewBtn(ViewerType viewTypeJudge)
        {
            // Looks up the label under the child named Txt on every call. View types other than
            // First and Third leave its text as it is.
            UILabel labOff = GTool.GetComponentInChildByPath<UILabel>(btnChangeView.gameObject, "Txt");
            if (viewTypeJudge == ViewerType.First)
            {
                labOff.text = LanguageManager.GetText("JUDGETOFIRST");
            }
            else if (viewTypeJudge == ViewerType.Third)
            {
                labOff.text = LanguageManager.GetText("JUDGETOTHIRD");
            }
        }



        void OnBtn_TogShow()
        {
            UILabel labContent = GTool.GetComponentInChildByPath<UILabel>(btnTogShow.gameObject, "Txt");
            // Hiding slides the panels outward to x = ±667; showing brings them back to ±475. The
            // label then names the next action.
            if (this.showing)
            {
                this.showing = false;
                TweenPosition.Begin(gobjRootLeft, togDur, new Vector3(-667, -35, 0));
                TweenPosition.Begin(gobjRootRight, togDur, new Vector3(667, -35, 0));
                labContent.text = LanguageManager.GetText("SHOWJUDGELIST");
            }
            else
            {
                this.showing = true;
                TweenPosition.Begin(gobjRootLeft, togDur, new Vector3(-475, -35, 0));
                TweenPosition.Begin(gobjRootRight, togDur, new Vector3(475, -35, 0));
                labContent.text = LanguageManager.GetText("HIDEJUDGELIST");
            }
        }


        void OnBtn_Pre()
        {
            UIJudgeItem uiItem = GetOffsetItem(-1);
            if (uiItem != null)
            {
                uiItem.SimClick();
            }
        }

        void OnBtn_Next()
        {
            UIJudgeItem uiItem = GetOffsetItem(1);
            if (uiItem != null)
            {
                uiItem.SimClick();
            }
        }

        /// <summary>
        /// Steps one place from the selected player's index and wraps within that player's list;
        /// only the sign of offset matters. Example: with four players in ta at index 4, +1 gives
        /// 5, which wraps to 1; from index 1, -1 gives 0, which wraps to 4. Returns null when
        /// nothing is selected, the list is empty, or no row shows the player found.
        /// </summary>
        UIJudgeItem GetOffsetItem(int offset)
        {
            UIJudgeItem uiItem = null;
            if (curSelctFPD != null)
            {
                // This is the 1-based position that the last refresh gave the player in its list.
                int index = curSelctFPD.index;
                if (offset > 0)
                {
                    index += 1;
                }
                else if (offset < 0)
                {
                    index -= 1;
                }

                Fighting.FightPlayerData fpd = null;
                // Person and Path modes search ta, matching how Update groups players.
                if (curSelctFPD.team == FightTeam.TeamA || PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "Path")
                {
                    if (index <= 0)
                    {
                        index = ta.Count;
                    }
                    if (index > ta.Count)
                    {
                        index = 1;
                    }
                    fpd = GetPlayer(FightTeam.TeamA, index);
                }
                else
                {
                    if (index <= 0)
                    {
                        index = tb.Count;
                    }
                    if (index > tb.Count)
                    {
                        index = 1;
                    }
                    fpd = GetPlayer(FightTeam.TeamB, index);
                }

                if (fpd != null)
                {
                    uiItem = GetJudgeItemByPlayerId(fpd.playerID);
                }
            }

            return uiItem;
        }

        /// <summary>
        /// Linear search for the player whose 1-based index matches. Returns null when nothing
        /// matches or the team is neither TeamA nor TeamB.
        /// </summary>
        Fighting.FightPlayerData GetPlayer(FightTeam team, int index)
        {
            Fighting.FightPlayerData result = null;
            if (team == FightTeam.TeamA)
            {
                for (int i = 0; i < ta.Count; i++)
                {
                    Fighting.FightPlayerData fpd = ta[i];
                    if (fpd.index == index)
                    {
                        result = fpd;
                        break;
                    }
                }
            }
            else if (team == FightTeam.TeamB)
            {
                for (int i = 0; i < tb.Count; i++)
                {
                    Fighting.FightPlayerData fpd = tb[i];
                    if (fpd.index == index)
                    {
                        result = fpd;
                        break;
                    }
                }
            }

            return result;
        }

        void Update()
        {
            if (Time.frameCount % calRate != 0)
            {
                return;
            }
            if (CombatTool.playerCache != null)
            {
                Dictionary<int, Fighting.FightPlayerData> players = CombatTool.playerCache.AllPlayer;
                ta.Clear();
                tb.Clear();

                int indexTA = 0;
                int indexTB = 0;
                foreach (var item in players.Values)
                {
                    // The local player's own entries and bots are left out of the rows.
                    if (item.ownerID == PhotonNetwork.player.ID || item.IsBot)
                    { continue; }

                    if (item.playerID <= 0)
                    {
                        continue;
                    }

                    // Players in any judge mode are left out of the rows.
                    if (item.judgeMode != Combat.Enum.Judge.None)
                    {
                        continue;
                    }

                    // In Person and Path modes every player goes to ta whatever their team;
                    // otherwise players on neither team are dropped.
                    if (item.team == FightTeam.TeamA || PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "Path")
                    {
                        indexTA++;
                        item.index = indexTA;
                        ta.Add(item);
                    }
                    else if (item.team == FightTeam.TeamB)
                    {
                        indexTB++;
                        item.index = indexTB;
                        tb.Add(item);
                    }
                }

                // Rows beyond the list's length are cleared, and players beyond the row count are
                // not shown.
                if (itemPlayersA != null && itemPlayersA.Count > 0)
                {
                    for (int i = 0; i < itemPlayersA.Count; i++)
                    {
                        UIJudgeItem ic = itemPlayersA[i];
                        if (i >= ta.Count)
                        {
                            ic.Clear();
                        }
                        else
                        {
                            Fighting.FightPlayerData player = ta[i];
                            ic.SetData(player, ClickItem, OnLongPressAItem);
                            // Rows are refilled on each refresh, so the marker follows the
                            // selected player's id to its current row.
                            if (ic.player != null && ic.player.playerID == curSelectPlayerId)
                            {
                                UIRefreshSelectAItem(ic);
                            }
                        }
                    }
                }

                if (itemPlayersB != null && itemPlayersB.Count > 0)
                {
                    for (int i = 0; i < itemPlayersB.Count; i++)
                    {
                        UIJudgeItem ic = itemPlayersB[i];
                        if (i >= tb.Count)
                        {
                            ic.Clear();
                        }
                        else
                        {
                            Fighting.FightPlayerData player = tb[i];
                            ic.SetData(player, ClickItem, OnLongPressAItem);
                            if (ic.player != null && ic.player.playerID == curSelectPlayerId)
                            {
                                UIRefreshSelectAItem(ic);
                            }
                        }
                    }
                }

                //观看默认玩家
                if (CombatViewerManager.Instance.targert == null && Combat.Data.JudgePlayer.Inst.defTarPlayerId > 0)
                {
                    // First fallback: the judge's default target, if a row shows that player.
                    UIJudgeItem uiItem = GetJudgeItemByPlayerId(Combat.Data.JudgePlayer.Inst.defTarPlayerId);
                    if (uiItem != null)
                    {
                        uiItem.SimClick();
                    }
                }

                // Second fallback: step to the player after the current selection. This does
                // nothing while no player is selected.
                if (CombatViewerManager.Instance.targert == null)
                {
                    OnBtn_Next();
                }

                // Last fallback: the first filled row, with TeamA rows checked before TeamB rows.
                if (CombatViewerManager.Instance.targert == null)
                {
                    UIJudgeItem uiItem = GetAItem();
                    if (uiItem != null)
                    {
                        uiItem.SimClick();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first row that holds a player, searching the A rows before the B rows; null
        /// when every row is empty.
        /// </summary>
        UIJudgeItem GetAItem()
        {
            UIJudgeItem uiItem = null;
            for (int i = 0; i < itemPlayersA.Count; i++)
            {
                if (itemPlayersA[i].player != null)
                {
                    uiItem = itemPlayersA[i];
                    break;
                }
            }

            if (uiItem == null)
            {
                for (int i = 0; i < itemPlayersB.Count; i++)
                {
                    if (itemPlayersB[i].player != null)
                    {
                        uiItem = itemPlayersB[i];
                        break;
                    }
                }
            }

            return uiItem;
        }

        /// <summary>
        /// Pressing opens the detail panel and broadcasts the player's ownerID with an anchor on
        /// the row's side. Releasing hides the panel and broadcasts false with zero values.
        /// </summary>
        void OnLongPressAItem(UIJudgeItem item, bool pressed)
        {
            if (pressed)
            {
                playerDetal.Show(item.player, item.leftOrRight);
                Vector3 skadaPos = Vector3.zero;
                if (item.leftOrRight == UIJudgeItem.ELeftRight.Left)
                {
                    skadaPos = tfPosInfoSkadaLeft.position;
                }
                else if (item.leftOrRight == UIJudgeItem.ELeftRight.Right)
                {
                    skadaPos = tfPosInfoSkadaRight.position;
                }
                EventNotify.Broadcastmsg((ushort)EventEnum.SHOW_JUDGE_PLAYER_DAMGE_INFO, true, item.player.ownerID, skadaPos);
            }
            else
            {
                playerDetal.Hide();
                EventNotify.Broadcastmsg((ushort)EventEnum.SHOW_JUDGE_PLAYER_DAMGE_INFO, false, 0, Vector3.zero);
            }
        }

        /// <summary>
        /// Searches the A rows, then the B rows. Returns null when no row currently shows that id.
        /// </summary>
        UIJudgeItem GetJudgeItemByPlayerId(int playerId)
        {
            UIJudgeItem result = null;
            for (int i = 0; i < itemPlayersA.Count; i++)
            {
                if (itemPlayersA[i].player != null && itemPlayersA[i].player.playerID == playerId)
                {
                    result = itemPlayersA[i];
                    break;
                }
            }

            if (result == null)
            {
                for (int i = 0; i < itemPlayersB.Count; i++)
                {
                    if (itemPlayersB[i].player != null && itemPlayersB[i].player.playerID == playerId)
                    {
                        result = itemPlayersB[i];
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The marker moves even to an empty row, but the selection changes only when the row holds
        /// a player.
        /// </summary>
        void ClickItem(UIJudgeItem item)
        {
            UIRefreshSelectAItem(item);
            if (item.player != null)
            {
                curSelctFPD = item.player;
                ShowPlayerInfo(item.player);
                this.curSelectPlayerId = item.player.playerID;                
            }
        }

        void UIRefreshSelectAItem(UIJudgeItem item)
        {
            select.gameObject.SetActive(true);
            // Parenting the marker to the row with a zero local offset keeps it on the row when
            // the grid moves.
            select.transform.parent = item.transform;
            select.transform.localPosition = Vector3.zero;
        }

        void ShowPlayerInfo(Fighting.FightPlayerData player)
        {
            itemCenter.Init(player);
        }

        /// <summary>
        /// Instantiates the UIFightJudge prefab from Resources under root and resets its transform.
        /// </summary>
        public static GameObject Load(GameObject root)
        {
            GameObject gbj = (GameObject)Resources.Load("Hud/UIFightComponent/UIFightJudge", typeof(GameObject)) as GameObject;
            gbj = (GameObject)GameObject.Instantiate(gbj) as GameObject;
            gbj.transform.parent = root.transform;
            ExpandTools.Reset(gbj.transform);
            return gbj;
        }

        public void OnDestroy()
        {
            // Drops the handler added in Start.
            EventNotify.Release((ushort)EventEnum.REFRESH_JUDGE_CHANGE_VIEW);
        }
    }
}
