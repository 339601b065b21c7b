/*
 * Buff that grows the target drone's model to five times its size, then shrinks it back when the
 * buff ends. Init boosts the model's particle sizes and speeds, starting from cached original
 * values. UpdateBehaviour runs ChangeBigger, the base timer and ChangeSmaller in turn. Finish does
 * not end the buff itself: it restores the particles and starts the shrink, and ChangeSmaller
 * calls the base Finish, which sets IsOver, once the scale is back at 1.
 */
using UnityEngine;
using Combat.Controller;
using Combat.Game;

/// <summary>
/// 无人机尺寸variant buff
/// </summary>
public class UavBuffBigger : UavBuffBase
{
    float _scaleOffset;
    /// <summary>
    /// Seconds for a full change between scale 1 and _maxSize, in either direction.
    /// </summary>
    private float _changeTime = 2f;
    private float _maxSize = 5f;
    Transform _trans;
    bool _bigger;
    bool _smaller;

    /// <summary>
    /// Original particle start sizes and speeds, shared by all instances and indexed by particle
    /// slot; a zero entry means the value is not yet recorded. Each application resets from these
    /// before multiplying, so the boost never compounds: a cached size of 0.4 always becomes 2.
    /// </summary>
    public static float[] _initSize;
    public static float[] _initFxSpeed;

    UavModelManager model_x;

    public UavBuffBigger()
        : base()
    {
        
    }

    public override void Init(int id, Uavbuffdata buff, object obj, bool isMonster = false)
    {
        base.Init(id, buff,obj,isMonster);
        // SetContainer has already finished the buff when the target is missing.
        if (Container == null)
        {
            return;
        }
        _trans = (Container.uav as UavController).Model.transform;
        model_x = (_trans).GetComponent<UavModelManager>();
        _bigger = true;

        // Grown to fit the largest model seen so far; Array.Resize also creates the array when it
        // is null.
        if (_initSize == null || _initSize.Length < model_x.PenSheQi.Length)
        {
            System.Array.Resize(ref _initSize, model_x.PenSheQi.Length);
        }

        for (int i = 0; i < model_x.PenSheQi.Length; i++)
        {
            if (_initSize[i] == 0)
                _initSize[i] = model_x.PenSheQi[i].GetComponent<ParticleSystem>().startSize;

            model_x.PenSheQi[i].GetComponent<ParticleSystem>().startSize = _initSize[i];
            model_x.PenSheQi[i].GetComponent<ParticleSystem>().startSize *= _maxSize ;
        }

        if (_initFxSpeed == null || _initFxSpeed.Length < model_x.Weiqi.Length)
        {
            System.Array.Resize(ref _initFxSpeed, model_x.Weiqi.Length);
        }
        for (int i = 0; i < model_x.Weiqi.Length; i++)
        {
            if (_initFxSpeed[i] == 0)
                _initFxSpeed[i] = model_x.Weiqi[i].GetComponent<ParticleSystem>().startSpeed;
            model_x.Weiqi[i].GetComponent<ParticleSystem>().startSpeed = _initFxSpeed[i];
            model_x.Weiqi[i].GetComponent<ParticleSystem>().startSpeed *= _maxSize;

        }
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    public override void FxInit()
    {
        _isOver = false;
        for (int i = 0; i < BuffData.buffFx.Length; i++)
        {
            Effectconfig fxData = XmlsManager.Inst.EffectConfigData.GetDataByID(BuffData.buffFx[i]);
            if (fxData == null) continue;
            if (BuffData.buffTarget == 1)
            {
                BuffFxs[i] = EffectManagerForBattle._Instane.AddEffToPosDelay(fxData.effectname, _pos, Vector3.forward, false, 0);
            }
            else if (!string.IsNullOrEmpty(fxData.bonename) && fxData.bonename != "0")
            {
                GameObject bone = GTool.FindGobjInDescendant(Container.gameObject, fxData.bonename);
                BuffFxs[i] = EffectManagerForBattle._Instane.AddEffToGobjDelay(fxData.effectname, bone, GTool.Float2Vector3(fxData.offset), GTool.Float2Vector3(fxData.rotation), false, 0);
            }
            else
            {
                // Attaches to the model, then re-parents the effect to the UavController's
                // transform, which this class does not scale. No downward offset is applied,
                // unlike the base.
                BuffFxs[i] = EffectManagerForBattle._Instane.AddEffToGobjDelay(fxData.effectname, (Container.uav as UavController).Model.gameObject, GTool.Float2Vector3(fxData.offset), GTool.Float2Vector3(fxData.rotation), false, 0);
                BuffFxs[i].transform.parent = (Container.uav as UavController).transform;
            }
        }
    }

    public override void UpdateBehaviour()
    {
        if (!_hasInit || _isOver)
            return;

        if (_bigger)
        {
            ChangeBigger();
        }

        _time += Time.deltaTime;
        if (_time >= _triggerTime)
        {
            Trigger();
        }
        if (_time >= _finishTime && _duration >= 0)
        {
            Finish();
        }
        if (_smaller)
        {
            ChangeSmaller();
        }

        // A deactivated drone ends the buff at once through the base Finish, without the shrink or
        // the particle restore.
        if (Container != null && !(Container.uav as UavController).gameObject.activeSelf)
        {
            base.Finish();
        }
    }

    public override void Finish()
    {
        // model_x is null when Init returned early, so there is nothing to restore.
        if (model_x == null)
        {
            base.Finish();
            return;
        }
        for (int i = 0; i < model_x.PenSheQi.Length; i++)
        {
            model_x.PenSheQi[i].GetComponent<ParticleSystem>().startSize = _initSize[i];
        }
        UavModelManager model = (_trans).GetComponent<UavModelManager>();
        for (int i = 0; i < model.Weiqi.Length; i++)
        {
            model.Weiqi[i].GetComponent<ParticleSystem>().startSpeed = _initFxSpeed[i];
        }
        _smaller = true;
    }

    void ChangeBigger()
    {
        if (_trans.localScale.x < _maxSize)
        {
            // Grows by (5 - 1) / 2 = 2 units per second of deltaTime, so going from 1 to 5 takes
            // about 2 seconds; localScale.x stands for the uniform scale. On reaching the limit,
            // the scale is clamped and the buff effects stop.
            _scaleOffset = (_maxSize-1) / _changeTime * Time.deltaTime;
            _trans.localScale = Vector3.one * (_scaleOffset + _trans.localScale.x);
        }
        else
        {
            _trans.localScale = Vector3.one * _maxSize;
            _bigger = false;
            FxOver();
        }
    }

    void ChangeSmaller()
    {
        if (_trans.localScale.x > 1)
        {
            // Shrinks at the same 2 units per second; at or below 1, the scale snaps to
            // Vector3.one and the buff ends through the base Finish.
            _scaleOffset = (_maxSize - 1) / _changeTime * Time.deltaTime;
            _trans.localScale = Vector3.one * (_trans.localScale.x - _scaleOffset);
        }
        else
        {
            _trans.localScale = Vector3.one;
            _smaller = false;
            base.Finish();
        }
    }
}
