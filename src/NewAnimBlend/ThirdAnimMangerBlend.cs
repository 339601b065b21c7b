/*
 * Drives a third-person Animator through the int parameters StandType, WalkType, WeaponsType,
 * DirType and UpperState and the bool Dieing. OnAnimationDataChangeBlend stores an
 * AnimDataThirdBlend and applies either the death state or the stance, weapon, direction and
 * speed. Fire, hit and reload set UpperState and mark the upper body busy; a frame-based timer in
 * Update then reads the upper layer's next-state length and frees the upper body after that time.
 * While the upper body is free, UpdateUpperState rewrites UpperState to Free each frame. A kick
 * hands control to layer 0 for 0.45 seconds.
 */
using System.Collections;
using UnityEngine;

namespace NewAnimBlend
{
    public class ThirdAnimMangerBlend : ThirdAnimatorManager
    {
        public AnimDataThirdBlend dataAnim = new AnimDataThirdBlend();
        private bool jumping = false;
        /// <summary>
        /// While true and not dying, UpdateUpperState forces UpperState to Free every frame; fire,
        /// hit and reload clear it until the timer runs out or ReturnToIdle is called.
        /// </summary>
        private bool isUpperFreeing = true;
        private bool isDieing = false;
        /// <summary>
        /// Follows OnEnable and OnDisable; when false, data changes are not applied and the free
        /// timer is not armed.
        /// </summary>
        private bool isEnable = false;
        private float _cotoFreeAutoLength;
        private float _cotoFreeAutoTiming;
        private bool _cotoFreeAuto;
        /// <summary>
        /// Arming flag plus the frame number it was armed on, so the next-state length is read on a
        /// later frame.
        /// </summary>
        private bool _readyTriggerCotoFreeAuto;
        private float _readyTriggerCotoTime;

        /// <summary>
        /// Multiplies every animator speed set while alive.
        /// </summary>
        private float speedParam = 1f;
        public bool IsUpperFreeing { get { return isUpperFreeing; } }

        void Awake()
        {
            base.Awake();
        }

        void OnEnable()
        {
            this.isEnable = true;
        }

        void OnDisable()
        {
            this.isEnable = false;
        }

        /// <summary>
        /// The timer runs before UpdateUpperState, so a timer that ends this frame frees the upper
        /// state in the same frame.
        /// </summary>
        void Update()
        {
            CoToFreeAutoLogic();
            UpdateUpperState();
        }

        public void SetSpeedParam(float speed)
        {
            this.speedParam = speed;
        }

        public override bool IsDieing()
        {
            return this.isDieing;
        }

        /// <summary>  
        /// 动作站立状态切换   
        /// </summary>  
        public void ToggleStandType()
        {
            // Switches between Stand and Queezy; any value other than Stand goes to Queezy.
            if (_animator.GetInteger("StandType") == (int)EStandType.Stand)
            {
                _animator.SetInteger("StandType", (int)EStandType.Queezy);
            }
            else
            {
                _animator.SetInteger("StandType", (int)EStandType.Stand);
            }
        }

        public void SetAnimState(EStandType standType)
        {
            _animator.SetInteger("StandType", (int)standType);
        }

        public override void SetWalkAnimState(EWalkType walkType)
        {
            _animator.SetInteger("WalkType", (int)walkType);
            // Jump restarts Jump_Lower from the beginning on layer 2 each time.
            if ((EWalkType.Jump == walkType))//跳跃
            {
                _animator.Play("Jump_Lower", 2, 0f);
            }
            // A kick gives layer 0 full weight, silences the upper and navigation layers and
            // disables the skin component; CoKickLeging undoes this after 0.45 seconds.
            if ((EWalkType.KickLeg == walkType))
            {
                SetAnimLayerWight(0, 1f);
                SetAnimLayerWight((int)EAnimLayer.Upper, 0f);
                SetAnimLayerWight((int)EAnimLayer.Navigation, 0f);

                var modelCtrl = GetComponent<Combat.SkinMgr.Model.CombatSkinPersonThird>();
                if (modelCtrl != null)
                {
                    modelCtrl.enabled = false;
                }

                // 腿部动作
                _animator.Play("Kick_Lower", (int)EAnimLayer.LowerLeg, 0f);
                StartCoroutine(CoKickLeging());
            }
        }

