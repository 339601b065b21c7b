using UnityEngine;
using TinyFrameWork;

namespace Fighting
{
    /// <summary>
    /// 第一个次类是 Human
    /// </summary>
    public enum ESkinSubClass
    {
        /// <summary>
        /// Starts at 1, so Bio is 2 and 0 is unnamed.
        /// </summary>
        Human = 1,
        Bio,
    }
}
