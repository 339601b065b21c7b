/*
 * A transform effect with no fields of its own; its overrides only call the base, so each frame it
 * runs the empty base Logic.
 */
using UnityEngine;

public class RotateEff : TransformEffBase
{
    

    public RotateEff(TransformEffCtrl ctrl)
        : base(ctrl)
    {

    }

    // Use this for initialization
    public override void Init()
    {
        base.Init();
    }
    public override void Reset()
    {
        base.Reset();
    }
    public override void Logic()
    {
        base.Logic();
    }
    public override void End()
    {
        base.End();
    }
}
