/*
 * Drives one pooled visual effect. Init links it to the skill data and characters and hides its
 * child. Update counts the time since enable, shows the child after PlayDelay and recycles the
 * object after AliveTime. FxOver stops the particles, plays the hit sound, schedules recycling and
 * can spawn a follow-up effect. OnEnable and ReallyRecycle reset the timing flags, so a pooled
 * instance starts fresh when reused.
 */
using System.Collections.Generic;
using UnityEngine; 

public class FxBase : MonoBehaviour
{
    /// <summary>
    /// A value of -1 means no limit. Any other value recycles the object once the time since enable
    /// reaches it, e.g. 2 recycles it after two seconds.
    /// </summary>
    [SerializeField]
    //粒子存在时间 若为 -1 则无限制
    public float AliveTime;
    [SerializeField]
    //延迟播放
    public float PlayDelay;
    //指定子物体
    public GameObject child;
    public TimerSystem.Timer _timeScript;

    protected float _aliveTiming;

    /// <summary>
    /// 主角
    /// </summary>
    protected PveAIBase _character;

    /// <summary>
    /// 目标
    /// </summary>
    protected PveAIBase _targetChar;

    public PveAIBase TargetChar
    {
        get { return _targetChar; }
    }

    /// <summary> 
    /// 当无绑定时特效是否应该跟随主角移动 
    /// </summary>
    public bool FollowTranslateWhenNoBinding;

    protected Pveskilldata _skillData;

    protected ParticleSystem[] _particleSystems;

    private bool _customHit;
    private bool _cancelBinding;

    public bool CancelBinding
    {
        get { return _cancelBinding; }
    }

    /// <summary>
    /// 为了编辑器里方便引用
    /// </summary>
    public string HasFxHit = string.Empty;

    public List<AudioClip> Audios;
    private bool _havePlayAudios;

    /// <summary>
    /// 动作开始发出时播放声音延迟时间
    /// </summary>
    public float AudioDelayTime;

    /// <summary>
    /// 播放震动
    /// </summary>
    public int ShakeId;

    //绑定的物体
    private GameObject _bindingObj;

    private bool _bPlay;

	// Methods
	private void Start()
	{
        InitFirst();
	}

    private bool _bInitFirst = false;
    private void InitFirst()
    {
        if (_bInitFirst) return;

        // Includes inactive objects, so it finds the systems under the hidden child. Whichever of
        // Start or Init runs first fills the cache, and only once.
        _particleSystems =child.transform.GetComponentsInChildren<ParticleSystem>(true);
        _bInitFirst = true;
    }

	public void Init(int characterId, int skillId, int targetId = 0)
	{
        InitFirst();

		_skillData = XmlsManager.Inst.pveskilldata.getDataById(skillId);

		// 一般的需要有显示控制逻辑（躲地板，躲人 等需要控制显示）
		SetFxDisplay(true);

		_character = PveAIManager.Instance.GetAIBase(characterId);
		_targetChar = PveAIManager.Instance.GetAIBase(targetId);

		SetLocal();

		this.transform.localScale = new Vector3(1f, 1f, 1f);
		
		// The child stays hidden until Update calls Play, once PlayDelay has passed.
		child.SetActive(false);
		_bPlay = false;
		_cancelBinding = false;
        _havePlayAudios = false;
	}

	public void SetLocal()
	{
	}

	public void CalFxPosition(PveAIBase character)
	{
	}

	public bool IsPlay
	{
		get { return _bPlay; }
	}

	/// <summary>
	/// The _bPlay guard makes the child activate only once per Init.
	/// </summary>
	public void Play()
	{
		if(_bPlay)
		{
			return;
		}

		child.SetActive(true);
		_bPlay = true;
	}



    /// <summary>
    /// Pooled objects are enabled again when reused. Clearing the timer drops any recycle still
    /// pending from the previous use.
    /// </summary>
    private void OnEnable()
    {
        _aliveTiming = 0; 
        bFxOver = false;
        if (_timeScript != null)
        {
            _timeScript.Clear();
        }
    }

	private void Update()
	{ 
		_aliveTiming += Time.deltaTime;

        // 延迟播放
        if (_aliveTiming >= PlayDelay)
        {
            Play();
        }

		// 存在持续时间
        if (_aliveTiming >= AliveTime && AliveTime != -1)
		{
            ReallyRecycle();
		}

        // 播放声音
        if (_aliveTiming >= AudioDelayTime)
        {
            PlayAudios();
        }
	}

    bool bFxOver = false;
    /// <summary>
    /// Seconds between FxOver and recycling. They are turned into whole milliseconds, rounded up,
    /// so 1 gives 1000.
    /// </summary>
    public float _disappearTime = 1f;

    public void FxOver()
    {
        // Makes FxOver run only once per use. OnEnable and ReallyRecycle reset the flag.
        if (bFxOver) return;

        PveAudioPlayer.Instance.PlayAtPoint(_skillData.soundhit, this.transform.position);

        if (_particleSystems != null)
        {
            for (int i = 0; i < _particleSystems.Length; i++)
            {
                if (_particleSystems[i] != null)
                {
                    // Stop lets the particles already emitted finish instead of hiding them, which
                    // is why recycling waits _disappearTime.
                    _particleSystems[i].Stop();
                }
            }
        }

        // Both branches store a new timer, so any timer stored earlier is replaced, not reused.
        if (_timeScript == null)
        {
            _timeScript = TimerSystem.Inst.AddTimer(gameObject, Mathf.CeilToInt(_disappearTime * 1000), () =>
            {
                ReallyRecycle();
            });
        }
        else
        {
            _timeScript = TimerSystem.Inst.AddTimer(gameObject, Mathf.CeilToInt(_disappearTime * 1000), () =>
            {
                ReallyRecycle();
            });
        }

        // Spawns the named follow-up effect with the same owner and skill. Without a target the
        // default target id is passed.
        if (_character != null && !string.IsNullOrEmpty(HasFxHit))
        {
            //使其自动生成便于跟踪的FxHit
            GameObject tempFx = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, HasFxHit, this.transform.position, this.transform.rotation);
            FxBase fxHit = tempFx.GetComponent<FxBase>();
            fxHit.Init(_character.FightData.ownerID, _skillData.id, _targetChar != null ? _targetChar.FightData.ownerID : 0);
        }

        bFxOver = true;
    }


	// 真正的回收
    public void ReallyRecycle()
	{
        Pool.Inst.Destroygo(this.gameObject);
        _aliveTiming = 0;
        bFxOver = false;
	}

	/// <summary>
	/// Detaches the effect from its parent so it stays in world space, and reports that through
	/// CancelBinding.
	/// </summary>
	public void NotifyShot()
	{
        transform.parent = null;
		_cancelBinding = true;

	}

	public void SetFxDisplay(bool bActive)
	{
		if (_particleSystems != null)
		{
			for (int i = 0; i < _particleSystems.Length; i++)
			{
				if (_particleSystems[i] != null)
				{
					_particleSystems[i].gameObject.SetActive(bActive);
				}
			}
		}
	}

    /// <summary>
    /// Only records, once per Init, that audio was handled. No clip is played here.
    /// </summary>
    public void PlayAudios()
    {
        if (_havePlayAudios)
        {
            return;
        }
        _havePlayAudios = true;
    }


}
