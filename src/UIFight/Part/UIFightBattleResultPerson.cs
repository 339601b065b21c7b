/*
 * Builds the end-of-fight scoreboard and, when the game mode is "Person", an extra panel with the
 * player's score, remaining score purchases, rank, next-round target and round number.
 * ShowFightResult is the entry point. In "Person" mode it first hides the purchase window and
 * fills that panel through ShowModePersonUI. Only after that does it call OnESFightEnd, so the ES
 * data is read before that call. A rank listener registered in ShowModePersonUI updates the rank
 * label through REFRESH_PersonMyCurrRank until OnDestroy releases it. UIFightBattleResultPerson_S
 * keeps the same fields but picks the best player from a CompareACE ordering and has its own tie
 * rules.
 */
using System;
using CSUI.Core;
using System.Collections.Generic;
using static DataBase;
using UnityEngine;
using UIAdaption;
using static TimerSystem;
using Combat.Game;

namespace UIFight.Part
{
	public class UIFightBattleResultPerson : UIFightBattleResult
	{
		public GameObject mBuyScoreButton;
		public GameObject mRankButton;
		
		public UILabel curr_score_txt;
		public UILabel buy_count_txt;
		public UILabel rank_txt;
		public UILabel next_score_txt;
		public UILabel curr_round_txt;
		
		/// <summary>
		/// Hidden when the mode is not "Person"; it may be unassigned, which is why ShowFightResult
		/// checks it for null.
		/// </summary>
		public GameObject esPlanel;
		
		protected override void PlayerBattleResultSound()
		{
			CombatAudio.Inst.Play(SoundType.UI, "account_battlewin");
		}
		
		/// <summary>
		/// Fills the personal-mode panel from DataManagerES and the static scores in
		/// CombatModePerson and UIFightModePerson; offline rooms skip it entirely, so the panel
		/// keeps whatever the prefab shows.
		/// </summary>
		private void ShowModePersonUI()
		{
			if(PhotonTool.lastRoomData.offline){
				return;
			}
			
			// The listener keeps the rank label current when the server answers after this screen
			// is shown; a screen shown again keeps one, and OnDestroy releases it.
			ushort rankMsgId = 14040;
			Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(rankMsgId.ToString(), REFRESH_PersonMyCurrRank);
			Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(rankMsgId.ToString(), REFRESH_PersonMyCurrRank);
			
			var roomData = GameProData.Inst().DataManagerES.roomData;
			
			UIEventListener.Get(mBuyScoreButton).onClick = BtnDownBuyScoreButton;
			UIEventListener.Get(mRankButton).onClick = BtnDownRankButton;
			
			MsgESStartFight fightData = GameProData.Inst().DataManagerES.fightData;
			
			int buyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.buycount;
			int canBuyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.canbuycount;
			int thisBuyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.thisbuycount;
			int thisCanBuyCount = GameProData.Inst().DataManagerES.BattleScoreInfo.thiscanbuycount;
			
			//当轮次可以购买
			if(buyCount < canBuyCount && thisBuyCount < thisCanBuyCount)
			{
				var currScore = CombatModePerson.mCurrMyScore;
				
				// The buy button shows only for a score strictly between 0 and twice mInitScore:
				// with an initial score of 100, a score of 150 shows it, while 200 and 0 hide it.
				if(currScore < 2*CombatModePerson.mInitScore && currScore > 0)
				{
					mBuyScoreButton.SetActive(true);
				}
				else
				{
					mBuyScoreButton.SetActive(false);
				}
				
				if(currScore <= 0) //立马选择买活
				{
					// This only happens while both the total and the per-round purchase limits
					// still allow a buy; it sets mWaitBuyReborn and opens the purchase window
					// without waiting for a click.
					CombatModePerson.mWaitBuyReborn = true;
					CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winBuyESScore);
				}
			}
			else //当轮次已经买完
			{
				mBuyScoreButton.SetActive(false);
			}
			
			// On the last fight the button is hidden whatever the purchase counts say, overriding
			// both branches above.
			if(roomData != null && roomData.lastFight)
			{
				mBuyScoreButton.SetActive(false);
			}
			
			string curr_score = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_1"), CombatModePerson.mCurrMyScore);
			// Shows the purchases left this round: a thiscanbuycount of 3 and a thisbuycount of 1
			// give 2.
			string buy_count = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_2"), thisCanBuyCount - thisBuyCount);
			string rank = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_3"), UIFightModePerson.mCurrRank, UIFightModePerson.mTotalRank);
			string next_score = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_4"), fightData.nextScore);
			
