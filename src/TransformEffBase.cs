/*
 * Base class for transform effects; TransformEffCtrl steps each effect every frame through Update,
 * which calls Logic. The constructor calls the virtual Init, which copies _ctrl.Trans, so
 * _transform is null unless the control's Start has already run.
 */
using UnityEngine;

public class TransformEffBase
{
    public float Speed = 0;
    protected Transform _transform;
    protected TransformEffCtrl _ctrl;
    public bool AwakePlay = true;
    public TransformEffBase(TransformEffCtrl ctrl)
    {
        _ctrl = ctrl;
        Init();
    }
    // Use this for initialization
    public virtual void Init()
    {
        _transform = _ctrl.Trans;
    }
    public virtual void Reset()
    {

    }
    public virtual void Update()
    {
        Logic();
    }
    public virtual void Logic()
    {

    }

    public virtual void End()
    {

    }
}
