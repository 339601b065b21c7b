/*
 * Drives a first-person character on top of the shared motor. Init pulls walk and look data from
 * the notify hub and registers handlers for kick, crouch, jump, slow walk and reborn, plus a
 * mode-level move-direction listener. Each Update recomputes the speed caps, runs the base motor
 * step, derives a motion state and broadcasts changes, eases the capsule height toward the current
 * target, and reports when a fall starts or ends. Crouch, Stand and SlowWalking only write the
 * height, smooth and walk-speed fields, which the next Update reads. Update does nothing until
 * Init has stored a non-null notify.
 */
using UnityEngine;
using Combat.Enum;
using Combat.Data;

namespace Combat.Controller.Move
{
    /// <summary>
    /// Unity adds a CharacterController if one is missing; the base OnEnable fetches it and the
    /// base Update skips the motor step without it.
    /// </summary>
    [RequireComponent(typeof(CharacterController))]
    public class CombatFPSController : CombatMotor, ICombatInternalNotify
    {
        /// <summary>
        /// Seconds the sneak flag stays on after the fight blend reports a jump; Update resets
        /// JumpCdTime to this value and counts it down by frame time.
        /// </summary>
        public const float MaxJumpCdTime = 0.15f;

        /// <summary>
        /// Per-posture settings. smooth divides Time.deltaTime in the height lerp, so with
        /// deltaTime 0.02 and smooth 0.1 each frame closes 20% of the remaining gap, and a larger
        /// smooth eases more slowly.
        /// </summary>
        [System.Serializable]
        public class MoveParameter
        {
            public float smooth;
            public float height = 2f;
            public float speed = 10f;
        }
        protected EventNotifyBase<ushort> _notify = null;
        public EventNotifyBase<ushort> notify { get { return _notify; } }

        /// <summary>
        /// Every lookup and registration happens only when notify is non-null. The look parameter's
        /// root must be set, because Update and UpdateForJudge move its local height on every
        /// height change.
        /// </summary>
        public override void Init(EventNotifyBase<ushort> notify)
        {
            _notify = notify;
            if (_notify != null)
            {
                _walk = _notify.broadcastFun<Walk>((ushort)ECombatBroadcast.Walk);
                walkSway.SetWalkData(_walk);
                _notify.add((ushort)ECombatFunc.Reborn, OnReborn);
                LookParameter param = _notify.broadcastFun<LookParameter>((ushort)ECombatBroadcast.LookParameter);
                root = param.root;                
                _notify.add<bool>((ushort)ECombatFunc.Kick, KickLeg);
                _notify.add<bool>((ushort)ECombatFunc.Crouch, Crouch);
                _notify.add((ushort)ECombatFunc.Jump, Jumping);
                _notify.add((ushort)ECombatFunc.Silent, SlowWalking);
                ModeNotify.Add<MoveDirection, float, Vector3[]>(Game.ModeEvent.SetMoveDirection, SetMoveDirection);
            }
        }

        /// <summary>
        /// Falls back to a FightController on the same GameObject; Update's ghost-mode block runs
        /// only when one is found.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            if (fightController == null)
            {
                fightController = gameObject.GetComponent<FightController>();
            }            
        }

      
        protected override void OnEnable()
        {
            base.OnEnable();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
        }

        /// <summary>
        /// Divisor for the height lerp, copied from idle or crouch whenever the target height
        /// changes.
        /// </summary>
        protected float smooth;
        protected Walk _walk;
        private Transform root;
        public MoveParameter idle = new MoveParameter();
        public MoveParameter crouch = new MoveParameter();
        
        private FightController fightController;
       
        /// <summary>
        /// Recomputed each Update: jumping wins over crouching, which wins over walking (input
        /// magnitude above 0.1), and otherwise None.
        /// </summary>
        public CombatMotorState state;
        /// <summary>
        /// Clearing temp makes the next Update treat Walking as a new transition and broadcast it;
        /// if the next state is None, nothing is sent.
        /// </summary>
        protected void OnReborn()
        {
            temp = CombatMotorState.None;
        }

        /// <summary>
        /// Only the direction is kept; the angle and touch points are ignored.
        /// </summary>
        protected void SetMoveDirection(MoveDirection dir, float euler, Vector3[] touch)
        {
            dirType = dir;          
        }

