using UnityEngine;
using System.Collections.Generic;

public class GetRewardBehaviour : GuideBehaviourBase
{
		GameFightUiManager _uiManager;
		public GetRewardBehaviour (GuideConfig data)
				: base (data)
		{

		}

		public override void OnBehaviour ()
		{
				base.OnBehaviour ();
				// des holds id,count pairs, for example "1001,2,1002,5" gives two rewards. An odd
				// number of entries makes proty[i+1] throw.
				string[] proty = GuideManager.Inst.guideData.des.Split (',');
				List<object> tdata = new List<object> ();
				TipsUibase tipsUibase = new TipsUibase();
				for (int i = 0; i < proty.Length; i+=2) {
					EquipTool.GetTipsUIBaseByID(int.Parse(proty[i]), ref tipsUibase);
					if(tipsUibase!=null) 
					{
						tipsUibase.num = int.Parse(proty[i+1]);
						tdata.Add (tipsUibase);
					}
				}
				// When no reward is found, no window opens and the step is ended here.
				if(tdata.Count>0)
				{
					TipPropSubWin.ShowPropReward (new object[]{0,tdata.ToArray()}, callBack);
				}
				else
				{
					callBack ();
				}
		}

		/// <summary>
		/// The step ends when the reward window calls back, or at once when there is no reward.
		/// </summary>
		private void callBack(){
			GuideManager.Inst.RunStepEnd ();
		}
}
