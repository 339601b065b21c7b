/*
 * Two-column result table with a per-team mode summary. The base fills the rows first, then the
 * summary labels are set to the player's score, the team score, the rank and the round, and the
 * buy-score button is hidden. Offline rooms skip the summary. Init also wires the buy-score and
 * rank buttons to open their windows.
 */
using System.Collections.Generic;
using Combat.Data;
using UnityEngine;
using Fighting;
using Combat.Game;

namespace UIFight.Part
{
    public class UIFightBatlleInfoPerTeam : UIFightBatlleInfo {
        public UILabel aTeamPerson;
        public UILabel bTeamPerson;
        public UIPanel uiPanel;

        public GameObject mBuyScoreButton;
        public GameObject mRankButton;

        public UILabel curr_score_txt;
        public UILabel team_score_txt;
        public UILabel rank_txt;
        public UILabel next_score_txt;
        public UILabel curr_round_txt;

        /// <summary>
        /// The base Init runs first, so buttons, grid and labels are set up before the two extra
        /// buttons are wired.
        /// </summary>
        public override void Init() {
            base.Init();
            UIEventListener.Get(mBuyScoreButton).onClick = BtnBuyScore;
            UIEventListener.Get(mRankButton).onClick = BtnDownRankButton;
        }

        void BtnDownRankButton(GameObject btn)
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESRangking);
        }

        /// <summary>
        /// Offline rooms return early, leaving the labels and the buy button unchanged. The values
        /// come from static fields on CombatModePerson, CombatModePerTeam and UIFightModePerTeam,
        /// plus the round from the ES fight data.
        /// </summary>
        void ShowModePersonUI()
        {
            if (PhotonTool.lastRoomData.offline)
                return;

            mBuyScoreButton.SetActive(false);


            MsgESStartFight _msgESStartFight = GameProData.Inst().DataManagerES.fightData;
            string score_txt = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_1"), CombatModePerson.mCurrMyScore);
            string team_score_tmp = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_6"), CombatModePerTeam.mTeamScore);
            string rank_txt1 = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_3"), UIFightModePerTeam.mCurrRank, UIFightModePerTeam.mTotalRank);
            curr_score_txt.text = score_txt;
            team_score_txt.text = team_score_tmp;
            rank_txt.text = rank_txt1;
            curr_round_txt.text = "" + _msgESStartFight.round;
        }

        void BtnBuyScore(GameObject btn)
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winBuyESScore);
        }

        /// <summary>
        /// The base fills the table, then the summary is written.
        /// </summary>
        protected override void ShowFightResult(List<DataFightInfo> lst) {
            base.ShowFightResult(lst);

            ShowModePersonUI();
        }

        /// <summary>
        /// Same loading steps as the base Load, using this variant's prefab path.
        /// </summary>
        public static GameObject Load(GameObject root) {

            GameObject prefab = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightBatlleInfoPerTeam", typeof(GameObject)) as GameObject;
            prefab = Instantiate(prefab) as GameObject;
            prefab.transform.parent = root.transform;
            prefab.transform.Reset();
            Adaption(prefab);
            return prefab;

        }
    }
}
