using UnityEngine;
using System;
using System.Collections.Generic;
using Fighting;

[RequireComponent(typeof(CharacterController))]
[ExecuteInEditMode]
public class FightMotor : MonoBehaviour
{
    public bool canControl = true;

	// The gameobject of main camera
    [NonSerialized]
    public	GameObject mainCamera;


    [NonSerialized]
    public	bool Walking;//走路

    [NonSerialized]
    public	bool Crouching;//蹲下

    [HideInInspector]
    public CharacterController controller;
    protected Transform tr;

    protected float standartHeight;//正常时角色的高度
    protected float centerY;//初始时CharacterController的中心的Y值

    //人物控制器
    [NonSerialized]
    public	bool inputJump;
    [NonSerialized]
    public	bool inputCrouch;
    protected bool canStand = true;
    protected bool canStandCrouch = true;

    protected bool previousGrounded = false;

    public FightMovement movement = new FightMovement();
    public FightJumping jumping = new FightJumping();

    protected Vector3 lastGroundNormal = Vector3.zero;
    protected Vector3 wallNormal;

    [HideInInspector]
    public bool grounded = true;

    #region 对象构造


    protected virtual void Awake()
    {
        tr = transform;
    }

    protected virtual void OnEnable()
    {
        if (controller == null)
        {
            controller = GetComponent<CharacterController>();
        }

        controller.enabled = true;

        //记录模型的一些初始位置
        standartHeight = controller.height;
        centerY = controller.center.y;
    }

    protected virtual void OnDisable()
    {
        controller.enabled = false;
    }


    protected virtual void Update()
    {
        if (controller == null)
            return;

        UpdateFunction();

        Crouch();
        OffRunning();


        if (Vector3.Distance(this.movement.Velocity, (new Vector3(0, this.movement.Velocity.y, 0))) > 0.01f && !this.Walking)
        {
            this.Walking = true;
        }
        else if (this.Walking)
        {
            this.Walking = false;
        }




        //下蹲动画处理
        if (!Crouching && controller.height < standartHeight - 0.01f)
        {
            controller.height = Mathf.Lerp(controller.height, standartHeight, Time.deltaTime / movement.crouchSmooth);
            controller.center = new Vector3(controller.center.x, Mathf.Lerp(controller.center.y, centerY, Time.deltaTime / movement.crouchSmooth), controller.center.z);
        }

        //因跳跃造成悬空时，将台阶高度设置为0
        if (jumping.jumping)
        {
            controller.stepOffset = 0;
        }
        else
        {
            controller.stepOffset = 0.5f;
        }
    }


    #endregion

    /*
 * control
 */
    #region control
    public virtual Vector3 inputMoveDirection
    {
        get
        {
            return mInputMoveDir;
        }
        set
        {
            mInputMoveDir = value;
        }
    }

    public virtual Vector3 touchDirection
    {
        get
        {
            return mTouchDir;
        }
        set
        {
            mTouchDir = value;
        }
    }

    public virtual Vector3 groundNormal
    {
        get
        {
            return mGroundNor;
        }
        set
        {
            mGroundNor = value;
        }
    }

    protected Vector3 mInputMoveDir = Vector3.zero;
    protected Vector3 mTouchDir = Vector3.zero;
    protected Vector3 mGroundNor = Vector3.zero;

    /// <summary>
    /// 撞到物体时将touchDir记录为映射在物体平面上后的方向
    /// </summary>
    /// <param name="hit"></param>
    protected virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (controller.collisionFlags == (CollisionFlags.Sides | CollisionFlags.Below) || controller.collisionFlags == CollisionFlags.CollidedSides)
        {
            if (hit.normal.y <= 0)
            {
                if (inputMoveDirection.magnitude > 0)
                {
                    wallNormal = hit.normal;

                }
            }
        }