        public void SetAnimState(EWalkType walkType)
        {
            
        }

        IEnumerator CoJumpTiming()
        {
            yield return 0;
            var animStateInfo = _animator.GetNextAnimatorStateInfo((int)EAnimLayer.Navigation);
            //动画长度
            var lengthByAnim = animStateInfo.length;
            yield return new WaitForSeconds(lengthByAnim);
            this.jumping = false;
        }

        IEnumerator CoKickLeging()
        {
            // Restores the same layer weights PlayReborn sets and enables the skin component
            // again.
            yield return new WaitForSeconds(0.45f);
            SetAnimLayerWight(0, 0f);
            SetAnimLayerWight((int)EAnimLayer.Upper, 1f);
            SetAnimLayerWight((int)EAnimLayer.Navigation, 1f);
            var thirdAI = GetComponent<Combat.SkinMgr.Model.CombatSkinPersonThird>();
            if (thirdAI != null)
            {
                thirdAI.enabled = true;
            }
        }

        public void UpdateUpperState()
        {
            // While free, this also resets animator speed to speedParam every frame.
            if (isUpperFreeing && !isDieing)
            {
                _animator.SetInteger("UpperState", (int)EUpperState.Free);
                _animator.speed = 1f * speedParam;
            }
        }

        #region UpperState

        public void SetAnimState(EDir dir)
        {
            _animator.SetInteger("DirType", (int)dir);
        }

        public void SetAnimState(EWeaponsType weaponType)
        {
            _animator.SetInteger("WeaponsType", (int)weaponType);         
        }        

        public void SetAnimState(EUpperState upperState)
        {
            // Only Fire, Hited and Reload are handled; any other value leaves the animator
            // unchanged. When the object is disabled, no timer is armed, so the upper body stays
            // busy until ReturnToIdle or a later armed call.
            if (upperState == EUpperState.Fire)
            {
                _animator.SetInteger("UpperState", (int)EUpperState.Fire);
                isUpperFreeing = false;            
                if (isEnable)
                {
                    ReadyTriggerCotoFreeAuto();
                }
            }
            else if (upperState == EUpperState.Hited)
            {
                _animator.SetInteger("UpperState", (int)EUpperState.Hited);
                isUpperFreeing = false;
                if (isEnable)
                {
                    ReadyTriggerCotoFreeAuto();
                }
            }
            else if (upperState == EUpperState.Reload)
            {
                _animator.SetInteger("UpperState", (int)EUpperState.Reload);
                isUpperFreeing = false;
                if (isEnable)
                {
                    ReadyTriggerCotoFreeAuto();
                }
            }
        }

        IEnumerator CoToFreeAuto() 
        {
            yield return 0;

            var animStateInfo = _animator.GetNextAnimatorStateInfo((int)EAnimLayer.Upper);
            //动画长度
            var lengthByAnim = animStateInfo.length;
            yield return new WaitForSeconds(lengthByAnim);
            isUpperFreeing = true;
        }

        private void ReadyTriggerCotoFreeAuto()
        {
            // The arming frame is recorded so TriggerCoToFreeAuto waits at least one frame,
            // letting the animator report the transition.
            _readyTriggerCotoFreeAuto = true;
            _readyTriggerCotoTime = Time.frameCount;
        }

        private void TriggerCoToFreeAuto()
        {
            ResetCoToFreeAuto();

            // The length of the state being transitioned to is used as the busy time; it is 0 when
            // there is no transition.
            var animStateInfo = _animator.GetNextAnimatorStateInfo((int)EAnimLayer.Upper);
            
            _cotoFreeAutoLength = animStateInfo.length;

            _cotoFreeAuto = true;
        }

        private void ResetCoToFreeAuto()
        {
            _cotoFreeAuto = false;
            _cotoFreeAutoTiming = 0f;
            _cotoFreeAutoLength = 0f;
        }

        private void CoToFreeAutoLogic()
        {
            // Waits for a later frame and a nonzero next-state length; if no transition ever
            // shows, the timer stays armed. Example: fire on frame 100, length 0.8 s read on frame
            // 101, upper body freed once 0.8 s of deltaTime has added up.
            if (_readyTriggerCotoFreeAuto && _readyTriggerCotoTime != Time.frameCount)
            {
                if (_animator.GetNextAnimatorStateInfo((int)EAnimLayer.Upper).length != 0)
                {
                    TriggerCoToFreeAuto();
                    _readyTriggerCotoFreeAuto = false;
                }
            }

            if (_cotoFreeAuto)
            {
                _cotoFreeAutoTiming += Time.deltaTime;

                if (_cotoFreeAutoTiming >= _cotoFreeAutoLength)
                {
                    isUpperFreeing = true;
                    ResetCoToFreeAuto();
                }
            }
        }

