/*
 * Serializable spawn entries and a small pooled record. Spawn holds a config ID, a count and a
 * path ID, plus a serialization ID exposed through ISerialize. Die objects come from a static
 * stack pool through New and go back through Release.
 */
using UnityEngine;

namespace RobotAI.Struct
{
    [System.Serializable]
    public class Spawn : Interface.ISerialize
    {
        [SerializeField]
        private int mSerializeID = -1;

        //怪物配置Id
        public int configID = -1;
        //数量
        public int num = 1;
        public int pathID = 1;  //点巡逻坐标ID

        #region ISerialize implementation

        public int SerializeID
        {
            get { return mSerializeID; }
            set { mSerializeID = value; }
        }

        #endregion
    }

    public class Die
    {
        public static System.Collections.Generic.Stack<Die> pool = new System.Collections.Generic.Stack<Die>();

        public static Die New()
        {
            if (pool.Count > 0)
            {
                return pool.Pop();
            }

            return new Die();
        }

        public static void Release(Die self)
        {
            // The pool holds at most 4 instances and extras are dropped. Fields are not cleared,
            // so every field must be set after New.
            if (pool.Count < 4)
            {
                pool.Push(self);
            }
        }

        public int playerId;
        public int configId;
        public int pathID;
        public int serializeID;
    }
}