        if (hit.normal.y > 0)
        {
            if (hit.normal.y > groundNormal.y)
            {
                if (hit.moveDirection.y < 0)
                {
                    if ((hit.point - movement.lastHitPoint).sqrMagnitude > 0.001f || lastGroundNormal == Vector3.zero)
                    {
                        groundNormal = hit.normal;
                    }
                    else
                    {
                        groundNormal = lastGroundNormal;
                    }

                    movement.hitPoint = hit.point;
                }
            }
        }
    }
    #endregion



    #region motor

    protected virtual void UpdateFunction()
    {
        // We copy the actual velocity into a temporary variable that we can manipulate.
        Vector3 velocity = movement.Velocity;

        //加速度与方向
        velocity = ApplyInputVelocityChange(velocity);

        // Apply gravity and jumping force
        if (movement.enableGravity)
        {
            if (Crouching && inputJump)
                return;

            velocity = ApplyGravityAndJumping(velocity);
        }


        //将最终求得速度数值的运动，发送到CharacterController
        Vector3 oldHVelocity = tr.position;
        Vector3 moveDistance = velocity * Time.deltaTime;
        groundNormal = Vector3.zero;
        wallNormal = Vector3.up * -1000;
        movement.collisionFlags = controller.Move(moveDistance);
        movement.lastHitPoint = movement.hitPoint;

        lastGroundNormal = groundNormal;

        //获取角色当前180°面向方向的速度
        Vector3 hVelocity = new Vector3(velocity.x, 0, velocity.z);
        //上面的控制器速度经物理效果转换后得到角色的实际速度
        if (Time.deltaTime > 0f)
            movement.Velocity = (tr.position - oldHVelocity) / Time.deltaTime;

        //得到每秒偏移量
        movement.vSimple = movement.Velocity;

        Vector3 oldHVelocity2 = new Vector3(movement.Velocity.x, 0, movement.Velocity.z);

        //如果Input速度为0，给予当前Velocity一个平面上的衰减。
        if (hVelocity == Vector3.zero)
        {
            movement.Velocity = new Vector3(0, movement.Velocity.y, 0);
        }
        else
        {
            float hSpeed = Vector3.Dot(oldHVelocity2, hVelocity) / (hVelocity).sqrMagnitude;
            movement.Velocity = hVelocity * Mathf.Clamp01(hSpeed) + movement.Velocity.y * Vector3.up;
        }

        if (movement.Velocity.y < velocity.y - 0.001f)
        {
            if (movement.Velocity.y < 0)
            {
                movement.Velocity = new Vector3(movement.Velocity.x, velocity.y, movement.Velocity.z);
            }

        }
        //状态控制
        //如果是刚离地
        if (grounded && !IsGroundedTest())
        {
            grounded = false;
        }

        //如果是刚着地
        if (!grounded && IsGroundedTest())
        {
            grounded = true;
            jumping.jumping = false;
        }
    }
    #endregion


        
    /*
* OffRunning
*/
    #region RunningCheck
    void OffRunning()
    {
        this.Walking = false;
        if (Crouching) return;
        movement.maxForwardSpeed = movement.walkSpeed;
        movement.maxSidewaysSpeed = movement.walkSpeed;
        movement.maxBackwardsSpeed = movement.walkSpeed;
        this.jumping.extraHeight = jumping.baseHeight;
    }
    #endregion


    /*
    * grounded functions
    */
    #region IsGrounded

    protected virtual bool IsGroundedTest()
    {
        return (groundNormal.y > 0.01f);
    }
    #endregion

    /*
    * Crouching
    */
    #region Crouching

    //角色下蹲控制
    protected void Crouch()
    {
        CharacterController _controller = controller;  //角色的控制器 
        Vector3 pos = transform.position; //角色的位置
        RaycastHit hitinfo;
        //角色的下蹲控制状态
        if (canStand)
        {
            if (inputCrouch)
            {
                Crouching = true;
            }
            else
            {
                Crouching = false;
            }
        }

        //射线检测角色头部上方与头顶的距离, 如果检测到的距离大于正常时角色的高度
        if (!Physics.SphereCast(pos, _controller.radius, transform.up, out hitinfo, standartHeight))
        {
            //角色在正常的情况下可以站起来
            if (inputJump && Crouching)
            {
                Crouching = false;
            }//角色在站起来之后才可以下蹲
            if (Crouching)
            {
                canStand = true;
            }
            canStandCrouch = true;
        }//若下蹲之后，上方障碍物阻挡其站起来
        else
        {
            if (Crouching)  //若下蹲状态为按下
            {
                canStand = false; //人已经下蹲 则不能站起来

            }
            canStandCrouch = false;
        }
        //当人物下蹲时，让physical控制器变小
        if (Crouching)
        {
            //如果角色下蹲动作已经完成
            if (_controller.height < movement.crouchHeight + 0.01f && _controller.height > movement.crouchHeight - 0.01f)
            {
                return;
            }

            //下蹲过程
            _controller.height = Mathf.Lerp(_controller.height, movement.crouchHeight, Time.deltaTime / movement.crouchSmooth);
            _controller.center = new Vector3(_controller.center.x, Mathf.Lerp(_controller.center.y, movement.crouchHeight / 2f, Time.deltaTime / movement.crouchSmooth), _controller.center.z);
            movement.maxForwardSpeed = movement.CrouchSpeed;
            movement.maxSidewaysSpeed = movement.CrouchSpeed;
            movement.maxBackwardsSpeed = movement.CrouchSpeed;
        }
    }

    #endregion

    /*
    * movement stuff
    */

    #region movement
    protected Vector3 ApplyInputVelocityChange(Vector3 velocity)
    {
        //如果不能控制
        if (!canControl)
            inputMoveDirection = Vector3.zero;

        //设置速度与方向，以地面倾斜作衰减
        Vector3 desiredVelocity = GetDesiredHorizontalVelocity();

        //地面
        if (grounded)
        {
            //以地面倾斜作衰减。
            desiredVelocity = AdjustGroundVelocityToNormal(desiredVelocity, groundNormal);
            //停止时横向速度衰减。
            if (inputMoveDirection == Vector3.zero)
            {
                velocity = new Vector3(0, velocity.y, 0);
            }
        }
        else
        {
            //空中不给予速度
            velocity = new Vector3(velocity.x, 0, velocity.z);
        }

        //如果地面或者空中，应用相应的加速度。
        float maxAcc = GetMaxAcceleration(grounded) * Time.deltaTime;
        Vector3 ACC = desiredVelocity - velocity;

        //删除超过加速度的值
        if (ACC.sqrMagnitude > maxAcc * maxAcc)
        {
            ACC = ACC.normalized * maxAcc;
        }

        //加速度加到速度值上
        if (canControl)
        {
            velocity += ACC;
        }
        //当能够控制和地面或者空中时，修改速度Y
        if (grounded)
        {
            velocity = new Vector3(velocity.x, Mathf.Min(velocity.y, 0), velocity.z);
        }

        return velocity;
    }

    /*
    * 
    * 设置速度
    * 考虑坡度问题
    * 考虑跳跃移动后的坡度平面问题
    */
    protected Vector3 GetDesiredHorizontalVelocity()
    {
        //根据状态设置方向
        Vector3 desiredLocalDirection = JumpingMoveDirection();
        Vector3 hsp;
        //移动向量（方向和速度信息）的取得
        //从world方向到local方向
        hsp = tr.InverseTransformDirection(desiredLocalDirection);

        //处理撞墙下滑的情况
        if (wallNormal.y != -1000)
        {
            float speed = hsp.magnitude;
            Vector3 newDir = Vector3.Cross(Vector3.up, wallNormal);
            newDir = newDir.normalized * speed * (Vector3.Angle(desiredLocalDirection, newDir) > 90 ? -1 : 1);
            hsp = tr.InverseTransformDirection(newDir);
        }


        //上处将得到的方向与速度进行转换
        float maxSpeed = MaxSpeedInDirection(hsp);


        return tr.TransformDirection(hsp * maxSpeed);
    }

    /*
    *根据是否着陆给与相应的最大加速度
    */
    protected float GetMaxAcceleration(bool grounded)
    {
        if (grounded)
            return movement.maxGroundAcceleration;
        else
            return movement.maxGroundAcceleration;
    }

    /*
    *把速度依照状态设置
    */
    protected float MaxSpeedInDirection(Vector3 desiredMovementDirection)
    {
        if (desiredMovementDirection == Vector3.zero)
            return 0;
        else
        {
            float zAxisEllipseMultiplier = (desiredMovementDirection.z > 0 ? movement.maxForwardSpeed : movement.maxBackwardsSpeed) / movement.maxSidewaysSpeed;
            Vector3 _desiredMovementDirection = new Vector3(desiredMovementDirection.x, 0, desiredMovementDirection.z / zAxisEllipseMultiplier).normalized;
            float temp = new Vector3(_desiredMovementDirection.x, 0, _desiredMovementDirection.z * zAxisEllipseMultiplier).magnitude * movement.maxSidewaysSpeed;
            return temp;
        }
    }

    /*
    *设置移动速度按照法线的方向改变
    */
    protected Vector3 AdjustGroundVelocityToNormal(Vector3 hVelocity, Vector3 groundNormal)
    {
        Vector3 sideways = Vector3.Cross(Vector3.up, hVelocity);
        return Vector3.Cross(sideways, groundNormal).normalized * hVelocity.magnitude;
    }
    #endregion

    /*
    * Gravity and jumping
    */

    #region GravityAndJumping

    protected Vector3 ApplyGravityAndJumping(Vector3 velocity)
    {
        //判断是不是在地面如果在地面则单纯的给与y轴向下A=15m/s方向的速度
        if (grounded)
        {
            velocity = new Vector3(velocity.x, Mathf.Min(0, velocity.y) - movement.gravity * Time.deltaTime, velocity.z);
        }
        else
        {
            velocity = new Vector3(velocity.x, movement.Velocity.y - movement.gravity * Time.deltaTime, velocity.z);

            velocity = new Vector3(velocity.x, Mathf.Max(velocity.y, -movement.maxFallSpeed), velocity.z);
        }

        if (grounded)
        {
            if (jumping.enabled && canControl)
            {
                if (inputJump)
                {
                    grounded = false;
                    inputJump = false;
                    jumping.jumping = true;
                    jumping.jumpDir = Vector3.up;
                    jumping.jumpHorDir = inputMoveDirection;
                    velocity.y = 0;
                    if (VRManager._Mode != EVRMode.Normal)
                    {
                        movement.gravity = 5.5f;
                    }
                    velocity += jumping.jumpDir * CalculateJumpVerticalSpeed(jumping.baseHeight);
                }
            }
        }

        return velocity;
    }
    #endregion

    #region JumpingMoveDirection
    protected Vector3 JumpingMoveDirection()
    {
        Vector3 moveDirection = inputMoveDirection;
        if (jumping.jumping)
        {
            Vector3 airMove = inputMoveDirection * GameOption.Inst.jumpweaken;
            float angle = Vector3.Angle(jumping.jumpHorDir, inputMoveDirection);
            float Vsp = jumping.jumpHorDir.magnitude;
            if (angle > 170)
            {
                moveDirection = jumping.jumpHorDir * -1 * GameOption.Inst.jumpweaken;
            }
            else if (angle > 1)
            {
                moveDirection = jumping.jumpHorDir + airMove;
            }
            moveDirection = moveDirection.normalized * Vsp;

        }
        return moveDirection;
    }
    #endregion

    /*
    * calculate jumping
    */

    #region CalculateJumping
    protected float CalculateJumpVerticalSpeed(float targetJumpHeight)
    {
        return Mathf.Sqrt(2 * targetJumpHeight * movement.gravity);
    }
    #endregion
}