        public override Combat.Enum.CombatMotorState GetCurState()
        {
            return state;
        }
        protected void OnDestroy()
        {
            if (_notify != null)
            {
                _notify.release<bool>((ushort)ECombatFunc.Crouch, Crouch);
                _notify.release((ushort)ECombatFunc.Jump, Jumping);
                _notify.release((ushort)ECombatFunc.Silent, SlowWalking);
                ModeNotify.Release<MoveDirection, float, Vector3[]>(Game.ModeEvent.SetMoveDirection, SetMoveDirection);
                _notify.release((ushort)ECombatFunc.Reborn, OnReborn);
            }
        }

        /// <summary>
        /// Last motion state Update saw, so that a motion-state broadcast is sent only when the
        /// state changes.
        /// </summary>
        private CombatMotorState temp = CombatMotorState.None;
        /// <summary>
        /// Crouch(false) runs the overhead check, so the character stands again only if there is
        /// room.
        /// </summary>
        public override void ResetParameter()
        {
            base.ResetParameter();
            Crouch(false);
        }

        public CombatWalkSway walkSway = new CombatWalkSway();
        /// <summary>
        /// Both walkSpeed factors default to 0, so the product stays 0 until something assigns
        /// them.
        /// </summary>
        public class Addition
        {
            public float walkSpeedAdd;           
            public float walkSpeedweaken;
            public float gatlingSpeed = 1f;
            public float walkSpeed
            {
                get
                {
                    return walkSpeedAdd * walkSpeedweaken;
                }
            }            
        }


        public Addition addtion = new Addition();
        /// <summary>
        /// Walking is cleared here, before base.Update, which sets it again in first-person view
        /// when there is input. While crouching the caps keep their last values. Example in normal
        /// mode: walkSpeed 10, walkSpeedAdd 1, walkSpeedweaken 0.8, gatlingSpeed 1 gives 8 for
        /// forward, sideways and backward alike. Other VR modes also multiply by _MoveSpeedPercent.
        /// </summary>
        private void UpdateWalkSpeed()
        {
            Walking = false;
            if (Crouching)
                return;
            float val = 0.0f;
            if (VRManager._Mode == EVRMode.Normal)
                val = movement.walkSpeed * addtion.walkSpeed * addtion.gatlingSpeed;
            else
                val = movement.walkSpeed * VRManager._MoveSpeedPercent * addtion.walkSpeed * addtion.gatlingSpeed;
            movement.maxForwardSpeed = val;
            movement.maxSidewaysSpeed = val;
            movement.maxBackwardsSpeed = val;

            jumping.extraHeight = jumping.baseHeight;
        }

