/*
 * Abstract base for a controller's skill component. It holds the owning controller, a lazily found
 * skill audio source and a table of skill items keyed by ID. Init, Clear, OnUpdate and UseSkill
 * are left to subclasses. The notify property only exposes _notify, so it stays null until a
 * subclass assigns it.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Data;
using Fighting;
using Combat.UAV;
using Combat.Controller;
using Combat.Game;
using Combat.Drop;
using Combat.Controller.Skill;

namespace Combat.Controller.Skill
{
    public abstract class CombatBasicSkill : CombatObjectInit, ICombatInternalNotify
    {
        /// <summary>
        /// Skill items keyed by skill ID. GetSkill returns null for an unknown ID instead of
        /// throwing.
        /// </summary>
        protected Dictionary<int, CombatSkillItemThird> _skills = new Dictionary<int, CombatSkillItemThird>();
        protected BasicController _ctrl = null;
        protected AudioSource _skillSource = null;
        protected EventNotifyBase<ushort> _notify = null;

        public CombatBasicSkill(BasicController ctrl)
        {
            _ctrl = ctrl;
        }

        public bool pause { get; set; }

        public EventNotifyBase<ushort> notify
        {
            get
            {
                return _notify;
            }
        }

        public abstract void Init(EventNotifyBase<ushort> notify);

        public abstract void Clear();

        public abstract void OnUpdate();

        protected IBaseGameController GetAtkPlayer()
        {
            return _ctrl;
        }

        protected FightTeam GetTeam()
        {
            // fg.team throws NullReferenceException when no player data exists for the
            // controller's ID.
            var fg = FightPlayerDataManager.Inst.GetPlayer(_ctrl.ID);
            return fg.team;
        }


        /// <summary>
        /// Looks for the Audio/Skill child and caches its AudioSource. A failed search leaves the
        /// field null, so the next call searches again.
        /// </summary>
        protected AudioSource GetSkillSource()
        {
            if (_skillSource == null && _ctrl != null)
            {
                Transform tf = _ctrl.transform.Find("Audio/Skill");
                if (tf != null)
                {
                    _skillSource = tf.GetComponent<AudioSource>();
                }
            }
            return _skillSource;
        }

        /// <summary>
        /// Position one world unit above the controller's self transform.
        /// </summary>
        protected Vector3 GetModelPos()
        {
            return _ctrl.self.position + Vector3.up;
        }

        protected abstract void UseSkill(Uavskilldata skilldt, object target);

        protected CombatSkillItemThird GetSkill(int id)
        {
            if (_skills.ContainsKey(id))
            {
                return _skills[id];
            }

            return null;
        }
    }
}
