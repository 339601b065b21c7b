// The project's effect life timer: ends an effect when its time is up, or at once.
using UnityEngine;

/// <summary>
/// StartLife(time, pool): after time seconds onEnd is called once and the effect goes away, back to the Pool
/// when pool is true, otherwise it is only deactivated. Without StartLife the effect lives until KillAtOnce.
/// </summary>
public class EffLifeTimer : MonoBehaviour
{
    public System.Action onEnd;

    private float _lifeTime;
    private float _time;
    private bool _running;
    private bool _toPool = true;

    public float LifeTime { get { return _lifeTime; } }

    public void StartLife(float lifeTime, bool toPool)
    {
        _lifeTime = lifeTime;
        _toPool = toPool;
        _time = 0f;
        _running = true;
    }

    void Update()
    {
        if (!_running)
        {
            return;
        }
        _time += Time.deltaTime;
        if (_time >= _lifeTime)
        {
            EndLife();
        }
    }

    public void KillAtOnce()
    {
        EndLife();
    }

    private void EndLife()
    {
        _running = false;
        System.Action end = onEnd;
        onEnd = null;
        if (end != null)
        {
            end();
        }
        if (_toPool)
        {
            Pool.Inst.Destroygo(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
