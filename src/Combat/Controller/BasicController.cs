/*
 * Base for every combat participant, pairing a static registry of live controllers with
 * per-instance state. Subclasses register and unregister through Add and Remove, and lookups
 * search the shared list by transform or by ID. ID lookups are cached in a dictionary that Remove
 * and Cleanup keep in step with the list. Each instance owns its own event notifier, which is
 * cleaned up and set to null when the Unity object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Combat.Enum;
using Combat.Controller.Look;
using Combat.Controller.Behaviour;
using Combat.Data;
using Combat.UAV;
using System;

namespace Combat.Controller
{
    public abstract class BasicController : MonoDebug, IBaseGameController, ICombatInternalNotify
    {
        #region 
        /// <summary>
        /// Shared by all controllers; entries stay until Remove or Cleanup takes them out.
        /// </summary>
        static List<BasicController> _lst = new List<BasicController>();
        /// <summary>
        /// Cache from ID to controller, filled on demand by Get(int).
        /// </summary>
        static Dictionary<int, BasicController> _dic = new Dictionary<int, BasicController>();

        public static List<BasicController> allPlayer { get { return _lst; } }


        /// <summary>
        /// Scans the list linearly, comparing each controller's self transform; a null transform or
        /// no match returns null.
        /// </summary>
        public static BasicController Get(Transform player)
        {
            if (player != null)
            {
                for (int i = 0; i < _lst.Count; i++)
                {
                    if (_lst[i].self == player)
                        return _lst[i];
                }
            }
            return null;
        }

        public static BasicController Get(PhotonPlayer player)
        {
            return Get(player.ID);
        }

        /// <summary>
        /// A cache hit returns at once. On a miss, the list is scanned and the first controller
        /// with that ID is cached before it is returned. An ID with no controller returns null and
        /// is not cached, so every later call scans again.
        /// </summary>
        public static BasicController Get(int ownerID)
        {
            if (_dic.ContainsKey(ownerID))
            {
                return _dic[ownerID];
            }
            else
            {
                for (int i = 0; i < _lst.Count; i++)
                {
                    if (_lst[i].ID == ownerID)
                    {
                        _dic.Add(ownerID, _lst[i]);
                        return _lst[i];
                    }
                }
            }
            return null;
        }

        public static void Cleanup()
        {
            _lst.Clear();
            _dic.Clear();
        }

        /// <summary>
        /// Duplicates are ignored, so adding the same controller twice leaves one entry.
        /// </summary>
        protected virtual void Add(BasicController item)
        {
            if (_lst.Contains(item) == false)
                _lst.Add(item);
        }

        protected virtual void Remove(BasicController item)
        {
            if (_lst.Contains(item))
                _lst.Remove(item);
            // Removes every cache entry that points at the player, whatever id it was cached under.
            List<int> keys = new List<int>();
            foreach (KeyValuePair<int, BasicController> pair in _dic)
                if (ReferenceEquals(pair.Value, item))
                    keys.Add(pair.Key);
            for (int i = 0; i < keys.Count; i++)
                _dic.Remove(keys[i]);
        }

        /// <summary>
        /// Default radius of 0.5; subclasses may override it.
        /// </summary>
        public virtual float GetRadius()
        {
            return 0.5f;
        }

        #endregion

        #region public

        [NonSerialized]
        public Transform self;

        public CombatViewer viewer = new CombatViewer();

        [NonSerialized]
        public ECtrlType ctrlType;     //这个链接有较多属性

        public int uavId = 0;

        public bool isRaidMon = false;

        #endregion

        protected BasicController() { }

        /// <summary>
        /// Created per instance at construction; OnDestroy sets it to null, so notify returns null
        /// after that.
        /// </summary>
        protected EventNotifyBase<ushort> _notify = new EventNotifyBase<ushort>();

        public EventNotifyBase<ushort> notify
        {
            get { return _notify; }
        }

        #region physical

        public virtual Vector3 position { get; set; }

        public virtual Quaternion rotation { get; set; }

        #endregion

        #region clear

        protected virtual void OnDestroy() 
        {
            if (_notify != null)
            {
                _notify.CleanUp();
                _notify = null;
            }
        }

        #endregion

        public virtual bool EnableAttacked()
        {
            return true;
        }

        public abstract int ID { get; set; }

        public abstract bool pause { get; set; }

        public abstract IUAVController uav
        {
            get;
            set;
        }
    }
}
