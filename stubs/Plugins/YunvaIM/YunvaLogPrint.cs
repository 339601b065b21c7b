// Stand-in for the Yunva IM voice SDK: YunvaLogPrint, its debug log.
using UnityEngine;

namespace YunvaIM
{
    public class YunvaLogPrint
    {
        public static void YvDebugLog(string tag, string msg)
        {
            Debug.Log("[YunvaIM] " + tag + ": " + msg);
        }
    }
}
