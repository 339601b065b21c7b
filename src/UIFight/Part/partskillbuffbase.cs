/*
 * Shared base for buff widgets. Init stores the buff data and manager and builds a clock icon from
 * the manager's sprite prefab under root, so subclasses set root before calling it. Refresh starts
 * a countdown from the buff's duration in milliseconds, and OnUpdate, driven each frame by its
 * owner, drains the icon's Mask fill until Over hides the widget and removes the icon from the
 * manager's grid. A duration of -1 marks a buff with no countdown.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillBuffBase : PartBase
    {
        public Transform root;
        public UITexture mask;
        public UISprite progress;
        public Uavbuffdata Data;

        protected int _progressmax;
        /// <summary>
        /// Seconds left. It can drop below zero before Over runs.
        /// </summary>
        protected float _time;
        /// <summary>
        /// Full length in seconds, or -1 for a buff without a countdown.
        /// </summary>
        protected float _duration;
        protected BuffUIManager _buffManager;
        protected UISprite Clock;
        protected UISprite Mask;
        /// <summary>
        /// Set by Refresh and cleared by Over; OnUpdate does nothing while it is false.
        /// </summary>
        protected bool _startClock;

        public PartSkillBuffBase()
        {

        }


        public virtual void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            Data = buff;
            _buffManager = manager;
            _startClock = false;
            CreateClock();
        }

        protected void CreateClock()
        {
            GameObject go = GameObject.Instantiate(_buffManager.SpritePrefab, Vector3.zero, Quaternion.identity) as GameObject;
            go.SetActive(true);
            Clock = go.GetComponent<UISprite>();

            // The name comes from the buff type enum; for example, SpeedDown gives
            // "ClockSpeedDown".
            Clock.name = "Clock" + ((BuffType)(Data.type)).ToString();
            Clock.spriteName = Data.icon;

            Clock.transform.parent = this.root.transform;
            Clock.transform.localScale = UnityEngine.Vector3.one;
            Clock.transform.localPosition = UnityEngine.Vector3.zero;

            Clock.MakePixelPerfect();

            // The sprite prefab must have a child named 'Mask'; its fill shows the share of the
            // duration that remains.
            Mask = (Clock.transform.Find("Mask")).GetComponent<UISprite>();
        }

        public virtual void OnUpdate()
        {
            if (_startClock && _duration != -1f)
            {
                _time -= Time.deltaTime;
                // For example, 1.5 of 3 seconds left gives a fill of 0.5.
                Mask.fillAmount = _time/_duration;
                // Over runs only while the root is active, so a hidden widget keeps counting below
                // zero without ending.
                if (_time < 0 && this.root.gameObject.activeSelf)
                {
                    Over();
                }
            }

        }

        public override void Clear()
        {
            base.Clear();
        }

        public virtual void Refresh()
        {
            Refresh(false);
        }

        /// <summary>
        /// isActive decides whether the clock icon shows. The parameterless Refresh passes false,
        /// and subclasses choose by overriding it.
        /// </summary>
        protected virtual void Refresh(bool isActive)
        {
            _startClock = true;
            Clock.gameObject.SetActive(isActive);
            this.root.gameObject.SetActive(true);
            // Converts milliseconds to seconds; for example, 2500 gives 2.5. For -1 this gives
            // -0.001, but OnUpdate skips a _duration of -1.
            _time = Data.duration * 0.001f;
            if (Data.duration != -1)
            {
                _duration = Data.duration * 0.001f;
            }
            else
            {
                _duration = -1;
            }
            Mask.fillAmount = 1;

            // An icon or description of "0" means none. Only buffs with an icon join the IconGrid,
            // and only buffs with a description go to AddToGrid.
            if (Data.icon != ("0"))
            {
                Clock.spriteName = Data.icon;
                _buffManager.IconGrid.AddChild(Clock.transform);
            }
            else
            {
                Clock.gameObject.SetActive(false);
            }

            if (Data.des != ("0"))
            {
                _buffManager.AddToGrid(Clock, Data);
            }

        }

        /// <summary>
        /// Stops the countdown and takes the clock out of the icon grid; a later Refresh can show
        /// the buff again.
        /// </summary>
        public virtual void Over()
        {
            this.root.gameObject.SetActive(false);
        
            _startClock = false;
            _buffManager.IconGrid.RemoveChild(Clock.transform);
            Clock.gameObject.SetActive(false);
        }

        /// <summary>
        /// Turning the widget on restarts the countdown through Refresh. Turning it off only hides
        /// the root and does not call Over.
        /// </summary>
        public virtual void SetState(bool active) 
        {
            if (active)
            {
                Refresh();
            }

            this.root.gameObject.SetActive(active);
        }
    }
}
