/*
 * A [Serializable] transform effect with a Vector2 Range; every override only calls the base, so
 * Update reaches the base Logic, which does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class TranslateEff: TransformEffBase
{
    public Vector2 Range;
    public TranslateEff(TransformEffCtrl ctrl)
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
    public override void Update()
    {
        base.Update();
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
