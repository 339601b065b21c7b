/*
 * Drives one skill button. It instantiates the button prefab and listens on events 168, 170 and
 * 171 to load a skill, start its cooldown and change its state. On click it broadcasts the loaded
 * skill. The cd sprite's fillAmount serves as both the cooldown gauge and the click gate, because
 * a click fires only when it is exactly 0. Cooldowns run on a single reused TimerSystem timer
 * whose tick redraws the gauge from the remaining time.
 */
using UnityEngine;
using Combat.UAV;
using static TimerSystem;
using Combat.Other;

namespace UIFight.Part
{
    //技能按钮和uav选择按钮
    public class PartSkillBtnController : PartBase
    {
        /// <summary>
        /// Holds the last state passed to RefershUavBtnState; this class only stores it.
        /// </summary>
        protected UAVBtnState _state;
        protected UISprite bgSkill;
        protected UISprite cdSkill;
        protected UISprite iconSkill;
        protected Uavskilldata _item;
        public GameObject root;

        protected Transform _roottf;
        /// <summary>
        /// Stays -1 until a type-1 skill is loaded; skills of other types are drawn but do not set
        /// it.
        /// </summary>
        protected int _curSkillId = -1;

        /// <summary>
        /// One timer serves every cooldown. TickStart removes and resets it before adding it again,
        /// so at most one cooldown runs per button.
        /// </summary>
        protected Timer _timer = new Timer();

        public int CurSkillId
        {
            get
            {
                return this._curSkillId;
            }
        }

        public PartSkillBtnController() : base()
        {
        }

        public virtual void Init(Transform parent)
        {
            // The prefab is loaded and parented only while root is null. If the prefab is missing,
            // Init returns without finding widgets, subscribing or positioning.
            if (root == null)
            {
                GameObject origin = Resources.Load<GameObject>("Hud/UIFightComponent/UIFightPart/PartSkillBtnController");
                if(origin == null)
                {
                    return;
                }
                root = GameObject.Instantiate(origin) as GameObject;
                root.name = origin.name;
                _roottf = root.transform;
                _roottf.parent = parent;
            }

            // _roottf is set only by the branch above, so a root assigned from outside leaves this
            // block skipped.
            if (_roottf != null)
            {
                iconSkill = _roottf.FindChild("iconSkill").GetComponent<UISprite>();
                cdSkill = _roottf.FindChild("iconSkill/sprite-cd").GetComponent<UISprite>();
                bgSkill = _roottf.FindChild("iconSkill/background").GetComponent<UISprite>();
                UIEventListener.Get(iconSkill.gameObject).onClick = this.OnClick;
                EventNotify.Add<int[]>(168, this.RefreshSkillBtns);
                EventNotify.Add<UAVBtnState>(171, this.RefershUavBtnState);
                EventNotify.Add<int>(170, this.TiggerSkillById);
            }

            this.RefreshPosition();
        }

        public override void Clear()
        {
            base.Clear();
        }
        public override void RefreshPosition()
        {
            if (_roottf != null)
            {
                // Scale is reset to one first, so LoadObjectAdaptivePosition reads the transform
                // at unit scale before the adaptive scale is applied.
                _roottf.localScale = UnityEngine.Vector3.one;
                _roottf.localPosition = this.LoadObjectAdaptivePosition(_roottf);
                _roottf.localScale = LoadObjectAdaptiveScale(_roottf);
            }
        }
        public virtual void OnClick(GameObject go)
        {

            // This is an exact comparison with 0. A running cooldown blocks the click, and so do
            // the Close and Lock states, which set the fill to 1.
            if (this.cdSkill.fillAmount == 0f)
            {
                // Event 73 with false is sent before event 169, which carries the loaded skill
                // data; _item is null if no skill has been loaded yet.
                EventNotify.Broadcastmsg(73, false);
                EventNotify.Broadcastmsg<Uavskilldata>(169, this._item);
            }
        }

