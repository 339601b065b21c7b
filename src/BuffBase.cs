/*
 * Timed effect attached to a PveAIBase. Init loads the buff's data, converts its millisecond times
 * to seconds, finds the target and parents itself under the target's BuffManager. It then spawns
 * its effect, adds itself to the buff list and starts. It triggers once at start and again after
 * each interval, and Over removes the effect, the list entry and its own GameObject.
 */
using UnityEngine;

public class BuffBase : MonoBehaviour
{
    protected PveAIBase BaseAI;
    private BuffType _type;

    protected float _duration = 0;
    protected float _interval = 0;

    protected bool _hasInit = false;

    protected bool _end = false;

    public Buffdata BuffData;

    protected int _skillId;

    protected GameObject BuffFx;

    public PveAIBase Container;

    private float _runTime = 0;
    private float _triggerTime = 0;
    private float _finishTime = 0;

    public BuffType Type {
        get { 
            return _type;
        }
    }

    public virtual void Init(int buffId, int targetId, int skillId)
    {
        BuffData = XmlsManager.Inst.buffdata.getDataById(buffId);
        _type = (BuffType)BuffData.type;
        // Data times are in milliseconds: a duration of 5000 gives 5 s, and an interval of 1000
        // gives one trigger per second.
        _duration = BuffData.duration / 1000f;
        _interval = BuffData.triggerInterval / 1000f;
        _skillId = skillId;

        _hasInit = true;

        Container = PveAIManager.Instance.GetAIBase(targetId, FightTeam.None);
        
        transform.parent = Container.BuffManager.transform;

        FxInit();
        Container.BuffManager.BuffList.AddBuff(this);

        BuffStart();
    }


    protected virtual void BuffStart()
    {
        _runTime = Time.time;
        _finishTime = Time.time + _duration;
        _triggerTime = Time.time + _interval;

        Trigger();
    }
    
    public virtual void Update()
    {
        if (!_hasInit || _end)
            return;

        // _runTime starts at Time.time and advances by frame time, so it tracks the clock the
        // deadlines were set against. At most one trigger fires per frame, and an interval of 0
        // triggers every frame.
        _runTime += Time.deltaTime;
        if (_runTime >= _triggerTime)
        {
            Trigger();
            _triggerTime += _interval;
        }

        // A negative duration never ends on its own.
        if (_runTime >= _finishTime && _duration >= 0)
        {
            Over();
        }
    }
    
    public virtual void FxInit()
    {
        Resourcedata res = XmlsManager.Inst.resourcedata.getDataById(BuffData.buffFx);
        BuffFx = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT,
            res.resName, Vector3.zero, Quaternion.identity);
        BuffFx.transform.parent = Container.transform;
        BuffFx.transform.localScale = Vector3.one;
        BuffFx.transform.localPosition = Vector3.zero;
    }

    protected virtual void FxOver()
    {
        Pool.Inst.Destroygo(BuffFx);
    }

    /// <summary>
    /// Sets _end first so Update stops before the object is destroyed at the end of the frame.
    /// </summary>
    public virtual void Over()
    {
        _end = true;
        FxOver();
        Container.BuffManager.BuffList.RemoveBuff(this);
        Destroy(this.gameObject);
    }

    public virtual void Trigger()
    {

    }
}
