/*
 * Builds the combat state of one UAV from its server equipment record. The constructor reads the
 * UAV container config, derives level-scaled attributes and sorts the configured skills into
 * active, passive and AI lists. It switches to PvP values when the last room's game mode is
 * "Pvpuav". HP changes go through curHp, which clamps the value and broadcasts a change event, and
 * setting team broadcasts a kill-event refresh. SetProperty sends item parameters to the server
 * once per Reset cycle.
 */
using System;
using System.Collections.Generic;
using Combat.UAV;
using UnityEngine;

namespace Combat.UAV
{
	public class UavFightData
	{
		private FightTeam _team;
		private int _curHp;
		private int _addHp;
		private int _level;
		private int _hurt;
		private float _range;
		private int _maxclipnum;
		private int _hurtplus;
		private int _hpplus;
		private float _frequency;
		private float _reloadTime;
		private float _moverange;
		private float _moveSpeed;
		private float _hatred;
		private int _pvpHurt;
		private int _pvpHp;
		private CSEquipData _serverData;
		public List<int> AISkills;
		public List<int> PassiveSkills;
		public List<int> ActiveSkills;
		private int[] _equipItems;
		private int _ownerID;
		private bool _hasAdd;
		private string mplayerName = "null";
		private int _maxHp = 1000;
		public int instanceid;

		/// <summary>
		/// use BasicController.Get();
		/// </summary>
		[Obsolete("Use BasicController.Get()")]
		public Vector3 position;
		/// <summary>
		/// use BasicController.Get();
		/// </summary>
		[Obsolete("Use BasicController.Get()")]
		public Quaternion rotation;
		public float eulerAnglesY;
		public UavFightData()
		{
		}

		public UavFightData(CSEquipData serverData, FightTeam team)
		{
			instanceid = UUID.RandomID();
			// Set before team below, because the team setter compares ownerID with the local
			// Photon player.
			_ownerID = serverData.ServerId;
			_serverData = serverData;
			Uavcontainer config = XmlsManager.Inst.UavContainerData.GetDataByID(serverData.vXmlId);
			// Each attribute is UavTool.GetAttrValue of the gun level, a base value and a
			// per-level increase from the config.
			_maxHp = UavTool.GetAttrValue(serverData.gunLevel, config.hp, config.hpup);
			_hurt = UavTool.GetAttrValue(serverData.gunLevel, config.hurt, config.hurtup);
			_pvpHurt = UavTool.GetAttrValue(serverData.gunLevel, config.pvpuavhurt, config.pvpuavhurtup);
			_pvpHp = UavTool.GetAttrValue(serverData.gunLevel, config.pvpuavhp, config.pvpuavhpup);
			// In Pvpuav rooms the PvP HP replaces the normal maximum HP.
			if (PhotonTool.lastRoomData.gameMode == "Pvpuav")
			{
				_maxHp = _pvpHp;
			}
			// Written to the field rather than through curHp, so construction broadcasts no
			// HP-change event.
			_curHp = maxHp;
			// Range, fire frequency, reload time, move range and move speed are stored scaled by
			// 0.001, so a config result of 1500 becomes 1.5.
			_range = UavTool.GetAttrValue(serverData.gunLevel, config.range, config.rangeup) * 0.001f;
			_maxclipnum = UavTool.GetAttrValue(serverData.gunLevel, config.maxclipnum, config.maxclipnumup);
			_hurtplus = UavTool.GetAttrValue(serverData.gunLevel, config.hurtplus, config.hurtplusup);
			_hpplus = UavTool.GetAttrValue(serverData.gunLevel, config.hpplus, config.hpplusup);
			_frequency = UavTool.GetAttrValue(serverData.gunLevel, config.frequency, config.frequencyup) * 0.001f;
			_reloadTime = UavTool.GetAttrValue(serverData.gunLevel, config.reload, config.reloadup)*  0.001f;
			_moverange = UavTool.GetAttrValue(serverData.gunLevel, config.moverange, config.moverangeup) * 0.001f;
			_moveSpeed = UavTool.GetAttrValue(serverData.gunLevel, config.movespeed, config.movespeedup) * 0.001f;
			// Assigned through the property so that the local player's round team is updated and
			// the kill-event refresh is broadcast.
			this.team = team;

			// The lists must exist before any GetSkill call, since GetSkill appends to them.
			ActiveSkills = new List<int>();
			PassiveSkills = new List<int>();
			AISkills = new List<int>();
			if (PhotonTool.lastRoomData.gameMode == "Pvpuav")
			{
				GetSkill(config.pvpskillid1);
				GetSkill(config.pvpskillid2);
				GetSkill(config.pvpskillid3);
				GetSkill(config.pvpskillid4);
				GetSkill(config.pvpskillid5);
			}
			else
			{
				GetSkill(config.skillid1);
				GetSkill(config.skillid2);
				GetSkill(config.skillid3);
				GetSkill(config.skillid4);
				GetSkill(config.skillid5);
			}
			// Outside Pvpuav, each equipped skill item found in the item table adds the skill
			// named by its first trigger parameter; unknown item IDs are skipped.
			if (PhotonTool.lastRoomData.gameMode != "Pvpuav")
			{
				for (int i = 0; i < serverData.EQUNUMSKILL.Length; i++)
				{
					var data = XmlsManager.Inst.item.getDataById(serverData.EQUNUMSKILL[i]);
					if (data != null)
					{
						GetSkill(data.triggerParam[0]);
					}
				}
			}
			EventNotify.Broadcastmsg<int[]>(ClientMessageId.E_ResetRangeTag, ActiveSkills.ToArray());
		}

