/*
 * Base for touch-driven controllers: holds the notifier, a screen zone and a pause flag, and maps
 * a 2D stick vector to one of eight move directions plus an angle. Subclasses override Init and
 * the finger hooks OnBegan, OnMoved and OnEnded, which are empty here, and must supply Clear and
 * OnUpdate.
 */
using Combat.Enum;
using UnityEngine;

namespace Combat.Controller.Move
{
    public abstract class CombatBasicMove : CombatObjectInit, ICombatInternalNotify
    {
        protected EventNotifyBase<ushort> _notify;
        /// <summary>
        /// Left half of the screen as fractions; it stays fractional unless SetZone converts it.
        /// </summary>
        protected Rect _zone = new Rect(0f, 0f, 0.5f, 1f);
        /// <summary>
        /// Half-width in degrees of the bands around each axis.
        /// </summary>
        const float angle = 25f;

        public virtual bool pause
        {
            get;
            set;
        }

        public EventNotifyBase<ushort> notify
        {
            get { return _notify; }
        }

        public virtual void Init(EventNotifyBase<ushort> notify)
        {
            _notify = notify;
        }

        /// <summary>
        /// Each component ≤ 1 is read as a fraction of screen size and larger ones as pixels; (0,
        /// 0, 0.5, 1) on 1920×1080 becomes (0, 0, 960, 1080). A pixel value of exactly 1 is
        /// therefore read as the full screen.
        /// </summary>
        public virtual void SetZone(Rect zone)
        {
            _zone = zone;
            _zone.x = zone.x <= 1f ? zone.x * Screen.width : zone.x;
            _zone.y = zone.y <= 1f ? zone.y * Screen.height : zone.y;
            _zone.width = zone.width <= 1f ? zone.width * Screen.width : zone.width;
            _zone.height = zone.height <= 1f ? zone.height * Screen.height : zone.height;
        }

        /// <summary>
        /// euler is atan(x/y), the angle off forward. Above 65° gives a side move, below 25° gives
        /// forward or back, and anything between gives the quadrant's diagonal as written. (0.2, 1)
        /// gives 11.3°, FORWARD; (1, 1) gives 45°, LEFT_FORWARD. A zero vector returns None and
        /// leaves euler unchanged; a pure back move sets euler to 0.
        /// </summary>
        public MoveDirection GetMoveDirection(Vector2 vec, ref float euler)
        {
            vec = vec.normalized;
            if (vec.y != 0 && vec.x != 0)
            {
                euler = Mathf.Atan(vec.x / vec.y) * Mathf.Rad2Deg;

                if (Mathf.Abs(euler) > 90f - angle)
                {
                    if (vec.x > 0)
                        return MoveDirection.RIGHT;
                    else
                        return MoveDirection.LEFT;
                }
                else if (Mathf.Abs(euler) < angle)
                {
                    if (vec.y > 0)
                        return MoveDirection.FORWARD;
                    else
                        return MoveDirection.BACK;
                }
                else if (vec.y > 0 && vec.x > 0)
                {
                    return MoveDirection.LEFT_FORWARD;
                }
                else if (vec.y > 0 && vec.x < 0)
                {
                    return MoveDirection.RIGHT_FORWARD;
                }
                else if (vec.y < 0 && vec.x > 0)
                {
                    return MoveDirection.LEFT_BACK;
                }
                else if (vec.y < 0 && vec.x < 0)
                {
                    return MoveDirection.RIGHT_BACK;
                }
            }
            else
            {
                if (vec.y == 0 && vec.x != 0)
                {
                    if (vec.x > 0)
                    {
                        euler = 90;
                        return MoveDirection.RIGHT;
                    }
                    else
                    {
                        euler = -90;
                        return MoveDirection.LEFT;
                    }

                }
                else if (vec.y != 0 && vec.x == 0)
                {
                    if (vec.y > 0)
                    {
                        euler = 0;
                        return MoveDirection.FORWARD;
                    } 
                    else
                    {
                        euler = 0;
                        return MoveDirection.BACK;
                    }
                        
                }
            }
            return MoveDirection.None;
        }

        protected internal virtual void OnBegan(Lean.Touch.LeanFinger finger)
        {

        }

        protected internal virtual void OnMoved(Lean.Touch.LeanFinger finger)
        {

        }

        protected internal virtual void OnEnded(Lean.Touch.LeanFinger finger)
        {

        }

        public abstract void Clear();

        public abstract void OnUpdate();
    }
}