        /// <summary>
        /// UpdateWalkSpeed must run before base.Update so that the motor moves with this frame's
        /// caps.
        /// </summary>
        protected override void Update()
        {
            if (_notify == null)
                return;
            UpdateWalkSpeed();
            base.Update();           
            state = jumping.jumping ? CombatMotorState.Jumping : Crouching ? CombatMotorState.Crouching : inputMoveDirection.magnitude > 0.1f ? CombatMotorState.Walking : CombatMotorState.None;
            
            // This state ignores crouching and lets an active kick override it, so crouching never
            // hides walk or idle changes from the broadcast below.
            CombatMotorState _state = jumping.jumping ? CombatMotorState.Jumping : inputMoveDirection.magnitude > 0.1f ? CombatMotorState.Walking : CombatMotorState.None;
            if (inputKickLeg)
            {
                _state =  CombatMotorState.KickLeging;
            }
            if (_state != CombatMotorState.Crouching)
            {
                // Only a change into Walking or None is broadcast here; Jumping and kicking
                // broadcast from their own handlers and only update temp here.
                if(temp != _state)
                {
                    if (_state == CombatMotorState.Walking)
                    {
                        _notify.broadcast((ushort)ECombatBroadcast.UpdateMotionState, new object[] { (byte)2, (byte)1 });
                    }
                    else if (_state == CombatMotorState.None)
                    {
                        _notify.broadcast<object[]>((ushort)ECombatBroadcast.UpdateMotionState, new object[] { (byte)1,(byte)1 });
                    }
                }
                temp = _state;
            }
            // Eases capsule height, capsule centre (kept at half the target height so the bottom
            // stays at the feet) and the view root (0.3 below the target) together. Example:
            // height 2, target 1.2, deltaTime 0.02, smooth 0.1 gives 1.84 this frame. Once within
            // 0.001 of the target, Crouching is cleared.
            if (Mathf.Abs(controller.height - height) > 0.001f)
            {
                controller.height = Mathf.Lerp(controller.height, height, Time.deltaTime / smooth);
                controller.center = new Vector3(controller.center.x, Mathf.Lerp(controller.center.y, height / 2f, Time.deltaTime / smooth), controller.center.z);                
                root.localPosition = new Vector3(root.localPosition.x,  Mathf.Lerp(root.localPosition.y,  height - 0.3f, Time.deltaTime / smooth), root.localPosition.z);
            }
            else
            {
                Crouching = false;
            }

            // Runs only with a FightController and when the last room's game mode string equals
            // "Gost". isSneak is static, so every instance shares the last value written.
            if (fightController != null && PhotonTool.lastRoomData.gameMode == "Gost")
            {
                if (Crouching && state == CombatMotorState.Jumping || state == CombatMotorState.None)
                {
                    isSneak = true;
                }
                else if (JumpCdTime > 0)
                {
                    isSneak = true;
                }
                else
                {
                    isSneak = false;
                }

                // Ghost components are fetched lazily and fetched again while the cached array is
                // empty.
                if (skinGhost == null || skinGhost.Length == 0)
                {
                    skinGhost = gameObject.GetComponentsInChildren<Ghost>();
                }
                if (skinGhost != null)
                {
                    foreach (var ghost in skinGhost)
                    {
                        if (ghost != null)
                        {
                            ghost.SetIdleState(isSneak, true);
                        }
                    }
                }

                // A jump blend keeps resetting the countdown, so the sneak flag stays on until
                // MaxJumpCdTime seconds after the jump blend ends.
                if (fightController.blend.walkType == NewAnimBlend.EWalkType.Jump)
                {
                    JumpCdTime = MaxJumpCdTime;
                }
                JumpCdTime -= Time.deltaTime;
            }
            // isFall makes each edge broadcast once. The last argument says whether the fall began
            // from a jump and is always false on landing.
            if (controller.isGrounded && isFall)
            {
                isFall = false;
                _notify.broadcast<bool, Vector3, bool>((ushort)ECombatFunc.RoleFalling, isFall, transform.position, false);
            }
            else if (!controller.isGrounded && !isFall)
            {
                isFall = true;
                _notify.broadcast<bool, Vector3, bool>((ushort)ECombatFunc.RoleFalling, isFall, transform.position, jumping.jumping);
            }
        }       

        /// <summary>
        /// Same height easing as Update, without the motor step or state broadcasts, for callers
        /// that drive posture directly.
        /// </summary>
        public void UpdateForJudge()
        {
            if (Mathf.Abs(controller.height - height) > 0.001f)
            {
                controller.height = Mathf.Lerp(controller.height, height, Time.deltaTime / smooth);
                controller.center = new Vector3(controller.center.x, Mathf.Lerp(controller.center.y, height / 2f, Time.deltaTime / smooth), controller.center.z);
                root.localPosition = new Vector3(root.localPosition.x, Mathf.Lerp(root.localPosition.y, height - 0.3f, Time.deltaTime / smooth), root.localPosition.z);
            }
            else
            {
                Crouching = false;
            }
        }

        /// <summary>
        /// Advances the sway on the physics tick, using the walk data set in Init.
        /// </summary>
        public void FixedUpdate()
        {
            walkSway.OnFixedUpdate();            
        }

        private float JumpCdTime;
        private bool isFall;

        protected override void OnControllerColliderHit(ControllerColliderHit hit)
        {
            base.OnControllerColliderHit(hit);
        }
        /// <summary>
        /// Also resets walk speed to the idle value, so callers that want slow walking must
        /// override it afterwards, as Crouch and SlowWalking do.
        /// </summary>
        public void Stand()
        {
            height = idle.height;
            smooth = idle.smooth;
            movement.walkSpeed = idle.speed;
        }

        private Vector3 falloffset;