[Serializable]
public class FightMovement
{
    [NonSerialized]
    public	CollisionFlags collisionFlags;

    // Does this script currently respect gravity?
    public  bool enableGravity = true;

    [NonSerialized]
    private	Vector3 velocity;
    public Vector3 vSimple;

    [HideInInspector]
    public	float maxForwardSpeed = 10.0F;
    [HideInInspector]
    public	float maxSidewaysSpeed = 10.0f;
    [HideInInspector]
    public	float maxBackwardsSpeed = 10.0f;

    public	AnimationCurve slopeSpeedMultiplier = new AnimationCurve(new Keyframe(-90, 1), new Keyframe(0, 1), new Keyframe(90, 0));
    [NonSerialized]
    public Vector3 frameVelocity = Vector3.zero;

    [NonSerialized]
    public Vector3 hitPoint = Vector3.zero;
    [NonSerialized]
    public Vector3 lastHitPoint = new Vector3(Mathf.Infinity, 0, 0);

    // The speed when walking
    private float _walkSpeed = 6.0F;

    public float walkSpeed
    {
        get { return _walkSpeed; }

        set { _walkSpeed = value; }
    }

    public Vector3 Velocity
    {
        set { velocity = value; }

        get { return velocity; }
    }

    [NonSerialized]
    public float JUMP_MOVE_FALLOFF = 0.6f;
    [NonSerialized]
    public float CrouchSpeed = 3.0f;
    [NonSerialized]
    public float crouchHeight = 1.5f;
    [NonSerialized]
    public float crouchSmooth = 1f;

