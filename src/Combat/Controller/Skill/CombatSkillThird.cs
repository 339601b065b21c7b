/*
 * Plays skills for a controller from synced skill messages. It creates CombatSkillItemThird
 * entries on demand, the first time each skill id arrives, and ticks them every update. Init and
 * Clear register and release the notifier handlers, guarded by _isInit.
 */
using System.Collections;
using UnityEngine;
using Combat.Enum;

namespace Combat.Controller.Skill
{
	public class CombatSkillThird : CombatBasicSkill
	{
		public CombatSkillThird(BasicController fctrl) : base(fctrl)
		{

		}

		public override void Init(EventNotifyBase<ushort> notify)
		{
			if (_isInit) return;
			_isInit = true;

			if (null != notify)
			{
				_notify = notify;
				_notify.add<object[]>(ControllerEvent.syncSkill, syncSkill);
				_notify.addFun<IBaseGameController>(ControllerEvent.GetAtkPlayer, GetAtkPlayer);
				_notify.addFun<Vector3>(ControllerEvent.GetModelPos, GetModelPos);
				_notify.addFun<IBaseGameController>(ControllerEvent.GetSkillAtkPlayer, GetAtkPlayer);
				_notify.addFun<FightTeam>(ControllerEvent.GetTeam, GetTeam);
				_notify.addFun<AudioSource>(ControllerEvent.GetSkillSource, GetSkillSource);
			}
		}

		void syncSkill(object[] data)
		{
			// The message layout is [skill id, controller id, target, skill type].
			int id = (int)data[1];
			var ctrl = BasicController.Get(id);
			// Every instance may receive the message, so anything addressed to another controller
			// is dropped.
			if (ctrl != _ctrl) return;
			int skillId = (int)data[0];
			SkillType st = (SkillType)(int)data[3];
			var dt = XmlsManager.Inst.UavSkillToXData.GetDataByID(skillId);
			// Unknown skill ids are ignored without logging.
			if (dt != null)
				UseSkill(dt, data[2]);
		}

		protected override void UseSkill(Uavskilldata skilldt, object target)
		{

			var skill = GetSkill(skilldt.id);
			// Unlike the local-player version, a missing item is created here, so the first synced
			// use also registers the skill.
			if (!_skills.ContainsKey(skilldt.id))
			{
				skill = new CombatSkillItemThird(_ctrl, skilldt);
				_skills.Add(skill.SkillData.id, skill);
			}
			skill = _skills[skill.SkillData.id];
			skill.UseSkill(target);
		}

		public override void OnUpdate()
		{
			IDictionaryEnumerator iter = _skills.GetEnumerator();
			if (null != _skills)
			{
				while (iter.MoveNext())
				{
					var skillItem = iter.Value as CombatSkillItemThird;
					// Every item ticks, because this class has no enable flag to check.
					if (skillItem != null) skillItem.Update();
				}
			}
		}

		public override void Clear()
		{
			if (null != notify)
			{
				_notify.release<object[]>(ControllerEvent.syncSkill, syncSkill);
				_notify.releaseFun<IBaseGameController>(ControllerEvent.GetAtkPlayer, GetAtkPlayer);
				_notify.releaseFun<Vector3>(ControllerEvent.GetModelPos, GetModelPos);
				_notify.releaseFun<IBaseGameController>(ControllerEvent.GetSkillAtkPlayer, GetAtkPlayer);
				_notify.releaseFun<FightTeam>(ControllerEvent.GetTeam, GetTeam);
				_notify.releaseFun<AudioSource>(ControllerEvent.GetSkillSource, GetSkillSource);
			}
			_isInit = false;
		}
	}
}
