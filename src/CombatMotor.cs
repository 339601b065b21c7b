/*
 * Kinematic character motor on Unity's CharacterController. Each Update runs UpdateFunction, which
 * steers the stored velocity toward the input under an acceleration cap, adds gravity and any
 * jump, moves the controller, then rebuilds velocity from the actual displacement.
 * OnControllerColliderHit fires during that Move and records the ground normal and any wall
 * pushing against the input; both are cleared just before the move, and the ground normal
 * afterwards decides grounded. Subclasses supply inputMoveDirection, inputJump and the speed caps;
 * Update also toggles Walking in first-person view.
 */
using System;
using UnityEngine;
using Combat.Enum;
using Combat.Data;

[RequireComponent(typeof(CharacterController))]
public class CombatMotor : MonoBehaviour
{
    /// <summary>
    /// Written by the touch mover when the finger sits inside its small zone; nothing in this class
    /// reads it.
    /// </summary>
    [NonSerialized]
    public bool inMinArea;
    [HideInInspector]
    public CharacterController controller;

    //角色动画运动状态
    [NonSerialized]
    private bool walking = false;

    //蹲状态
    [NonSerialized]
    public bool Crouching = false;

    //跳状态
    [NonSerialized]
    public bool inputJump = false;

    //蹲状态
    [NonSerialized]
    public bool inputCrouch = false;

    //slowWalk
    [NonSerialized]
    public bool inputSlowWalk = false;

    //踢腿状态
    [NonSerialized]
    public bool inputKickLeg = false;

    /// <summary>
    /// Cached transform, fetched again in Update if still null.
    /// </summary>
    protected Transform tr;
    
    /// <summary>
    /// When false, input is zeroed every step and acceleration is not applied, so momentum is kept
    /// only while airborne.
    /// </summary>
    public bool canControl = true;

    public FightMovement movement = new FightMovement();

    public FightJumping jumping = new FightJumping();

    [HideInInspector]
    public bool grounded = true;    //是否着地
    /// <summary>
    /// 移动方向
    /// </summary>
    protected Vector3 mInputMoveDir = Vector3.zero;
    protected Vector3 mTouchDir = Vector3.zero;
    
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

    protected MoveDirection _dirType = MoveDirection.None;
    public MoveDirection dirType
    {
        get
        {
            return _dirType;
        }
        set
        {
            _dirType = value;
        }
    }

    /// <summary>
    /// Cleared before each Move; hits with an upward normal during a downward move raise it toward
    /// the steepest-up normal seen.
    /// </summary>
    protected Vector3 mGroundNor = Vector3.zero;
    /// <summary>
    /// Ground normal from the previous step, reused when the contact point has barely moved.
    /// </summary>
    protected Vector3 lastGroundNormal = Vector3.zero;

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

    /// <summary>
    /// 指示角色移动的状态
    /// </summary>
    public bool Walking
    {
        get
        {
            return walking;
        }
        set
        {
            walking = value;
        }
    }

    /// <summary>
    /// A y of -1000 marks that no wall was hit during the last Move.
    /// </summary>
    protected Vector3 wallNormal;

    public virtual void Init(EventNotifyBase<ushort> notify)
    {
    }

