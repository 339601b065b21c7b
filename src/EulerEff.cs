/*
 * A transform effect whose hooks only forward to TransformEffBase; its two Vector3 fields are not
 * read here, so it behaves like the base.
 */
using UnityEngine;

public class EulerEff : TransformEffBase 
{

    public Vector3 RangeMin;
    public Vector3 RandomMax;

    public EulerEff(TransformEffCtrl ctrl)
        : base(ctrl)
    {

    }

	// Use this for initialization
	public override void Init () 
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
