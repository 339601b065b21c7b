using UnityEngine;

/// <summary>
/// Base of the effect components (NGUIParticle, WaitDestroy): Play and Stop do nothing unless a
/// subclass overrides them.
/// </summary>
public class BaseEffect : MonoBehaviour
{
    public virtual void Play()
    {
    }

    public virtual void Stop()
    {
    }
}
