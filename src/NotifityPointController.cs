/*
 * Builds a tree of red-dot counters, each node tagged with a type and level and registered with
 * NotifityPointManager when constructed. Leaf nodes take their count from the manager, and inner
 * nodes fold their children's counts. Calling GetRedCount on any node therefore refreshes RedCount
 * on every node beneath it. NotifityPoint components read RedCount from the node they look up.
 */
using System.Collections.Generic;



    public class NotifityPointController
    {
        private int _level;
        private NotifityPointType _notifityPointType;
        private NotifityPointController _parent;
        private int _redCount;
        private List<NotifityPointController> _childs = new List<NotifityPointController>(); 

        /// <summary>
        /// Children are passed in, so they must exist before their parent. The constructor points
        /// each child's Parent here and keeps the given list object itself, so later changes to
        /// that list change this node's children.
        /// </summary>
        public NotifityPointController(int level, NotifityPointType notifityPointType, List<NotifityPointController> childs = null)
        {
            _level = level;
            _notifityPointType = notifityPointType;

            
            if (childs!= null)
            {
                foreach (var each in childs)
                {
                    each.Parent = this;
                }
            }
 
            if (childs != null)
            {
                _childs = childs; 
            }

            // Every constructed node joins AllNotifityPointCtrls, so building one requires
            // NotifityPointManager.Instance to be reachable.
            NotifityPointManager.Instance.AllNotifityPointCtrls.Add(this);

            
          
        }



        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public NotifityPointType NotifityPointType 
        {
            get { return _notifityPointType; }
            set { _notifityPointType = value; }
        }

        public List<NotifityPointController> Childs 
        {
            get { return _childs; }
        }

        public NotifityPointController Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }



        ~NotifityPointController()
        {
        }


        public int RedCount
        {
            get { return _redCount; }
            set { _redCount = value; }
        }

        /// <summary>
        /// Worked example: children returning 2, 0, 1 give 2 after the first (the count was 0),
        /// keep 2 on the 0, then switch to 1. Children returning 0, 2 give 2, because a 0 result
        /// still leaves the next child free to set the count.
        /// </summary>
        public int GetRedCount()
        {

            // A leaf's count comes from the manager. A parent takes 1 (the red dot) if any child
            // has it, else 2 (otherPoint) if any child has that, else 0; two leaves with 1 each
            // give 1, not the 2 that NotifityPoint shows with otherPoint.
            if (_childs == null || _childs.Count == 0)
            {
                _redCount = NotifityPointManager.Instance.CalculateMinLevelRed(_notifityPointType);
            }
            else
            {
                _redCount = 0;
                foreach (NotifityPointController each in _childs)
                {
                    // Recursing here also overwrites each child's stored RedCount, so
                    // NotifityPoints on lower levels see fresh values after a parent is queried.
                    int count = each.GetRedCount();
                    if (count == 1 || _redCount == 0)
                    {
                        _redCount = count;
                    }
                }
            }
            return _redCount;
        }


        public void Remove(NotifityPointType type)
        {
            foreach (NotifityPointController each in _childs)
            {
                if (each.NotifityPointType == type)
                {
                    each.Remove(type);
                }
            }
            
        }

    }