        /// <summary>
        /// Toggles slow walk. Turning it on first asks to stand, because Crouch(false) lets Stand
        /// overwrite the speed, and then applies 0.52 of idle speed. Turning it off restores crouch
        /// or idle speed to match the crouch input.
        /// </summary>
        public void SlowWalking()
        {
            inputSlowWalk = !inputSlowWalk;
            if (_notify != null)
            {
                _notify.broadcast<object[]>((ushort)ECombatBroadcast.SlowWalking, new object[] { inputSlowWalk, 0 });
            }

            if (inputSlowWalk)
            {
                if(inputCrouch)
                {
                    Crouch(false);
                }
                movement.walkSpeed = idle.speed * 0.52f;
            }
            else
            {
                if (inputCrouch)
                    movement.walkSpeed = crouch.speed;
                else
                    movement.walkSpeed = idle.speed;
            }
        }

        /// <summary>
        /// Acts only when grounded and not already jumping. inputJump is consumed by the base
        /// ApplyGravityAndJumping on the next step. For TeamB in the "Gost" game mode it returns
        /// before cancelling the crouch.
        /// </summary>
        public void Jumping()
        {
            if (grounded && jumping.jumping == false)
            {
                inputJump = true;
                _notify.broadcast<object[]>((ushort)ECombatBroadcast.UpdateMotionState, new object[] { (byte)3, (byte)1 });
                if (PhotonTool.lastRoomData.gameMode == "Gost" && PhotonTool.round.selfTeam == FightTeam.TeamB)
                {
                    return;
                }
                Crouch(false);
            }
        }

        /// <summary>
        /// The flag makes Update report a kick state. The motion-state broadcast is sent only when
        /// the kick starts.
        /// </summary>
        public void KickLeg(bool iskick)
        {
            inputKickLeg = iskick;
            if (_notify != null)
            {
                if (iskick)
                {
                    _notify.broadcast<object[]>((ushort)ECombatBroadcast.UpdateMotionState, new object[] { (byte)4, (byte)1 });
                }
            }
        }

        private RaycastHit _hit;
        /// <summary>
        /// The crouch input changes only when grounded and not jumping, but the posture below is
        /// still applied from the current input. Crouching is always allowed; standing requires a
        /// clear sphere cast upward. The priority is crouch, then slow walk, then plain standing.
        /// </summary>
        public void Crouch(bool iscrouch)
        {
            if (grounded && jumping.jumping == false)
            {
                inputCrouch = iscrouch;
            }
            Vector3 point = transform.position;
            if (iscrouch)
            {
                canStand = true;
            }
            else
            {
                // Casts the capsule radius upward from the feet over idle height minus radius
                // minus 0.001; with height 2 and radius 0.5 that is 1.499 units. Any hit blocks
                // standing.
                if (!Physics.SphereCast(point, controller.radius, transform.up, out _hit, idle.height - controller.radius - 0.001f))
                {
                    canStand = true;
                }
                else
                {
                    canStand = false;
                }
            }
            if (canStand)
            {
                if (inputCrouch)
                {
                    height = crouch.height;
                    smooth = crouch.smooth;
                    movement.walkSpeed = crouch.speed;
                }
                else if (inputSlowWalk)
                {
                    Stand();
                    movement.walkSpeed = idle.speed * 0.52f;
                }
                else
                {
                    Stand();
                }
            }
        }

        /// <summary>
        /// Sets only the height target and smooth, without speed or input flags; any other stand
        /// type leaves both unchanged. UpdateForJudge then eases toward this target.
        /// </summary>
        public void SetStandStateForJudgeFirst(NewAnimBlend.EStandType standType)
        {
            if (standType == NewAnimBlend.EStandType.Stand)
            {
                height = idle.height;
                smooth = idle.smooth;
            }
            else if (standType == NewAnimBlend.EStandType.Crouch)
            {
                height = crouch.height;
                smooth = crouch.smooth;
            }
        }

        private Ghost[] skinGhost;
        /// <summary>
        /// Target capsule height shared by Update, UpdateForJudge, Stand, Crouch and
        /// SetStandStateForJudgeFirst.
        /// </summary>
        private float height = 2.0f;
        private void OnLand()
        {
            inputJump = false;
            jumping.jumping = false;
        }

        /// <summary>
        /// Static, so one value is shared by every instance.
        /// </summary>
        public static bool isSneak = false;
    }
}
