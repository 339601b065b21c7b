/*
 * Keeps a two-row kill feed: each kill is resolved to a weapon icon name and written into the row
 * chosen by a rolling index, and the rows are restacked with the newest on top and expired ones
 * moved off-screen. Init must run before OnUpdate refreshes any row, and each row receives Refresh
 * as its callback.
 */
using System;
using System.Collections.Generic;

namespace UIFight.Part {
    [Serializable]
    public class PartWhoKillWhoManager : PartBase {
        private const int BOUND_HIGHT = 96;
        private const int COUNT = 2;

        private bool init;
        private int killNum;
        /// <summary>
        /// Kills added since Clear; index % COUNT picks the row to overwrite.
        /// </summary>
        [NonSerialized]
        public int index;

        public PartWhoKillWhoItem[] items;

        private Dictionary<int, DMGInfo> dmgLst = new Dictionary<int, DMGInfo>();
        private Dictionary<int, KillInfo> killLst = new Dictionary<int, KillInfo>();

        public UnityEngine.GameObject root;

        public void Init() {
            for (int i = 0, cnt = items.Length; i < cnt; i++) {
                items[i].Init(Refresh);
            }
            Clear();
            init = true;
        }

        /// <summary>
        /// A time of -100 marks every row as expired, so the Refresh that follows parks all rows
        /// off-screen.
        /// </summary>
        public override void Clear() {
            index = 0;
            killNum = 0;
            for (int i = 0, cnt = items.Length; i < cnt; i++) {
                items[i].time = -100;
            }
            Refresh();
            foreach (KeyValuePair<int, KillInfo> item in killLst) {
                KillInfo.release(item.Value);
            }
            killLst.Clear();
        }


		/// <summary>
		/// Later rules overwrite info.wpon: drop deaths get the suicide icon, UAV kills the UAV
		/// icon, and others the equipment sprite (the claw icon for one weapon ID in Inf and Vinf);
		/// Mpe team-B kills and kick-leg kills then override. info is released once its fields are
		/// copied, so callers must not use it afterwards.
		/// </summary>
		public void AddKillData(KillInfo info)
		{
			if (info.deadType == DeadType.Drop) 
			{//掉落死亡不读表
				info.wpon = "icon_5_icon_suicide";
			}


			if (info.isUav)
			{
				Uavui uavui = UavTool.GetUavUIByConId(info.wponid);
				// A failed lookup leaves the incoming wpon value in place.
				if (uavui != null)
				{
					info.wpon = uavui.icon;
				}
			}
			else
			{
				if (info.deadType != DeadType.Drop)//掉落死亡不读表
				{
					Equipui equipui = EquipTool.GetEquipuiDataByEquipForm(info.wponid);
					if (equipui != null)
					{
						info.wpon = equipui.spriteid;
						if ((PhotonTool.lastRoomData.gameMode == "Inf" && info.wponid == 10000011) || (PhotonTool.lastRoomData.gameMode == "Vinf" && info.wponid == 10000011))
						{
							info.wpon = "wpon_2_zhuaji_1";
						}
					}   
				}
			}

			if (PhotonTool.lastRoomData.gameMode == "Mpe" && info.actionTeam == FightTeam.TeamB && info.deadType != DeadType.Drop)
			{
				info.wpon = "wpon_2_zhuaji_1";
			}
			if (info.deadType == DeadType.KICKLEGSKILL)//踢腿击杀icon
			{
				info.wpon = "wpo2_2_titui_1";
			}
			
			AddKillData(info.dieName, info.actionName, info.dieTeam, info.actionTeam, info.wpon, info.ishead);
			KillInfo.release(info);
		}

		/// <summary>
		/// Overwrites rows in turn: index 0, 1, 2 write slots 0, 1, 0.
		/// </summary>
		public void AddKillData(string dieName, string actionName, FightTeam dieTeam, FightTeam actionTeam, string wpon, bool ishead) {
			items[index%COUNT].SetElement(dieName, actionName, dieTeam, actionTeam, wpon, ishead);
			index++;
		}
		#region mono

		public void OnUpdate() {
			if (init) {
				for (int i = 0, cnt = items.Length; i < cnt; i++) {
					items[i].Refresh();
				}
			}
		}

		#endregion

		#region private

		private void Refresh() {
			CalculatePosition();
		}

		private void CalculatePosition() {
			int y = -23;
			int bound = 48;
			int cnt = items.Length;
			// With COUNT 2 this resolves to the last-written slot: index 3 gives 0, and index 2
			// gives -1, which is normalised to 1.
			int st = index % COUNT- COUNT+1;
			for(int i=0;i<COUNT;i++){
				if (st < 0) {
					st = st%COUNT+COUNT;
				}
				st%=COUNT;
				// Only live rows take a 48-unit step, so a single live row always sits at the top
				// at y -23.
				if (items[st].time > 0) {
					items[st].transform.localPosition = UnityEngine.Vector3.up * y;
					y -= bound;
				}else{
					items[st].transform.localPosition = UnityEngine.Vector3.right * 10000;
				}
				st++;
			}
		}

		#endregion

	}
}
