/*
 * Defines the shared contract for weapon animation state machines, plus a MonoBehaviour that turns
 * named animation callbacks into delegate calls.
 */
using System;
using Combat.Enum;
using UnityEngine;
using UMath = System.Math;

namespace Combat.Controller.AnimatorStateMachine
{
    /// <summary>
    /// Each of its three methods forwards its int argument to the matching delegate, and does
    /// nothing when no delegate is assigned. The string constants hold exactly those method names,
    /// for callers that look the methods up by name.
    /// </summary>
    public abstract class AnimCallback : MonoBehaviour
    {
        public const string CALLBACK_FUNCTION_BEGAN = "OnAnimationClipPlayBegan";
        public const string CALLBACK_FUNCTION_ENDED = "OnAnimationClipPlayEnded";
        public const string CALLBACK_FUNCTION_CENTER = "OnAnimationClipPlayCenter";
        public Callback<int> onPlayBegan;
        public Callback<int> onPlayEnded;
        public Callback<int> onPlayCenter;

        public virtual void OnAnimationClipPlayBegan(int val)
        {
            if (onPlayBegan != null)
            {
                onPlayBegan(val);
            }
        }

        public virtual void OnAnimationClipPlayEnded(int val)
        {
            if (onPlayEnded != null)
            {
                onPlayEnded(val);
            }
        }

        public virtual void OnAnimationClipPlayCenter(int val)
        {
            if (onPlayCenter != null)
            {
                onPlayCenter(val);
            }
        }
    }


    /// <summary>
    /// T is the animator type being driven. Subclasses implement the weapon actions (take in, show,
    /// reload, two fire modes, form) plus per-frame update and teardown. Subclasses shown here
    /// invoke onChangeState with the new state, the current state and the previous state, as ints.
    /// </summary>
    public abstract class CombatAnimStateMac<T>
    {
        public Callback<int, int, int> onChangeState;
        protected EventNotifyBase<ushort> _notify;
        protected T _anim;

        public abstract WponType type { get; }

        public abstract void TakeIn(int val);

        public abstract void Show(int val);

        public abstract void Reload(int val);

        public abstract void Fire(int val);

        public abstract void Fire2(int val);

        public abstract void Form(int val);

        public abstract void OnUpdate();

        public abstract void Clear();

        /// <summary>
        /// Stores the animator and notifier that subclasses use. An override that skips this call
        /// must set the fields itself.
        /// </summary>
        public virtual void Init(EventNotifyBase<ushort> notify, T anim)
        {
            _anim = anim;
            _notify = notify;
        }

    }
}
