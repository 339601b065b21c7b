/*
 * A serializable snapshot of a third-person character's animation state, passed to
 * OnAnimationDataChangeBlend. Position, rotation, look target, walk speed and isWalk are marked
 * NonSerialized, so only the enum states, isDie, the times, moveDir and enableSync are serialized.
 * The sync frame count is private and reached through _SyncFrameCount.
 */
using UnityEngine;
using System;

namespace NewAnimBlend {
    [System.Serializable]
    public class AnimDataThirdBlend {
        #region value
        [System.NonSerialized]
        public Vector3 postion;
        [System.NonSerialized]
        public Quaternion rotation;
        [System.NonSerialized]
        public Vector3 lookAt;
        [System.NonSerialized]
        public float walkspeed;
        [System.NonSerialized]
        public bool isWalk;        
        public EStandType standType;
        public EWalkType walkType;
        public EWeaponsType weaponType;
        public EDir dir;
        public EUpperState upperState;
        public bool isDie = false;

        public float lastTime = 0f;
        public float curTime = 0f;
        public Vector3 moveDir = Vector3.zero;

        private int syncFrameCount = 0;

        public bool enableSync = false;
        
        #endregion

        public AnimDataThirdBlend()
        {            
        }

        /// <summary>
        /// Sets the five state enums and leaves every other field at its default.
        /// </summary>
        public AnimDataThirdBlend(EStandType standType,EWalkType walkType,EWeaponsType weaponType, EDir dir ,EUpperState upperState)
        {
            this.standType = standType;
            this.walkType = walkType;
            this.weaponType = weaponType;
            this.dir = dir;
            this.upperState = upperState;
        }

        public int _SyncFrameCount
        { 
            get { return syncFrameCount; } set { syncFrameCount = value; } 
        }

        public override string ToString()
        {
            // Leaves out isDie and all transform and timing fields.
            return string.Format("[AnimDataThirdBlend dir={0} , standType={1} , walkType={2} , upperState={3}  , weaponType={4}]" , dir , standType , walkType , upperState , weaponType);
        }
    }   
}
