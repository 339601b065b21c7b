/*
 * Drives a third-person character's Animator from an animation state record. Each new record is
 * stored, and its stand, walk, weapon and direction values are written as Animator integers before
 * a shared trigger fires. The blend, upper-state, walk-state, death and reborn hooks are empty
 * virtuals for subclasses to fill.
 */
using UnityEngine;
using NewAnimBlend;

public class ThirdAnimatorManager : MonoBehaviour
{
    protected AnimatorDataThird _data = new AnimatorDataThird();
    protected Animator _animator;
    public AnimatorDataThird data { get { return _data; } }

    protected virtual void Awake()
    {
        // The Animator is taken from the same GameObject in Awake; without one, PlayerAnimation
        // does nothing.
        _animator = GetComponent<Animator>();
    }
	#region 普通动画播放

	 public virtual void OnAnimationDataChange(AnimatorDataThird vData)
    {
        _data = vData;
        PlayerAnimation();
    }

	#endregion 

	#region 混合树动画播放

    void PlayerAnimation()
    {
        if (_animator == null)
        { return; }
        int standTag = (int)_data.StandType;
        int walkTag = (int)_data.AddiTionalAnimation;
        int weaponstag = (int)_data.WeaponsType;
        int dirTag = (int)_data.DirType;

		// A walk type other than Normal replaces the additional-animation value in the WalkType
		// parameter.
		if ((int)_data.WalkType != (int)EWalkType.Normal)
		{
            walkTag = (int)_data.WalkType;
		}
		else
		{
		}

         _animator.SetInteger("Standtype", standTag);
         _animator.SetInteger("WalkType", walkTag);
         _animator.SetInteger("WeaponsType", weaponstag);
         _animator.SetInteger("DirType", dirTag);
         _animator.SetTrigger("Trigger");
    }

	#endregion 

	#region 武器blend动画播放

	public virtual void OnAnimationDataChangeBlend(AnimDataThirdBlend vData)
	{
	}
	public virtual void SetUpperAnimState(EUpperState upperState)
	{
		
	}
	public virtual void SetWalkAnimState(EWalkType walkType)
	{
		
	}
	
	#endregion 

	#region 死亡/重生

	public virtual void PlayDieAnim()
	{
		
	}

	public virtual void PlayReborn()
	{
		
	}

	public virtual bool IsDieing()
	{
		// The base class always reports that the character is not dying.
		return false;
	}

	#endregion
}
