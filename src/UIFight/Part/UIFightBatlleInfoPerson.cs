/*
 * Single-column result table whose order comes from this class's own SortFightInfo: score first,
 * then kills, then deaths. Every player takes the left half of a row and is ranked 1..n across
 * both teams, while two labels show the headcount of each team. When the room's gameMode is
 * "Person", a summary panel shows score, remaining purchases, rank, next score and round, and
 * decides whether to offer the buy-score button. For any other mode the ES panel is hidden
 * instead. In single missions, Init hides the buy and rank buttons.
 */
using System.Collections.Generic;
using Combat.Data;
using UnityEngine;
using Fighting;
using Combat.Game;

namespace UIFight.Part
{
    public class UIFightBatlleInfoPerson : UIFightBatlleInfo
    {
        public UILabel aTeamPerson;
        public UILabel bTeamPerson;
        public UIPanel uiPanel;

        public GameObject mBuyScoreButton;
        public GameObject mRankButton;

        public UILabel curr_score_txt;
        public UILabel buy_count_txt;
        public UILabel rank_txt;
        public UILabel next_score_txt;
        public UILabel curr_round_txt;

		/// <summary>
		/// Summary container; it is hidden for modes other than "Person" and may be left
		/// unassigned.
		/// </summary>
		public GameObject esPlanel;

        /// <summary>
        /// Extra buttons are wired after the base Init. In a single mission both are hidden,
        /// although ShowModePersonUI may later show the buy button again.
        /// </summary>
        public override void Init()
        {
            base.Init();
            UIEventListener.Get(mBuyScoreButton).onClick=BtnBuyScore;
            UIEventListener.Get(mRankButton).onClick = BtnDownRankButton;
            if(PhotonTool.IsInSingleMission())
            {
                mBuyScoreButton.SetActive(false);
                mRankButton.SetActive(false);
            }
        }

