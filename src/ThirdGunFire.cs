/*
 * Shows a muzzle effect parented under this object and hides it after dur seconds. Show by path
 * loads the prefab once into a static field shared by all instances, so later calls with a
 * different path still use the first prefab. Each component creates its instance on first use and
 * reuses it after that.
 */
using UnityEngine;

public class ThirdGunFire : MonoBehaviour
{

    [System.NonSerialized]
    public GameObject self;

    GameObject _effect;

    float dur;

    float timeShow = 0.0f;

    void Update()
    {
        timeShow += Time.deltaTime;
        // The timer keeps counting while the effect is hidden; Show resets it, so each shot stays
        // visible for the full dur.
        if (timeShow >= dur && _effect != null)
        {
            _effect.SetActive(false);
            timeShow = 0;
        }
    }

    /// <summary>
    /// 已经处理过muzzle了 
    /// </summary>
    /// <param name="effect"></param>
    /// <param name="dur"></param>
    public void Show(GameObject effect, float dur)
    {
        if (self == null)
        {
            self = base.gameObject;
        }
        _effect = effect;
        _effect.transform.parent = transform;
        ExpandTools.Reset(_effect.transform);
        _effect.SetActive(true);
        timeShow = 0;
        this.dur = dur;
    }

    static Object muzzle_t = null;

    public void Show(string gunfirePath, float dur)
    {
        if (self == null)
        {
            self = base.gameObject;
        }
        if (_effect == null)
        {
            if (muzzle_t == null)
                muzzle_t = Resources.Load(gunfirePath);
            _effect = Object.Instantiate(muzzle_t) as GameObject;
        }
        Show(_effect, dur);
    }
}
