using UnityEngine;

namespace Fighting
{
    /// <summary>
    /// Subclasses launch through AddForce, move in FixedUpdate and clean up in Kill.
    /// </summary>
    public abstract class BaseBullet : MonoBehaviour
    {
        protected float range = 100;   // Distance bullet will travel

        protected bool isMine;          // Flag to see if this is the local players bullet.
        protected int damage;           // Damage to be inflicted if hit.
        protected int formID;

        public GameObject explosion;        // Explosion prefab to spawn on collision
        public GameObject smokeTrail;       // Smoke trail prefab to spawn at ends

        protected GameObject gobjTrail;
        protected Quaternion rotation;
        protected RaycastHit hit;
        protected Transform _self;

        [HideInInspector]
        public bool isRemote = false;   //网络BULLET标记

        public abstract void AddForce(params object[] param);                   //Force at which to propel bullet
        protected abstract void FixedUpdate();
        protected abstract void Kill();

        /// <summary>
        /// _self is set only here, so it is null until Start has run.
        /// </summary>
        void Start()
        {
            _self = transform;
        }
    }

}
