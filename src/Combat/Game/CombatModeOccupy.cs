/*
 * Runs a capture-point mode on top of CombatModeUAVBase. The OccupyInfo network event carries a
 * subtype in entry 0 that decides which fields follow. The handler updates the shared currOccTeam
 * and currOccIsShow values and forwards progress and team data to the UI through broadcasts. The
 * area effect is created on first show and then only recolored by team. In "Socc" rooms the weapon
 * package is limited to melee and main equipment.
 */
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using Combat.Other;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Combat.Game
{
	public class CombatModeOccupy : CombatModeUAVBase
	{
		private BattleOccupyPoint mBattleOccupyPoint;

		/// <summary>
		/// Team that holds the area: 1 and 2 give the two team colors, and any other value gives
		/// green.
		/// </summary>
		public int currOccTeam;

		/// <summary>
		/// The area is shown when this is 1, as set by subtypes 2 and 5.
		/// </summary>
		public int currOccIsShow;

		public CombatModeOccupy()
		{
		}

		public override void Init()
		{
			base.Init();
			this.currOccTeam = 0;
			this.currOccIsShow = 0;
		}

		protected override void OnEventCall(PhotonNetR code, object[] data)
		{
			base.OnEventCall(code, data);
			if (code == PhotonNetR.OccupyInfo)
			{
				this.OnOccupyInfo(data);
			}
		}

		/// <summary>
		/// Subtypes: 1 = [team]; 2 = [progress, progress, team, show byte]; 3 = [point index,
		/// team]; 4 = [progress, progress]; 5 = [show byte]. Any other subtype is ignored.
		/// </summary>
		public void OnOccupyInfo(object[] data)
		{
			int num = (int)data[0];
			if (num == 1)
			{
				int currOccTeam = (int)data[1];
				this.currOccTeam = currOccTeam;
				EventNotify.Broadcastmsg<int>(UILogicEvent.UpdateOccTeam, currOccTeam);
				this.ShowBattleOccupyPointColor();
			}
			else if (num == 2)
			{
				int num2 = (int)data[1];
				int num3 = (int)data[2];
				int currOccTeam2 = (int)data[3];
				this.currOccTeam = currOccTeam2;
				this.currOccIsShow = (byte)data[4];
				EventNotify.Broadcastmsg<int>(UILogicEvent.UpdateOccTeam, currOccTeam2);
				EventNotify.Broadcastmsg<object[]>(UILogicEvent.UpdateOccPrg, new object[]
				{
					num2,
					num3
				});
				if (this.currOccIsShow == 1)
				{
					this.ShowBattleOccupyPoint();
				}
			}
			else if (num == 3)
			{
				int pointIndex = (int)data[1];
				int num4 = (int)data[2];
				EventNotify.Broadcastmsg<object[]>(UILogicEvent.UpdateOccPointTeam, new object[]
				{
					pointIndex,
					num4
				});
			}
			else if (num == 4)
			{
				int num5 = (int)data[1];
				int num6 = (int)data[2];
				EventNotify.Broadcastmsg<object[]>(UILogicEvent.UpdateOccPrg, new object[]
				{
					num5,
					num6
				});
			}
			else if (num == 5)
			{
				this.currOccIsShow = (byte)data[1];
				EventNotify.Broadcastmsg<object[]>(UILogicEvent.UpdateOccActTeam, new object[]
				{
					this.currOccIsShow
				});
				if (this.currOccIsShow == 1)
				{
					this.ShowBattleOccupyPoint();
				}
			}
		}

		private void ShowBattleOccupyPoint()
		{
			string name = "OccupyArea";
			if (Application.loadedLevelName.Equals("Map Birthday"))
			{
				name = "OccupyAreaBirthday";
			}
			// Created only once, from a prefab chosen by map name; later calls only recolor it.
			if (null == this.mBattleOccupyPoint)
			{
				GameObject original = Resources.Load("Prefabs/effect/" + name) as GameObject;
				GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				this.mBattleOccupyPoint = gameObject.GetComponent<BattleOccupyPoint>();
				gameObject.transform.localPosition = new Vector3(0f, 0.04f, 0f);
			}
			this.ShowBattleOccupyPointColor();
		}

		private void ShowBattleOccupyPointColor()
		{
			if (null != this.mBattleOccupyPoint)
			{
				Color color = new Color(0.15686275f, 1f, 0f);
				if (this.currOccTeam == 1)
				{
					color = new Color(0f, 0.5882353f, 1f);
				}
				else if (this.currOccTeam == 2)
				{
					color = new Color(1f, 0f, 0f);
				}
				this.mBattleOccupyPoint.SetColorParticleSystem(color);
			}
		}

		/// <summary>
		/// In "Socc" rooms, entries of 0 or less are skipped. Only equipment whose weapon type is
		/// Melee or Main is kept, and it is returned by its xml id rather than its server id.
		/// </summary>
		protected override List<int> GetWponPackgeByCustom()
		{
			if (PhotonTool.lastRoomData.gameMode == "Socc")
			{
				List<int> wponPackgeByIndex = PlayerWponPackge.GetWponPackgeByIndex();
				List<int> list = new List<int>();
				for (int i = 0; i < wponPackgeByIndex.Count; i++)
				{
					if (wponPackgeByIndex[i] > 0)
					{
						CSEquipData cSEquipDataByServerID = EquipTool.GetCSEquipDataByServerID(wponPackgeByIndex[i]);
						if (cSEquipDataByServerID != null && cSEquipDataByServerID.type == CUSTOMTYPE.EQUIP)
						{
							Equipui equipuiDataByEquip = EquipTool.GetEquipuiDataByEquip(cSEquipDataByServerID.vXmlId);
							WponSoft wponSoft = (WponSoft)equipuiDataByEquip.weaponsoft;
							if (wponSoft == WponSoft.Melee || wponSoft == WponSoft.Main)
							{
								list.Add(cSEquipDataByServerID.vXmlId);
							}
						}
					}
				}
				return list;
			}
			return base.GetWponPackgeByCustom();
		}
	}
}