			// When isbuydouble is 1, extra localized text is appended to the purchase-count label.
			if(GameProData.Inst().DataManagerES.BattleScoreInfo.isbuydouble == 1)
			{
				buy_count += string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_5"));
			}
			
			curr_score_txt.text = curr_score;
			buy_count_txt.text = buy_count;
			rank_txt.text = rank;
			next_score_txt.text = next_score;
			curr_round_txt.text = string.Empty + fightData.round;
		}
		
		/// <summary>
		/// Stores the current and total rank in the static fields of UIFightModePerson, then
		/// rewrites only the rank label. The argument is cast with as, so the handler expects a
		/// MsgESRank.
		/// </summary>
		protected void REFRESH_PersonMyCurrRank(MsgBase arg1)
		{
			var msg = arg1 as MsgESRank;
			
			UIFightModePerson.mCurrRank = msg.currRank;
			UIFightModePerson.mTotalRank = msg.totalRank;
			
			rank_txt.text = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_3"), UIFightModePerson.mCurrRank, UIFightModePerson.mTotalRank);
		}
		
		void OnDestroy()
		{
			Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(MsgCode.MSG_ES_RANK.ToString(), REFRESH_PersonMyCurrRank);
		}
		
		private void BtnDownBuyScoreButton(GameObject btn)
		{
			CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winBuyESScore);
		}
		
		private void BtnDownRankButton(GameObject btn)
		{
			CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESRangking);
		}
		
		
		/// <summary>
		/// In "Person" mode the ES panel is filled and the ES fight data ended before the table is
		/// built; other modes only hide the ES panel when one is assigned.
		/// </summary>
		protected override void ShowFightResult(List<DataFightInfo> lst)
		{
			if(PhotonTool.lastRoomData.gameMode == "Person")
			{
				CSUI.Core.UIManager.GetInstance().HideWindow(HudType.winBuyESScore);
				
				ShowModePersonUI();
				
				//只有一个清空操作的
				GameProData.Inst().DataManagerES.OnESFightEnd();
			}
			else if(esPlanel != null)
			{
				esPlanel.SetActive(false);
			}
			
			// Rows are reused between calls; only their left cell is cleared, because this table
			// fills left cells only.
			var count = items.Count;
			for (var i = 0; i < count; i++)
			{
				items[i].left.SetData(null);
			}
			
			// The best player is the last entry, in unsorted list order, with a positive AddScore;
			// if no entry has one, bestPlayerId stays 0.
			int bestPlayerId = 0;
			
			for (int i = 0; i < lst.Count; i++)
			{
				if(lst[i].AddScore > 0)
				{
					bestPlayerId = lst[i].PlayerId;
				}
			}
			
			// In "Path" mode, the first entry with the strictly highest AddScore replaces that
			// choice: AddScore values 3, 5, 5 pick the second entry.
			if(PhotonTool.lastRoomData.gameMode == "Path"){
			    int besthit = 0;
			    for (int i = 0; i < lst.Count; i++)
				{
					if(lst[i].AddScore > besthit)
					{
						besthit = lst[i].AddScore;
						bestPlayerId = lst[i].PlayerId;
					}
				}
			}
			
			// The best player is found before sorting, so isTheBest follows PlayerId rather than
			// position; Rank is the 1-based position after sorting.
			lst.Sort(SortFightInfo);
			count = lst.Count;
			
			int total = 0;
			for (int i = 0; i < count; i++)
			{
				DataFightInfo info = lst[i];
				
				if(bestPlayerId == info.PlayerId)
				{
					info.isTheBest = true;
				}
				
				total++;
				info.Rank = total;

				// A new row is added only when the list is longer than the existing rows, and both
				// of its cells start empty before the left one is filled.
				if (items.Count < total)
				{
					var rootT = addItemByNull();
					items.Add(rootT.GetComponent<PartFightInfoItem>());
					rootT.name = total.ToString();
					items[total - 1].SetLeftData(null);
					items[total - 1].SetRightData(null);
				}
				items[total - 1].SetLeftData(info, SelectDataFightInfo);
			}

			grid.repositionNow = true;
			grid.transform.parent.GetComponent<UIPanel>().Refresh();
			gameObject.transform.localPosition = Vector3.zero;
		}
		
		/// <summary>
		/// Orders by Score descending, then Kills descending, then Deaths ascending; full ties
		/// return 0. With equal Score and Kills, Deaths of 2 and 4 put the 2-death entry first.
		/// </summary>
		public override int SortFightInfo(DataFightInfo a, DataFightInfo b)
		{
			if (a.Score > b.Score)
			{
				return -1;
			}
			else if (a.Score == b.Score)
			{
				if (a.Kills > b.Kills)
				{
					return -1;
				}
				else if (a.Kills == b.Kills)
				{
					if (a.Deaths < b.Deaths)
					{
						return -1;
					}
					else if (a.Deaths == b.Deaths)
					{
						return 0;
					}
				}
			}

			return 1;
		}
		
		/// <summary>
		/// Empty override, so calling it has no effect on this screen.
		/// </summary>
		public override void ToLeft()
		{
			
		}
		
		public override void ToRight()
		{
			
		}
		
		/// <summary>
		/// Instantiates the personal result prefab from Resources under root, resets its transform
		/// and runs the shared adaption before returning the instance.
		/// </summary>
		public static GameObject Load(GameObject root)
		{
			var obj = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightUIBattleResultPerson", typeof(GameObject)) as GameObject;
			obj = Instantiate(obj) as GameObject;
			obj.transform.parent = root.transform;
			obj.transform.Reset();
			UIFightBatlleInfo.Adaption(obj);
			return obj;
		}
	}
	
	public class UIFightBattleResultPerson_S : UIFightBattleResultPerson
	{
		/// <summary>
		/// Same table flow as the base class, but with no game-mode check and no ES panel update;
		/// OnESFightEnd is called at the end on every call.
		/// </summary>
		protected override void ShowFightResult(List<DataFightInfo> lst)
		{
			var count = items.Count;
			for (var i = 0; i < count; i++)
			{
				items[i].left.SetData(null);
			}
			
			// CompareACE only decides who is best; the list is sorted again by SortFightInfo
			// before ranks are given.
			lst.Sort(new CompareACE());
			
			// This loop runs over the sorted list, so the first entry is marked best.
			for (int i = 0; i < lst.Count; i++)
			{
				if (i == 0)
				{
					lst[i].isTheBest = true;
				}
			}
			
		
			lst.Sort(SortFightInfo);
			count = lst.Count;

			int total = 0;
			for (int i = 0; i < count; i++)
			{
				DataFightInfo info = lst[i];
				
				total++;
				info.Rank = total;

				if (items.Count < total)
				{
					var rootT = addItemByNull();
					items.Add(rootT.GetComponent<PartFightInfoItem>());
					rootT.name = total.ToString();
					items[total - 1].SetLeftData(null);
					items[total - 1].SetRightData(null);
				}
				items[total - 1].SetLeftData(info, SelectDataFightInfo);
			}

			grid.repositionNow = true;
			grid.transform.parent.GetComponent<UIPanel>().Refresh();
			gameObject.transform.localPosition = Vector3.zero;
			
			//只有一个清空操作的
			GameProData.Inst().DataManagerES.OnESFightEnd();
		}
		
		/// <summary>
		/// Orders by Score descending; on equal Score, the entry with fewer Kills comes first, and
		/// equal Kills return 0. Deaths are not compared.
		/// </summary>
		public override int SortFightInfo(DataFightInfo a, DataFightInfo b)
		{
			if (a.Score > b.Score)
			{
				return -1;
			}
			else if (a.Score == b.Score)
			{
				if (a.Kills < b.Kills)
				{
					return -1;
				}
				else if (a.Kills == b.Kills)
				{
					return 0;
				}
			}

			return 1;
		}
		
		public override void ToLeft()
		{
			
		}
		
		public override void ToRight()
		{
			
		}
		
		/// <summary>
		/// Hides the base Load with new, so the caller must call it through this type to get the _S
		/// prefab.
		/// </summary>
		public new static GameObject Load(GameObject root)
		{
			var obj = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightUIBattleResultPerson_S", typeof(GameObject)) as GameObject;
			obj = Instantiate(obj) as GameObject;
			obj.transform.parent = root.transform;
			obj.transform.Reset();
			UIFightBatlleInfo.Adaption(obj);
			return obj;
		}
	}
	
}
