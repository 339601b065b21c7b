// Replaces Lean Touch: LeanFinger, one finger (touch or mouse) as LeanTouch tracks it from frame to frame.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public int Index;
        internal bool Set;
        internal bool LastSet;
        public Vector2 StartScreenPosition;
        internal Vector2 LastScreenPosition;
        public Vector2 ScreenPosition;

        public bool Down
        {
            get { return Set && !LastSet; }
        }

        public bool Up
        {
            get { return !Set && LastSet; }
        }

        public Vector2 ScreenDelta
        {
            get { return ScreenPosition - LastScreenPosition; }
        }

        public Vector2 ScaledDelta
        {
            get { return ScreenDelta * LeanTouch.ScalingFactor; }
        }

        public Vector2 SwipeScaledDelta
        {
            get { return (ScreenPosition - StartScreenPosition) * LeanTouch.ScalingFactor; }
        }
    }
}
