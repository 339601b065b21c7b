/*
 * Reuses the demo window's close button and destroy behaviour but reports the winFriend type at
 * the Middle level.
 */
using UnityEngine;

namespace UI.Core
{
    public class UIHudWindowDemo2 : UIHudWindowDemo
    {

        public override HudType type
        {
            get
            {
                return HudType.winFriend;
            }
        }
        public override HudLevelType hierarchy
        {
            get
            {
                return HudLevelType.Middle;
            }
        }

    }
}
