/*
 * Serializable timing settings and runtime state for one weapon effect. It holds the configured
 * DelayTime and LifeTime, runtime countdown copies of both, and the Active and Playing flags that
 * WeaponEffectItem drives. Init copies the configured times into the countdowns and clears both
 * flags; WeaponEffectItem calls it at start, on disable and when a lifetime runs out.
 */
using System;
using UnityEngine;

[System.Serializable]
public class WeaponEffectShowData
{
    public WeaponEffectShowType ShowType;
    public GameObject Effect;

    //特效是否被激活
    private bool _active;

    //延迟多少时间出现
    public float DelayTime;

    [NonSerialized]
    private float _realDelayTime;

    //特效是否在播放
    private bool _playing;

    //特效持续存在时间，如果为负值则永久存在
    [NonSerialized]
    private float _realLifeTime;
    /// <summary>
    /// A zero or negative value means no timed hide. Init copies this into the countdown as is,
    /// without clamping.
    /// </summary>
    public float LifeTime = -1.0f;

    public bool Active
    {
        get { return _active; }
        set { _active = value; }
    }

    public float RealDelayTime
    {
        get { return _realDelayTime; }
        // Clamping at 0 makes a countdown stop exactly at 0, which is the value
        // WeaponEffectItem.Update tests for.
        set
        {
            _realDelayTime = value;
            if (_realDelayTime < 0)
            {
                _realDelayTime = 0;
            }
        }
    }

    public bool Playing
    {
        get { return _playing; }
        set { _playing = value; }
    }

    public float RealLifeTime
    {
        get { return _realLifeTime; }
        set
        {
            _realLifeTime = value;
            if (_realLifeTime < 0)
            {
                _realLifeTime = 0;
            }
        }
    }

    public void Init()
    {
        _realDelayTime = DelayTime;
        _realLifeTime = LifeTime;
        _playing = false;
        _active = false;
    }

}
