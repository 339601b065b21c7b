/*
 * A second tip system that shares TipSystem's display logic and the same TipQueue. Its Awake
 * records the latest instance as Inst.
 */
using UnityEngine;

public class TipSubSystem : TipSystem
{
    private static TipSubSystem mInst;
    public static TipSubSystem Inst //单例
    {
        get { return mInst; }
    }

    void Awake()
    {
        mInst = this;
    }
}