    public virtual CombatMotorState GetCurState()
    {
        return CombatMotorState.None;
    }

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
    }

    protected virtual void OnDisable()
    {
        
    }

    protected bool canStand = true;

    /// <summary>
    /// Without a controller the motor step is skipped entirely. Walking follows input only in
    /// first-person view.
    /// </summary>
    protected virtual void Update()
    {        
        if (tr == null)
        {
            tr = transform;
        }
        if (controller == null)
        {
            return;
        }
        UpdateFunction();
        if (Combat.Controller.CombatViewerManager.Instance.ViewType == CombatViewerType.FirstViewer)
        {
            if (inputMoveDirection.magnitude > 0 && Walking == false)
                Walking = true;
            else if (inputMoveDirection.magnitude == 0 && Walking == true)
                Walking = false;
        }
    }
    
    /// <summary>
    /// Records a wall only when the collision flags are exactly sides or sides plus below, the
    /// normal does not face up, and the input points into it. Example: input (0,0,1) and normal
    /// (0,0,-1) are 180 degrees apart, so the wall is stored.
    /// </summary>
    protected virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (controller.collisionFlags == (CollisionFlags.Sides | CollisionFlags.Below) || controller.collisionFlags == CollisionFlags.Sides)
        {
            if (hit.normal.y <= 0)
            {
                float dot = Vector3.Angle(inputMoveDirection, new Vector3(hit.normal.x, 0, hit.normal.z));
                if (inputMoveDirection.magnitude > 0 && dot > 90)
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
                    // If the contact moved less than about 0.032 units (squared 0.001) since the
                    // last step and a previous normal exists, that normal is reused, so standing
                    // still keeps the ground normal steady.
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

    /// <summary>
    /// With gravity on, crouching with a pending jump returns before the move, so that frame the
    /// character does not move at all.
    /// </summary>
    protected virtual void UpdateFunction()
    {
        //not records last frame sucess do, but just record the last do.
        Vector3 velocity = movement.Velocity;

        velocity = ApplyInputVelocityChange(velocity);

        if (movement.enableGravity)
        {
            if (Crouching && inputJump)
                return;
            velocity = ApplyGravityAndJumping(velocity);
        }
        
        Vector3 lastPosition = tr.position;
        Vector3 currentMovementOffset = velocity * Time.deltaTime;
        // Both normals are reset here so that only hits from this Move fill them.
        groundNormal = Vector3.zero;
        wallNormal = Vector3.up * -1000.0f;
        
        movement.collisionFlags = controller.Move(currentMovementOffset);
        movement.lastHitPoint = movement.hitPoint;
        lastGroundNormal = groundNormal;
        Vector3 horDir = new Vector3(velocity.x, 0, velocity.z);
        // Velocity becomes the real displacement per second, so blocked movement lowers it; a zero
        // deltaTime skips this.
        if (Time.deltaTime > 0f)
            movement.Velocity = (tr.position - lastPosition) / Time.deltaTime;
        Vector3 horVelocity = new Vector3(movement.Velocity.x, 0, movement.Velocity.z);
        // Keeps only the part of the actual horizontal motion that lies along the intended
        // direction, clamped to 0..1 of it. Example: intended (4,0,0), actual (2,0,1): dot 8
        // divided by 16 gives 0.5, so (2,0,0).
        if (horDir == Vector3.zero)
        {
            movement.Velocity = new Vector3(0, movement.Velocity.y, 0);
        }
        else
        {
            float vel = Vector3.Dot(horVelocity, horDir) / horDir.sqrMagnitude;
            movement.Velocity = horDir * Mathf.Clamp01(vel) + movement.Velocity.y * Vector3.up;
        }
        // A measured fall faster than intended is replaced by the intended vertical speed.
        if (movement.Velocity.y < velocity.y - 0.001)
        {
            if (movement.Velocity.y < 0)
            {
                movement.Velocity = new Vector3(movement.Velocity.x, velocity.y, movement.Velocity.z);
            }
        }
        // Landing is detected here and clears the jump flag, which the FPS controller reads to
        // allow a new jump.
        if (grounded && !IsGroundedTest())
        {
            grounded = false;
        }
        else if (!grounded && IsGroundedTest())
        {
            grounded = true;
            jumping.jumping = false;
        }
    }

    /// <summary>
    /// Any recorded upward normal counts as ground.
    /// </summary>
    protected virtual bool IsGroundedTest()
    {
        return (groundNormal.y > 0.01);
    }

    /// <summary>
    ///  根据运动方向获取角色运动的加速度、目标速度，从而计算新的速度向量
    /// </summary>
    /// <param name="velocity"></param>
    /// <returns></returns>
    protected Vector3 ApplyInputVelocityChange(Vector3 velocity)
    {
        // Writes zero into the stored input, so the caller's direction is lost until it is set
        // again.
        if (!canControl)
            inputMoveDirection = Vector3.zero;

        // Find desired velocity
        Vector3 desiredVelocity = GetDesiredHorizontalVelocity();

        // On ground, the desired velocity follows the surface, using the normal from the previous
        // Move, and no input stops horizontal motion at once. In the air the vertical part is
        // dropped here because ApplyGravityAndJumping rebuilds it.
        if (grounded)
        {
            desiredVelocity = AdjustGroundVelocityToNormal(desiredVelocity, groundNormal);
            //这里使用的速度向量仅仅是速度的大小（传入的速度向量水平方向分量重置为0，只剩垂直方向速度）
            if(inputMoveDirection == Vector3.zero)
            {
                velocity = new Vector3(0, velocity.y, 0);
            }
        }
        else
        {
            velocity = new Vector3(velocity.x, 0, velocity.z);
        }

        // Limits the velocity change per step. Example: acceleration 50 and deltaTime 0.02 allow a
        // change of 1 per frame.
        float maxAccel = GetMaxAcceleration(grounded) * Time.deltaTime;
        Vector3 accel = desiredVelocity - velocity;
        if (accel.sqrMagnitude > (maxAccel * maxAccel))
        {
            accel = accel.normalized * maxAccel;
        }
        if (canControl)
            velocity += accel;

        // On ground any upward speed is removed, so only a jump can lift the character.
        if (grounded)
        {
            velocity = new Vector3(velocity.x, Mathf.Min(velocity.y, 0), velocity.z);
        }

        return velocity;
    }
    /// <summary>
    /// 获取角色水平运动方向的速度向量
    /// </summary>
    /// <returns></returns>
    protected Vector3 GetDesiredHorizontalVelocity()
    {
        // Works in local space. When a wall was hit this step, the direction is replaced by the
        // wall's tangent with the same magnitude, with its sign chosen within 90 degrees of the
        // intent, so the character slides along the wall. Input shorter than 1 scales the speed
        // down proportionally.
        Vector3 temp = JumpingMoveDirection();

        
        Vector3 test = Vector3.zero;
        test = tr.InverseTransformDirection(temp);
        if (wallNormal.y != -1000.0f)
        {
            float mag = test.magnitude;
            Vector3 walljump = Vector3.Cross(Vector3.up, wallNormal);
            walljump = walljump.normalized * mag * (Vector3.Angle(temp, walljump) > 90 ? -1 : 1);
            test = tr.InverseTransformDirection(walljump);
        }
        float desiredSpeed = MaxSpeedInDirection(test);
        
        return tr.TransformDirection(test * desiredSpeed);
    }
    protected float GetMaxAcceleration(bool grounded)
    {
        // Maximum acceleration on ground and in air
        if (grounded)
        {
            return movement.maxGroundAcceleration;
        }
        return movement.maxGroundAcceleration;
    }
    /// <summary>
    /// 根据运动方向，获取角色运动的水平方向的最大速度
    /// </summary>
    /// <param name="desiredMovementDirection"></param>
    /// <returns></returns>
    protected float MaxSpeedInDirection(Vector3 desiredMovementDirection)
    {
        // Speeds form an ellipse. Example: forward 10, sideways 5, direction (1,0,1): the
        // multiplier is 2, temp is (0.894,0,0.447), and the length is 1.265 times 5, about 6.32.
        // Straight forward gives 10. When all three caps are equal, every direction gets the same
        // speed.
        if (desiredMovementDirection == Vector3.zero)
            return 0;
        {
            float zAxisEllipseMultiplier = (desiredMovementDirection.z > 0 ? movement.maxForwardSpeed : movement.maxBackwardsSpeed) / movement.maxSidewaysSpeed;
            Vector3 temp = new Vector3(desiredMovementDirection.x, 0, desiredMovementDirection.z / zAxisEllipseMultiplier).normalized;
            float length = new Vector3(temp.x, 0, temp.z * zAxisEllipseMultiplier).magnitude * movement.maxSidewaysSpeed;
            return length;
        }
    }

    /// <summary>
    /// 调整接触地面之后的速度，简单的说就是将角色的速度向量投影到接触面的法线向量方向上，使得调整后角色在地面上运动能够沿着法线方向运动
    /// </summary>
    /// <param name="hVelocity"></param>
    /// <param name="groundNormal"></param>
    /// <returns></returns>
    protected Vector3 AdjustGroundVelocityToNormal(Vector3 hVelocity, Vector3 groundNormal)
    {
        // On flat ground this returns the horizontal direction unchanged; on slopes it tilts it
        // into the surface with the same magnitude. A zero normal gives zero.
        Vector3 sideways = Vector3.Cross(Vector3.up, hVelocity);
        return Vector3.Cross(sideways, groundNormal).normalized * hVelocity.magnitude;
    }
    /// <summary>
    /// Airborne: the measured vertical speed minus gravity times deltaTime, floored at
    /// -maxFallSpeed. Grounded: a small downward push keeps the controller touching the ground so
    /// that hits keep arriving.
    /// </summary>
    protected Vector3 ApplyGravityAndJumping(Vector3 velocity)
    {
        if (!grounded)
        {
            velocity = new Vector3(velocity.x, movement.Velocity.y - movement.gravity * Time.deltaTime, velocity.z);
            if (jumping.jumping)
            {

            }

            // Make sure we don't fall any faster than maxFallSpeed. This gives our character a terminal velocity.
            velocity = new Vector3(velocity.x, Mathf.Max(velocity.y, -movement.maxFallSpeed), velocity.z);
        }
        else
        {
            velocity = new Vector3(velocity.x, Mathf.Min(0, velocity.y) - movement.gravity * Time.deltaTime, velocity.z);                        
        }

        // A jump consumes inputJump, records the horizontal input for air steering and replaces
        // the vertical speed with the launch speed. Outside Normal VR mode gravity is overwritten
        // before the launch speed is computed.
        if (grounded && jumping.enabled && canControl && inputJump)
        {
            grounded = false;
            inputJump = false;
        
                jumping.jumping = true;

                jumping.jumpDir = Vector3.up;
                jumping.jumpHorDir = inputMoveDirection;
                velocity.y = 0;
                if(VRManager._Mode != EVRMode.Normal)
                movement.gravity = 5.5f;
                Vector3 jumpDir = jumping.jumpDir * CalculateJumpVerticalSpeed(jumping.baseHeight);
                velocity = velocity + jumpDir;
                velocity.y = velocity.y > jumpDir.y ? jumpDir.y : velocity.y;
        }

        return velocity;
    }

    /// <summary>
    /// In the air the speed stays at the launch input's magnitude. Input nearly opposite (over 170
    /// degrees) reverses the launch direction; input between 1 and 170 degrees bends it. Example:
    /// launch (1,0,0), input (0,0,1), jumpweaken 0.3 gives (0.958,0,0.287). A jump from standing
    /// still allows no horizontal air control.
    /// </summary>
    protected Vector3 JumpingMoveDirection()
    {
        Vector3 temp = inputMoveDirection;                
        if (jumping.jumping)
        {
            Vector3 weaken = inputMoveDirection * GameOption.Inst.jumpweaken;
            float move = Vector3.Angle(jumping.jumpHorDir, inputMoveDirection);
            
            //do not change;            
            float mag = jumping.jumpHorDir.magnitude;
            if(move > 170)
            {
                temp = jumping.jumpHorDir*-1 * GameOption.Inst.jumpweaken;                
            }
            else if(move > 1)
            {
                temp = jumping.jumpHorDir + weaken;
            }
            temp = temp.normalized * mag;            
        }
        return temp;
    }
    /// <summary>
    /// Example: height 1 and gravity 20 give sqrt(40), about 6.32 units per second upward.
    /// </summary>
    protected float CalculateJumpVerticalSpeed(float targetJumpHeight)
    {
        // vf^2 = vi^2 + 2*a*d
        // 0 = vi^2 + 2*a*d
        // vi^2 = -2*a*d
        // vi = sqrt(-2*a*d)
        return Mathf.Sqrt(2 * targetJumpHeight * movement.gravity);
    }

    /// <summary>
    /// Empty by default; the FPS controller overrides it to stand the character back up.
    /// </summary>
    public virtual void ResetParameter()
    {
    }
}
