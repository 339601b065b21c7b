/*
 * Keeps one lazily created, shared list of camera aim points. Add marks a point active and appends
 * it once, and Remove marks it inactive and takes it out, so each registered point appears in the
 * list at most once.
 */
using System.Collections.Generic;
using Combat.SkinMgr.Model;

namespace Combat.SkinMgr
{
    public class AimController
    {
        static AimController mInst;
        public List<CombatSkinPersonThird.AimPoint> lst = new List<CombatSkinPersonThird.AimPoint>();

        public static AimController Inst
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new AimController();
                }
                return mInst;
            }
        }

        void Awake()
        {
            mInst = this;
        }

        /// <summary>
        /// Contains compares by reference, because AimPoint defines no equality, so adding the same
        /// instance twice leaves one entry.
        /// </summary>
        public void Add(CombatSkinPersonThird.AimPoint point)
        {
            point.active = true;
            if (!lst.Contains(point))
            {
                lst.Add(point);
            }
        }
        public void Remove(CombatSkinPersonThird.AimPoint point)
        {
            point.active = false;
            if (lst.Contains(point))
            {
                lst.Remove(point);
            }
        }
    }
}