		public int PvpHurt
		{
			get { return _pvpHurt; }
		}

		public int PvpHp
		{
			get { return _pvpHp; }
			set { _pvpHp = value; }
		}

		public int ownerID
		{
			get { return _ownerID; }
			set { _ownerID = value; }
		}

		public FightTeam team
		{
			get { return _team; }
			set
			{
				_team = value;
				// Only the UAV owned by the local Photon player updates the round's selfTeam.
				if (ownerID == PhotonNetwork.player.ID)
				{
					PhotonTool.round.selfTeam = _team;
				}
				EventNotify.Broadcastmsg(ClientMessageId.BrocastKillEvent);
			}
		}

		public string playerName
		{
			// Falls back to the localized text only when the name has been set to null; the
			// initial value is the literal string "null".
			get { return mplayerName ?? LanguageManager.GetText(LanguageKey.FIGHT_UI_GAINFAILURE); }
			set { mplayerName = value; }
		}

		/// <summary>
		/// 	重置状态
		/// </summary>
		public void Reset()
		{
			_hasAdd = false;
		}

		/// <summary>
		/// For each equipment item slot, sends server event 133 with the chosen item parameter ID.
		/// It runs at most once until Reset clears _hasAdd, and does nothing in Pvpuav rooms.
		/// </summary>
		public void SetProperty()
		{
			if (_hasAdd) return;
			_hasAdd = true;
			if (PhotonTool.lastRoomData.gameMode != "Pvpuav")
			{
				Uavcontainer config = XmlsManager.Inst.UavContainerData.GetDataByID(_serverData.vXmlId);
				Parameter p = VirtualData.Inst.parameter.GetDataByID(132);
				Uavui ui = XmlsManager.Inst.uavui.GetDataByID(config.uiid);
				for (var i = 0; i < _serverData.EQUNUMITEM.Length; i++)
				{
					int id = _serverData.EQUNUMITEM[i];
					Itemparameter itemp = null;
					// A positive slot ID is looked up directly. An empty slot 0, 1 or 2 falls back
					// to the container's default item parameter only when the UI entry's advanced
					// level reaches the matching threshold from parameter 132. Later empty slots
					// send nothing.
					if (id > 0)
					{
						itemp = VirtualData.Inst.itemp.GetDataByID(id);
					}
					else
					{
						switch (i)
						{
							case 0:
								if (ui.advanced >= (int)p.num[0])
								{
									itemp = VirtualData.Inst.itemp.GetDataByID(config.itemparameterid1);
								}
								break;
							case 1:
								if (ui.advanced >= (int)p.num[1])
								{
									itemp = VirtualData.Inst.itemp.GetDataByID(config.itemparameterid2);
								}
								break;
							case 2:
								if (ui.advanced >= (int)p.num[2])
								{
									itemp = VirtualData.Inst.itemp.GetDataByID(config.itemparameterid3);
								}
								break;
						}
					}
					if (itemp != null)
					{
						CustomEventManager.SendToServer(
							133,
							new object[] { itemp.id }
						);
					}
				}
			}
		}

		/// <summary>
		/// Sorts a skill by its type: 1 active, 2 passive, 3 AI. IDs missing from the table and
		/// other types are ignored, and duplicates are added again.
		/// </summary>
		public void GetSkill(int skillId)
		{
			Uavskilldata skill = XmlsManager.Inst.UavSkillToXData.GetDataByID(skillId);
			if (skill == null)
			{
				return;
			}
			if (skill.type == 1)
			{
				ActiveSkills.Add(skill.id);
			}
			else if (skill.type == 2)
			{
				PassiveSkills.Add(skill.id);
			}
			else if (skill.type == 3)
			{
				AISkills.Add(skill.id);
			}
		}

		public int maxHp
		{
			get { return _maxHp; }
			set { _maxHp = value; }
		}

		public int curHp
		{
			get { return _curHp; }
			set
			{
				// Clamps to 0..maxHp, so with maxHp 1000 a value of 1200 stores 1000 and -5 stores
				// 0, then broadcasts the HP change.
				_curHp = Mathf.Max(0, value);
				_curHp = Mathf.Clamp(_curHp, 0, maxHp);
				EventNotify.Broadcastmsg(ClientMessageId.EClientNotifyPlayerHpChange);
			}
		}

		public bool isDead
		{
			get { return _curHp <= 0; }
		}

		public int Level
		{
			get { return _level; }
		}

		public int Hurt
		{
			get { return _hurt; }
		}

		public float Range
		{
			get { return _range; }
		}

		public int Maxclipnum
		{
			get { return _maxclipnum; }
		}

		public int Hurtplus
		{
			get { return _hurtplus; }
		}

		public int Hpplus
		{
			get { return _hpplus; }
		}

		public float Frequency
		{
			get { return _frequency; }
		}

		public float ReloadTime
		{
			get { return _reloadTime; }
		}

		public float Moverange
		{
			get { return _moverange; }
		}

		public float MoveSpeed
		{
			get { return _moveSpeed; }
		}

		public float Hatred
		{
			get { return _hatred; }
		}

		public int[] EquipItems
		{
			get { return _equipItems; }
		}

		public override string ToString()
		{
			return String.Format("[FightPlayerData: teamName={0}, playerName={1}, curHp={2},maxHp ={3}]", this.team,
				this.playerName, this.curHp, this.maxHp);
		}
	}
}