    // The maximum horizontal acceleration for getting up to speed when already on the ground
    [NonSerialized]
    public float maxGroundAcceleration = 40.0f;

    // The maximum horizontal acceleration for getting up to speed when in the air
    [NonSerialized]
    public float maxAirAcceleration = 28.0f;

    // The gravity for the character
    [NonSerialized]
    public float gravity = 15.0f;

    [NonSerialized]
    public float maxFallSpeed = 20.0f;

    //Speed up buff
    private Dictionary<ESpeedUpType, float> dicSpeedUpBuff = new Dictionary<ESpeedUpType, float>();
    //被技能命中debuff
    public Dictionary<int, float> dicHitedSlowDebuffs = new Dictionary<int, float>();
    #region speedup buff

    public void AddSpeedUpBuffData(ESpeedUpType type, float val)
    {
        if (dicSpeedUpBuff.ContainsKey(type) == false)
        {
            dicSpeedUpBuff.Add(type, val);
        }
    }
    public void RemoveSpeedUpBuffData(ESpeedUpType type)
    {
        if (dicSpeedUpBuff.ContainsKey(type))
        {
            dicSpeedUpBuff.Remove(type);
        }
    }

    public float GetSpeedUpBuffVal(ESpeedUpType type)
    {
        float _val = 0;
        if (dicSpeedUpBuff.ContainsKey(type))
        {
            _val = dicSpeedUpBuff[type];
        }
        return _val;
    }

    #endregion

    #region slowdebuffhit

    public void AddToHitedSlowDebuffs(int key ,float val)
    {
        if (dicHitedSlowDebuffs.ContainsKey(key) == false)
        {
            dicHitedSlowDebuffs.Add(key, val);
        }
        else
        {
#if UNITY_EDITOR
            Debug.LogError("key值重复出现：" + key);
#endif
        }
    }

    public void RemoveHitedSlowDebuffs(int key)
    {
        if (dicHitedSlowDebuffs.ContainsKey(key))
        {
            dicHitedSlowDebuffs.Remove(key);
        }
    }

    public bool HasKeyHitSlowDebuffs(int key)
    {
        return dicHitedSlowDebuffs.ContainsKey(key);
    }
    public void SetValHitSlowDebuffs(int key, float val)
    {
        if (HasKeyHitSlowDebuffs(key))
        {
            dicHitedSlowDebuffs[key] = val;
        }
        else
        {
            AddToHitedSlowDebuffs(key,val);
        }
    }
    #endregion 
    #region RestSpeed

    public void ReSetSpeedBuff()
    {
    }
    #endregion
}