        /// <summary>
        /// Maps the state onto the cd overlay. Open clears it at alpha 0.6, Close stops any
        /// cooldown and shows a full opaque overlay, and Lock shows a full overlay at alpha 0.6.
        /// </summary>
        protected virtual void RefershUavBtnState(UAVBtnState state)
        {
            this._state = state;
            switch (state)
            {
                case UAVBtnState.Open:
                    this.cdSkill.fillAmount = 0f;
                    this.cdSkill.spriteName = "batt_6_shade_skill";
                    this.cdSkill.alpha = 0.6f;
                    break;
                case UAVBtnState.Close:
                    // A non-zero fill may mean a cooldown is running, so it is stopped first.
                    // TickFinish sets the fill to 0, and the lines below set it back to 1.
                    if (cdSkill.fillAmount != 0f)
                    {
                        TickFinish();
                    }
                    this.cdSkill.spriteName = "batt_6_icon_petdie";
                    this.cdSkill.alpha = 1f;
                    this.cdSkill.fillAmount = 1f;
                    break;
                case UAVBtnState.Lock:
                    this.cdSkill.fillAmount = 1f;
                    this.cdSkill.spriteName = "batt_6_shade_skill";
                    this.cdSkill.alpha = 0.6f;
                    break;
            }
        }

        /// <summary>
        /// Reads only ids[0]. An id of 0 or less hides the button and keeps the previous item and
        /// _curSkillId.
        /// </summary>
        protected virtual void RefreshSkillBtns(int[] ids)
        {
            int id = ids[0];
            if (id <= 0)
            {
                this.root.SetActive(false);
                return;
            }
            _item = XmlsManager.Inst.UavSkillToXData.GetDataByID(id);
            // Only type-1 skills show the button and record the id. Other types still update the
            // sprites below but leave visibility and _curSkillId unchanged.
            if (_item.type == 1){
                this.root.SetActive(true);
                _curSkillId = id;
            }

            this.iconSkill.depth = 3;
            this.cdSkill.depth = 5;
            iconSkill.spriteName = _item.spriteid;
            bgSkill.spriteName = GetSkillBackground(_item);
            iconSkill.MakePixelPerfect();
            // Ends in the Open state, so a newly loaded skill is clickable with no cooldown.
            RefershUavBtnState(UAVBtnState.Open);
        }

        /// <summary>
        /// Loads the skill first when the triggered id differs from the current item, so the
        /// cooldown below uses that skill's cd.
        /// </summary>
        protected virtual void TiggerSkillById(int id)
        {
            if (_item == null || _item.id != id)
            {
                RefreshSkillBtns(new int[] { id });
            }
            TickStart();
        }

        /// <summary>
        /// lifeTime is the skill's cd times the global SkillCd multiplier, truncated to an int. For
        /// example, cd 5000 with a multiplier of 0.8 gives 4000.
        /// </summary>
        protected void TickStart()
        {
            // Clears any running cooldown first, so the shared timer is never registered twice.
            TickFinish();
            this.iconSkill.fillAmount = 0f;
            _timer.lifeTime = (int)(_item.cd * BufferTotalAddition.Instance.Add.SkillCd);
            _timer.interval = 20;
            _timer.intervalCallback = TickRunning;
            _timer.callback = TickFinish;
            TimerSystem.Inst.AddTimer(_timer);
        }

        /// <summary>
        /// The fill is remaining time over full time, floored at 0; for example, 1000 left of 4000
        /// gives 0.25. Full time is recomputed each tick, so a change to the multiplier rescales
        /// the gauge mid-cooldown.
        /// </summary>
        protected void TickRunning(int tick)
        {
            float fulltime = _item.cd * BufferTotalAddition.Instance.Add.SkillCd;

            this.cdSkill.fillAmount = Mathf.Max(0f,  _timer.surplusTime * 1f / fulltime);
        }

        /// <summary>
        /// This is also the timer's completion callback. Setting the fill to 0 re-enables clicks.
        /// </summary>
        protected void TickFinish()
        {
            TimerSystem.Inst.Remove(_timer);
            _timer.Reset();
            this.cdSkill.fillAmount = 0f;
        }

        /// <summary>
        /// skillType 1, 3 and 4 select yellow, blue and green; any other type, such as 2, falls
        /// back to yellow.
        /// </summary>
        protected string GetSkillBackground(Uavskilldata item)
        {
            if (item.skillType == 1)
            {
                return "batt_6_button_skill_yellow";
            }
            else if (item.skillType == 3)
            {
                return "batt_6_button_skill_blue";
            }
            else if (item.skillType == 4)
            {
                return "batt_6_button_skill_green";
            }

            return "batt_6_button_skill_yellow";
        }





    }
}
