/*
 * Declares two empty MonoBehaviour types: a UI base and a panel that derives from it.
 */
using UnityEngine;


    public class HotUpdateUIBase:MonoBehaviour
    {
        
    }

    public class HotUpdateUIPanel : HotUpdateUIBase
    {

    }