        void BtnDownRankButton(GameObject btn)
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESRangking);
        }

        /// <summary>
        /// Offline rooms return early. The buy button appears only when both purchase limits leave
        /// room and the current score is strictly between 0 and twice the initial score. For
        /// example, with mInitScore 100, buycount 1 of canbuycount 3 and thisbuycount 0 of
        /// thiscanbuycount 2, a score of 150 shows the button, while 200 or 0 hides it.
        /// </summary>
        void ShowModePersonUI()
        {
            if (PhotonTool.lastRoomData.offline)
                return;
            int buyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.buycount;
            int canbuyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.canbuycount;
            int selfBuyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.thisbuycount;
            int canBuyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.thiscanbuycount;
             if (buyCount < canbuyCount&& selfBuyCount < canBuyCount)
            {
                int ownScore = CombatModePerson.mCurrMyScore;
                if (ownScore < 2 * CombatModePerson.mInitScore && ownScore > 0)
                {
                    mBuyScoreButton.SetActive(true);
                }
                else
                {
                    mBuyScoreButton.SetActive(false);
                }
            }
            else
            {
                mBuyScoreButton.SetActive(false);
            }

            MsgESStartFight _msgESStartFight = GameProData.Inst().DataManagerES.fightData;
            string score_txt = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_1"), CombatModePerson.mCurrMyScore);
            // Remaining purchases are thiscanbuycount minus thisbuycount, so 2 and 0 give 2. When
            // isbuydouble is 1, the FIGHT_TIP_MODEPERSON_5 text is appended to the same label.
            string buy_count_txt1= string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_2"), (canBuyCount - selfBuyCount));
            string rank_txt1 = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_3"), UIFightModePerson.mCurrRank, UIFightModePerson.mTotalRank);
            string next_score_txt1 = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_4"),_msgESStartFight.nextScore);
            if (GameProData.Inst().DataManagerES.BattleScoreInfo.isbuydouble == 1)
                buy_count_txt1 += string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_5"));
            curr_score_txt.text = score_txt;
            buy_count_txt.text = buy_count_txt1;
            rank_txt.text = rank_txt1;
            next_score_txt.text = next_score_txt1;
            curr_round_txt.text = "" + _msgESStartFight.round;
        }

        void BtnBuyScore(GameObject btn)
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winBuyESScore);
        }

        /// <summary>
        /// The summary is written before the table. This override fills the rows itself and does
        /// not run the base's removal of "null"/0 entries, so every entry in lst gets a row.
        /// </summary>
        protected override void ShowFightResult(List<DataFightInfo> lst)
        {
             if (PhotonTool.lastRoomData.gameMode == "Person")
                {
                    ShowModePersonUI();
                }
                else
                {
					if (esPlanel != null)
						esPlanel.SetActive (false);
                }

            int count = items.Count;
            //item重置
            for (int i = 0; i < count; i++)
            {
                items[i].left.SetData(null, null);
                items[i].right.SetData(null, null);
            }

            //排序
            lst.Sort(SortFightInfo);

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
                }
                else if (info.TeamName == FightTeam.TeamB)
                {
                    curB++;
                }
                // teamMax counts every entry, so it serves as both the Rank and the row number;
                // curA and curB only feed the headcount labels.
                teamMax++;
                info.Rank = teamMax;
                if (items.Count < teamMax)
                {
                    Transform t = addItemByNull();
                    items.Add(t.GetComponent<PartFightInfoItem>());
                    t.name = teamMax.ToString();
                    items[teamMax - 1].SetLeftData(null, null);
                    items[teamMax - 1].SetRightData(null, null);
                }

                items[teamMax - 1].SetLeftData(info, SelectDataFightInfo);
            }

            // Rows past this show's player count get their left half emptied, and the table is
            // then padded to five rows.
            if (items.Count > teamMax)
            {
                for (int i = teamMax; i < items.Count; i++)
                {
                    items[i].SetLeftData(null, null);
                }
            }
            if (items.Count < 5)
            {
                for (int i = items.Count; i < 5; i++)
                {
                    Transform t = addItemByNull();
                    items.Add(t.GetComponent<PartFightInfoItem>());
                    t.name = (i + 1).ToString();
                    items[i].SetLeftData(null, null);
                }
            }

            grid.repositionNow = true;

            gameObject.transform.localPosition = Vector3.zero;

            grid.transform.parent.GetComponent<UIPanel>().Refresh();

            // Team headcounts are wrapped in NGUI color tags; the panel is refreshed after the
            // labels change.
            aTeamPerson.text = "[94d1fb]" + curA + "[-]";
            bTeamPerson.text = "[f3a9a9]" + curB + "[-]";

            uiPanel.Refresh();
        }

        /// <summary>
        /// Sorts by higher score first, then more kills, then fewer deaths. When a has more deaths
        /// it returns 1, so the reverse order is reported consistently.
        /// </summary>
        public override int SortFightInfo(DataFightInfo a, DataFightInfo b)
        {
            // Example: a with Score 10 and Kills 5 against b with Score 10 and Kills 3 gives -1,
            // so a goes first. Equal score and kills with Deaths 2 against 4 also gives -1. Full
            // ties give 0.
            if (a.Score > b.Score)
            {
                return -1;
            }
            if (a.Score != b.Score)
            {
                return 1;
            }
            else
            {
                if (a.Kills > b.Kills)
                {
                    return -1;
                }
                if (a.Kills != b.Kills)
                {
                    return 1;
                }
                else
                {
                    if (a.Deaths < b.Deaths)
                    {
                        return -1;
                    }
                    if (a.Deaths != b.Deaths)
                    {
                        return 1;
                    }
                    return 0;
                }

            }
        }

        /// <summary>
        /// Same loading steps as the base Load, using this variant's prefab path.
        /// </summary>
        public static GameObject Load(GameObject root)
        {

            GameObject prefab = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightBatlleInfoPerson", typeof(GameObject)) as GameObject;
            prefab = Instantiate(prefab) as GameObject;
            prefab.transform.parent = root.transform;
            prefab.transform.Reset();
            Adaption(prefab);
            return prefab;

        }

    }


}