        #endregion

        public override void OnAnimationDataChangeBlend(AnimDataThirdBlend vData)
        {
            // Compares references; the data is applied again even when the same object is passed.
            if (dataAnim != vData)
            {
                dataAnim = vData;
            }
            PlayerAnimation();
        }

        private void PlayerAnimation()
        {
            // Applies nothing when disabled or without an animator, but the data is still stored.
            if (!isEnable)
            {
                return;
            }

            if (_animator == null)
            {
                return;
            }
            // Death clears StandType and UpperState, sets WalkType to Stand and uses an unscaled
            // speed of 1; Dieing is only switched on if it was not already dying.
            if (dataAnim.isDie)
            {
                //播放死亡动画
                _animator.SetInteger("StandType", 0);
                _animator.SetInteger("WalkType", (int)EWalkType.Stand);
                _animator.SetInteger("UpperState", 0);
                _animator.speed = 1f;

                //播放死亡动画
                if (this.IsDieing() == false)
                {                   
                    this.SetAnimBool("Dieing", true);
                }

                this.isDieing = true;
            }
            else
            {
                // Alive: Dieing is cleared on every call, and walking plays at 1.258 times
                // speedParam, e.g. 0.8 gives 1.0064. walkType only affects speed here, and upper
                // state is not applied.
                this.isDieing = false;
                this.SetAnimBool("Dieing", false);
                if (dataAnim.walkType == EWalkType.Walk)
                {
                    _animator.speed = 1.258f * speedParam;
                }
                else
                {
                    _animator.speed = 1f * speedParam;
                }
                //站立状态
                SetAnimState(dataAnim.standType);

                //武器类型
                SetAnimState(dataAnim.weaponType);

                //方向
                SetAnimState(dataAnim.dir);
            }
        }

        private void SetAnimLayerWight(int layer,float weight)
        {
            if (_animator != null)
            {
                _animator.SetLayerWeight(layer, weight);
            }
        }

        //由于对外暴露出动画部分,此函数将上肢动画行为暴露出去
        public override void SetUpperAnimState(EUpperState upperState)
        {
            // Passes through to SetAnimState, so the same Fire, Hited and Reload handling and
            // timer arming apply.
            this.SetAnimState(upperState);
        }

        //进入回到动画行为
        public void ReturnToIdle()
        {
            // Frees the upper body at once without waiting for the timer; a running timer later
            // sets the same flag again.
            if (_animator != null)
            {
                _animator.SetInteger("UpperState", (int)EUpperState.Free);
            }
            isUpperFreeing = true;
        }

        private void SetAnimBool(string pama, bool val)
        {
            _animator.SetBool(pama, val);
        }

        //播放死亡动画
        public override void PlayDieAnim()
        {
            // Rebind resets the animator before the death parameters are written.
            _animator.Rebind();
            _animator.SetInteger("StandType", 0);
            _animator.SetInteger("WalkType", (int)EWalkType.Stand);
            _animator.SetInteger("UpperState", 0);
            isDieing = true;
            this.SetAnimBool("Dieing", true);
        }

        //播放重生动画
        public override void PlayReborn()
        {
            // Clears the dying flag and restores the layer weights to upper and navigation at 1
            // and layer 0 at 0.
            _animator.Rebind();
            isDieing = false;
            SetAnimLayerWight(0, 0f);
            SetAnimLayerWight((int)EAnimLayer.Upper, 1f);
            SetAnimLayerWight((int)EAnimLayer.Navigation, 1f);
        }

        public bool CheckIsDieingAnim()
        {
            bool isAtDieProccess = false;

            // True whenever all three parameters are zero or below.
            if (_animator.GetInteger("StandType") <= 0
                 && _animator.GetInteger("WalkType") <= 0
                 && _animator.GetInteger("UpperState") <= 0)
            {
                isAtDieProccess = true;
            }

            return isAtDieProccess;
        }
    }
}
