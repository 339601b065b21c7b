/*
 * Result screen for the per-team scoring mode. It first draws the regular scoreboard, then fills
 * labels for the player's score, the team score, the player's rank out of the total and the round
 * number. It then notifies DataManagerES that the fight has ended. Offline rooms skip the extra
 * labels.
 */
using CSUI.Core;
using System;
using System.Collections.Generic;
using Combat;
using Combat.Enum;
using Combat.Game;
using UnityEngine;

namespace UIFight.Part
{
    public class UIFightBattleResultPerTeam : UIFightBattleResult
    {
		public GameObject mBuyScoreButton;

		public GameObject mRankButton;

		public UILabel curr_score_txt;
		
		public UILabel team_score_txt;
		
		public UILabel rank_txt;
		
		public UILabel next_score_txt;
		
		public UILabel curr_round_txt;

		protected override void PlayerBattleResultSound()
		{
			// Always plays the win sound, whatever the outcome.
			CombatAudio.Inst.Play(SoundType.UI, "account_battlewin");
		}

		private void ShowModePersonUI ()
		{
			// Offline rooms get neither the extra labels nor the rank button handler.
			if (PhotonTool.lastRoomData.offline)
			{
				return;
			}
			
			UIEventListener.Get(mRankButton).onClick = BtnDownRankButton;
			
			// The buy-score button is always hidden on this screen.
			mBuyScoreButton.SetActive(false);
			
			MsgESStartFight fightData = GameProData.Inst().DataManagerES.fightData;
			// Each label is built from a localized template with the current values from the
			// mode's static fields.
			string showCurrScoreStr = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_1"), CombatModePerson.mCurrMyScore);
			string showTeamScoreStr = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_6"), CombatModePerTeam.mTeamScore);
			string showRankStr = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_3"), UIFightModePerTeam.mCurrRank,UIFightModePerTeam.mTotalRank);
			
			curr_score_txt.text = showCurrScoreStr;
			team_score_txt.text = showTeamScoreStr;
			rank_txt.text = showRankStr;
			// Concatenating with an empty string turns the round number into text.
			curr_round_txt.text = string.Empty + fightData.round;
			
		}

		/// <summary>
		/// Opens the ranking window.
		/// </summary>
		private void BtnDownRankButton(GameObject btn)
        {
			CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESRangking, null);
        }

        protected override void ShowFightResult(List<DataFightInfo> lst)
        {
            // Order matters: the scoreboard is drawn and the labels read the fight data before
            // OnESFightEnd is called.
            base.ShowFightResult(lst);
            ShowModePersonUI();
            GameProData.Inst().DataManagerES.OnESFightEnd();
        }

        public override void ToLeft()
        {
        }

        public override void ToRight()
        {
        }

        public static GameObject Load(GameObject root)
        {
            GameObject gameObject = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightUIBattleResultPerTeam", typeof(GameObject)) as GameObject;
            gameObject = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
            gameObject.transform.parent = root.transform;
            ExpandTools.Reset(gameObject.transform);
            UIFightBatlleInfo.Adaption(gameObject);
            return gameObject;
        }

    }
}
