/*
 * Sets up like AnimatorStateMachine.Awake: it caches the transform and fills in and shares a
 * missing Animator.
 */
using UnityEngine;

public class FPSAnimStateMachine : MonoBehaviour
{
		protected Transform self;
	
		[HideInInspector]
		
		public int preAnimType;
		[HideInInspector]
		public Animator animator;//动画组件
		public AnimParameter param = new AnimParameter ();//控制动画参数
	
		protected virtual void Awake ()
		{
				self = transform;
				if (animator == null) {
						animator = GetComponent<Animator>();
						param.animator = animator;
				}
		
		}
}
