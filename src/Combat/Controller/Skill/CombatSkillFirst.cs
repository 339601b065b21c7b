/*
 * Manages the skills of the locally driven controller. Init registers handlers on the controller's
 * notifier and on the global EventNotify. Clear must release exactly the same set so that Init can
 * run again later. AddSkill and AddSkinSkill fill the shared _skills table from configuration,
 * filtered by game mode. Events then switch items on or off, reset them, fire them directly, or
 * fire them on a matching action type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Combat.Enum;
using Combat.Other;

namespace Combat.Controller.Skill
{
	public class CombatSkillFirst : CombatBasicSkill
	{
		BasicController _customTarget;
		Dictionary<int, Vector3> _vectors;

		public CombatSkillFirst(BasicController fctrl):base(fctrl)
		{
			
		}

		public override void Init(EventNotifyBase<ushort> notify)
		{
			// _isInit is set even when notify is null, so a null notifier leaves nothing
			// registered until Clear runs.
			if (_isInit) return;
			_isInit = true;
			if (null != notify)
			{
				_notify = notify;
				_notify.add<int[]>(ControllerEvent.AddSkill, AddSkill);
				_notify.add<int[]>(ControllerEvent.AddSkinSkill, AddSkinSkill);
				// These two global events are not tied to this controller's notifier, and both
				// route to TriggerSkill.
				EventNotify.Add<Uavskilldata>(FightEvent.TriggerSkill, TriggerSkill);
				EventNotify.Add<Uavskilldata>(FightEvent.TimelineTiggerSkill, TriggerSkill);
				_notify.addFun<IBaseGameController>(ControllerEvent.GetAtkPlayer, GetAtkPlayer);
				_notify.addFun<Vector3>(ControllerEvent.GetModelPos, GetModelPos);
				_notify.addFun<IBaseGameController>(ControllerEvent.GetSkillAtkPlayer, GetAtkPlayer);
				_notify.addFun<FightTeam>(ControllerEvent.GetTeam, GetTeam);
				_notify.add<SkillActionType,object>(ControllerEvent.GetSkillAction, GetSkillAction);
				_notify.add(ControllerEvent.SkillClear, SkillClear);
				_notify.addFun<IBaseGameController>(ControllerEvent.GetSkillCustom, GetSkillCustom);
				_notify.add(ControllerEvent.SkillReset, ResetSkill);
				_notify.addFun<AudioSource>(ControllerEvent.GetSkillSource, GetSkillSource);
			}
		}

		protected void AddSkill(int[] skillIds)
		{
			// Single missions get no skills at all.
			if (PhotonTool.IsInSingleMission()) return;
			var modeData = XmlsManager.Inst.modes.getDataById(PhotonTool.lastRoomData.modeID);
			
			for (var i = 0; i < skillIds.Length; i++)
			{
				var id = skillIds[i];
				var skilldt = XmlsManager.Inst.UavSkillToXData.GetDataByID(id);
				if (skilldt == null) continue;

				var flg = false;
				// The skill is kept when any entry of modesid is −1 or equals the room mode's
				// guntype. For example, [3, −1] matches every mode, and [2, 4] matches only
				// guntype 2 or 4.
				for (var j = 0; j < skilldt.modesid.Length; j++)
				{
					if (skilldt.modesid[j] == -1 || skilldt.modesid[j] == modeData.guntype)
						flg = true;
				}
				if (!flg) continue;

				CombatSkillItemFirst skillItem = null;
				// Items are reused by id, so adding the same id twice only re-enables it and keeps
				// its existing cooldown state.
				if (!_skills.ContainsKey(id))
				{
					skillItem = new CombatSkillItemFirst(_ctrl, skilldt);
					_skills.Add(id, skillItem);
				}
				else
				{
					skillItem = (_skills[id] as CombatSkillItemFirst);
				}
				skillItem.CanUse = true;
				if (skillItem.SkillData.type == 1)
				{
					EventNotify.Broadcastmsg(FightEvent.SkillImg, new[] { skillItem.SkillData.id });
					// The configured cd is in milliseconds and is scaled by the global SkillCd
					// multiplier. For example, 15000 × 0.001 × 0.8 gives 12 seconds.
					EventNotify.Broadcastmsg(FightEvent.SkillFairySeconds, skillItem.SkillData.cd * 0.001f * BufferTotalAddition.Instance.Add.SkillCd, skillItem.NextTime, skillItem.SkillData.id);
				}
			}
		}
		void AddSkinSkill(int[] skillIds)
		{
			if (PhotonTool.IsInSingleMission()) return;

			// Skin skills are skipped in these five game modes. Otherwise the logic matches
			// AddSkill, but it uses the Skin variants of the icon and cooldown events.
			if (PhotonTool.lastRoomData.gameMode == "Mpe" ||
				PhotonTool.lastRoomData.gameMode == "Moba" ||
				PhotonTool.lastRoomData.gameMode == "ArkNew" ||
				PhotonTool.lastRoomData.gameMode == "Inf" ||
				PhotonTool.lastRoomData.gameMode == "Vinf") return;
			
			var modeData = XmlsManager.Inst.modes.getDataById(PhotonTool.lastRoomData.modeID);
			for (var i = 0; i < skillIds.Length; i++)
			{
				var id = skillIds[i];
				var skilldt = XmlsManager.Inst.UavSkillToXData.GetDataByID(id);
				if (skilldt == null) continue;

				var flg = false;
				for (var j = 0; j < skilldt.modesid.Length; j++)
				{
					if (skilldt.modesid[j] == -1 || skilldt.modesid[j] == modeData.guntype)
						flg = true;
				}
				if (!flg) continue;

				CombatSkillItemFirst skillItem = null;
				if (!_skills.ContainsKey(id))
				{
					skillItem = new CombatSkillItemFirst(_ctrl, skilldt);
					_skills.Add(id, skillItem);
				}
				else
				{
					skillItem = (_skills[id] as CombatSkillItemFirst);
				}
				skillItem.CanUse = true;
				if (skillItem.SkillData.type == 1)
				{
					EventNotify.Broadcastmsg(FightEvent.SkillImgSkin, new[] { skillItem.SkillData.id });
					EventNotify.Broadcastmsg(FightEvent.SkillFairySecondsSkin, skillItem.SkillData.cd * 0.001f * BufferTotalAddition.Instance.Add.SkillCd, skillItem.NextTime, skillItem.SkillData.id);
				}
			}
		}
		void ResetSkill()
		{
			IDictionaryEnumerator iter = _skills.GetEnumerator();
			if (null != _skills)
			{
				while (iter.MoveNext())
				{
					var skillItem = iter.Value as CombatSkillItemFirst;
					skillItem.Reset();
				}
			}
		}
		void TriggerSkill(Uavskilldata dt)
		{
			// A triggered skill is used with no target.
			UseSkill(dt, null);
		}

		protected override void UseSkill(Uavskilldata skilldt, object target)
		{
			// The skill must already have been added, because this path does not create items.
			var skill = GetSkill(skilldt.id);
			if (null != skill)
			{
				skill.UseSkill(target);
			}
			else
			{
				Debug.LogError("空的技能， id = " + skilldt.id);
			}
		}

		IBaseGameController GetSkillCustom()
		{
			return _customTarget;
		}

		protected void SkillClear()
		{
			// Ids are collected so the UI can remove the icons of the disabled skills.
			IDictionaryEnumerator iter = _skills.GetEnumerator();
			var lis = new List<int>();

			if (null != _skills)
			{
				while (iter.MoveNext())
				{
					var skillItem = iter.Value as CombatSkillItemFirst;
					// Items with Type1 == 1 or skillType == 5 survive a clear. All others are
					// disabled but stay in the table, so a later AddSkill re-enables them.
					if (skillItem != null && (skillItem.SkillData.Type1 != 1 && skillItem.SkillData.skillType != 5))
					{
						skillItem.CanUse = false;
						lis.Add(skillItem.SkillData.id);
					}
				}
			}
			// The same id list is sent to both the normal and the skin clear events, because one
			// table holds both kinds.
			EventNotify.Broadcastmsg(FightEvent.SkillImgClear, lis.ToArray());
			EventNotify.Broadcastmsg(FightEvent.SkillImgSkinClear, lis.ToArray());
		}

		public override void OnUpdate()
		{
			IDictionaryEnumerator iter = _skills.GetEnumerator();
			if (null != _skills)
			{
				while (iter.MoveNext())
				{
					var skillItem = iter.Value as CombatSkillItemFirst;
					// Disabled items do not tick, so their timers stay frozen while off.
					if (skillItem != null && skillItem.CanUse)
						skillItem.Update();
				}
			}
		}

		//处理触发技能
		protected void GetSkillAction(SkillActionType type, object obj)
		{
			// Stored before the loop, so a skill fired below can read the hit controller through
			// GetSkillCustom. A non-controller object stores null.
			if (type == SkillActionType.HitTarget)
				_customTarget = obj as BasicController;
			IDictionaryEnumerator iter = _skills.GetEnumerator();
			if (null != _skills)
			{
				while (iter.MoveNext())
				{
					var skillItem = iter.Value as CombatSkillItemFirst;
					// Type1 is matched against the action type's numeric value, so a skill reacts
					// only to the action kind it is configured for.
					if (skillItem != null && !skillItem.IsInCd() && skillItem.SkillData.Type1 == (int)type && skillItem.CanUse)
					{
						// parameter1 is a percent chance, and 0 means always. Range(0, 100) yields
						// 0–99, so a value of 30 passes on 31 of the 100 results.
						if (skillItem.SkillData.parameter1 == 0 || UnityEngine.Random.Range(0, 100) <= skillItem.SkillData.parameter1)
							skillItem.UseSkill(null);
					}
				}
			}
		}

		public override void Clear()
		{
			if (_notify != null)
			{
				// Each release mirrors a registration in Init with the same handler and type
				// arguments.
				_notify.release<int[]>(ControllerEvent.AddSkill, AddSkill);
				_notify.release<int[]>(ControllerEvent.AddSkinSkill, AddSkinSkill);
				EventNotify.Release<Uavskilldata>(FightEvent.TriggerSkill, TriggerSkill);
				EventNotify.Release<Uavskilldata>(FightEvent.TimelineTiggerSkill, TriggerSkill);
				_notify.releaseFun<IBaseGameController>(ControllerEvent.GetAtkPlayer, GetAtkPlayer);
				_notify.releaseFun<Vector3>(ControllerEvent.GetModelPos, GetModelPos);
				_notify.releaseFun<IBaseGameController>(ControllerEvent.GetSkillAtkPlayer, GetAtkPlayer);
				_notify.releaseFun<FightTeam>(ControllerEvent.GetTeam, GetTeam);
				_notify.release<SkillActionType, object>(ControllerEvent.GetSkillAction, GetSkillAction);
				_notify.release(ControllerEvent.SkillClear, SkillClear);
				_notify.releaseFun<IBaseGameController>(ControllerEvent.GetSkillCustom, GetSkillCustom);
				_notify.release(ControllerEvent.SkillReset, ResetSkill);
				_notify.releaseFun<AudioSource>(ControllerEvent.GetSkillSource, GetSkillSource);
			}
			_isInit = false;
		}
	}
}
