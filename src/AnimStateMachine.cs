/*
 * Hashes the Animator parameter and tag names once, and AnimParameter's constructor triggers that
 * so every parameter set has them ready. AnimatorStateMachine finds its Animator in Awake.
 * ModifyAnimatorState records the previous int type, stores the new state's name and int value,
 * and cross-fades to the state named after the enum value. CheckCurAnimation reports which listed
 * state the Animator is playing. DragonParabola bends a missile path along a given angle with
 * growing gravity until it lands.
 */
using UnityEngine;

public static class AnimHash
{
	/// 动画状态
    public static int TypeId;
	/// 动画平滑速度
    public static int SpeedId;
	/// speed==0等效pause
    public static int PauseId;
	/// 二级状态
    public static int SubTypeId;
	/// 动画状态角速度
    public static int AgularSpeedId;
	
    public static int TriggerId;
 
    private static bool isInit = false;
 
    public static void Initialize()
    {
        // The guard makes repeated calls cheap, which matters because every AnimParameter
        // constructor calls this.
        if (isInit)
            return;
        isInit = true;
        TypeId = Animator.StringToHash("Type");
        SpeedId = Animator.StringToHash("Speed");
        PauseId = Animator.StringToHash("Pause");
        SubTypeId = Animator.StringToHash("SubType");
        AgularSpeedId = Animator.StringToHash("AngularSpeed");
        TriggerId = Animator.StringToHash("Trigger");
 
        TagHash.Initialize();
    }

    public static class TagHash
    {
        public static int IdleId;
        public static int RunId;
        public static int AttackId;
        public static int ReloadId;
 
        private static bool isInit = false;
 
        public static void Initialize()
        {
            if (isInit)
                return;
            isInit = true;
            IdleId = Animator.StringToHash("Idle");
            RunId = Animator.StringToHash("Run");
            AttackId = Animator.StringToHash("Attack");
            ReloadId = Animator.StringToHash("Reload");        
        }
    }        
}

[System.Serializable]
public class AnimParameter
{
	public Animator animator;
	//切换状态
	public bool pause;
	public int animType;
	public int subType;
	public float speed;
	public float agularSpeed;
	//切换状态
	[System.NonSerialized]
	public float speedDampTime = 0.1f;
	[System.NonSerialized]
	public float agularSpeedDampTime = 0.1f;
	public AnimParameter ()
	{
		AnimHash.Initialize();
	}

	//不考虑动画过程
	public void ForcedReset ()
	{
        // Sets the stored values directly and touches no Animator, so any blend in progress is
        // ignored.
        pause = false;
        animType = 0;
        subType = 0;
        speed = 0;
        agularSpeed = 0;
    }
}

public abstract class AnimatorStateMachine : MonoBehaviour
{
	protected Transform self;

	[HideInInspector]
	
	public int preAnimType;
	[HideInInspector]
	public Animator animator;//动画组件
	public AnimParameter param = new AnimParameter ();//控制动画参数

	virtual public string curAnimType { get; set; }//当前正在播放的动画状态
    virtual public string runAnimType { get; set; }//动画播放到动画状态


	protected virtual void Awake ()
	{
		self = transform;
		// param.animator is filled only on this path, when no Animator was assigned beforehand.
		if (animator == null) {
			animator = GetComponent<Animator> ();
			param.animator = animator;
		}
		
	}
    virtual public void UpdateParameter()
    {

    }
    protected virtual void ModifyAnimatorState(System.Enum state, System.Type type, string other, float transitionDuration)
    {
        if (animator == null)
            return;
        preAnimType = param.animType;
        curAnimType = state.ToString();
        // Parsing needs state to be a member of type, or Enum.Parse throws. The cast needs an
        // int-backed enum. Example: state Run with other "_1" stores Run's number and cross-fades
        // to "Run_1".
        param.animType = (int)System.Enum.Parse(type, state.ToString());
        animator.CrossFade(string.Format("{0}{1}", state, other), transitionDuration);
    }
    //判断当前动画
    protected virtual void CheckCurAnimation(string[] enums, AnimatorStateInfo stateInfo)
    {
        if (enums == null)
            return;
        // Every name is tested, so a later match overwrites an earlier one. With no match,
        // runAnimType keeps its old value.
        for (int i = 0, imax = enums.Length; i < imax; ++i)
        {
            if (stateInfo.IsName(enums[i]))
            {
                runAnimType = enums[i];
            }
        }
    }
}


[System.Serializable]
public class DragonParabola : MissileParabola
{
	private float _time;
	private Vector3 _angle = Vector3.zero;
	public void AddForce(Vector3 velocity, float radius, bool groundspring, Vector3 angle)
	{
		base.AddForce (velocity,radius,groundspring);
		this._angle = angle;
		// Set after base.AddForce so these values are the ones in effect once the call returns.
		touchCount = 1;
		gravity = 8f;
	}
	public override Vector3 GetDeltaVelocity (Vector3 position)
	{
		base.GetDeltaVelocity (position);
		var result = direction;
		_time += Time.deltaTime;
		if (!ground) {
			// Between 0.02 s and 3 s of accumulated time, gravity grows by 5 per second; from 8 it
			// is about 13 after one second. direction bends further along _angle each frame, and
			// the returned step is direction times the frame time, or zero on the ground.
			if(_time >= 0.02f && _time<=3){
				gravity += 5f*Time.deltaTime;
				direction += _angle*gravity*Time.deltaTime;
			}
			result = direction * Time.deltaTime;
		} else {
			result = Vector3.zero;
		}
		return result;
	}
}
