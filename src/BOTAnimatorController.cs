/*
 * Translates bot AI events into third-person blended animation. Each state method refreshes the
 * shared blend with the AI's position and look angles, then sets walk, stance, direction or death
 * flags. It tells ThirdAnimMangerBlend which walk or upper-body state to play, then pushes the
 * whole blend. Init must run first: it registers the reload and stand-fire notifications, takes
 * the animator manager from its object argument and creates the blend. GetWeaponType maps weapon
 * records to a weapon animation type for ChangeWeaponAnima.
 */
using Fighting;
using System;
using UnityEngine;

public class BOTAnimatorController : AnimationControllerBase
{
    protected NewAnimBlend.ThirdAnimMangerBlend _thirdAnimator;

    /// <summary>
    /// One blend instance is reused across every call, so fields a method does not set keep their
    /// earlier values; for example, Jump leaves dir and standType as they were.
    /// </summary>
    protected NewAnimBlend.AnimDataThirdBlend _blend;

    public NewAnimBlend.AnimDataThirdBlend Blend
    {
        get
        {
            return this._blend;
        }
    }

    public override void Init(AIBase character, object obj)
    {
        base.Init(character, obj);
        // AI notifications 2008 and 2010 trigger Reload and StandFire.
        this._ai.notify.add(2008, new Callback(this.Reload));
        this._ai.notify.add(2010, new Callback(this.StandFire));
        // The object argument must be a ThirdAnimMangerBlend; any other type throws
        // InvalidCastException here.
        this._thirdAnimator = (NewAnimBlend.ThirdAnimMangerBlend)obj;
        this._blend = new NewAnimBlend.AnimDataThirdBlend();
        this._animator = this._thirdAnimator.GetComponent<Animator>();
        // With root motion off, clips do not move the transform; position comes from the AI in
        // BuildData.
        this._animator.applyRootMotion = false;
        // While a guide is running, the animator skips transform updates when culled; otherwise it
        // animates even when off screen.
        if (GuideManager.Inst.IsGuideRuning())
        {
            this._animator.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
        }
        else
        {
            this._animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        }
    }

    public void ChangeWeaponAnima(int baseId)
    {
        // The weapon record found for baseId picks the weapon type, and the blend is then pushed
        // with the new type.
        this._blend.weaponType = this.GetWeaponType(FightWeaponManager.GetWeaponData(baseId));
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected override void Idle()
    {
        this.BuildData();
        this._blend.isWalk = false;
        this._blend.walkType = NewAnimBlend.EWalkType.Idle;
        this._blend.standType = NewAnimBlend.EStandType.Stand;
        // Idle resets the upper body through ReturnToIdle, whereas CrouchIdle only sets the upper
        // state to Idle.
        this._thirdAnimator.ReturnToIdle();
        this._thirdAnimator.SetWalkAnimState(NewAnimBlend.EWalkType.Idle);
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected virtual void CrouchIdle()
    {
        this.BuildData();
        this._blend.isWalk = false;
        this._blend.walkType = NewAnimBlend.EWalkType.Idle;
        this._blend.standType = NewAnimBlend.EStandType.Crouch;
        this._thirdAnimator.SetUpperAnimState(NewAnimBlend.EUpperState.Idle);
        this._thirdAnimator.SetWalkAnimState(NewAnimBlend.EWalkType.Idle);
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected override void Run(object speed = null)
    {
        // speed goes to the base class and is not used here; direction is always reset to Forward.
        base.Run(speed);
        this.BuildData();
        this._blend.isWalk = true;
        this._blend.dir = NewAnimBlend.EDir.Forward;
        this._blend.walkType = NewAnimBlend.EWalkType.Walk;
        this._thirdAnimator.SetWalkAnimState(NewAnimBlend.EWalkType.Walk);
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected void Reload()
    {
        this.BuildData();
        // Only the upper-body state changes; the blend is pushed with fresh position and look
        // angles but no other field changed.
        this._thirdAnimator.SetUpperAnimState(NewAnimBlend.EUpperState.Reload);
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected void Jump()
    {
        this.BuildData();
        this._blend.walkType = NewAnimBlend.EWalkType.Jump;
        this._thirdAnimator.SetWalkAnimState(NewAnimBlend.EWalkType.Jump);
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    public void ChangeDir(NewAnimBlend.EDir dir)
    {
        this.BuildData();
        this._blend.dir = dir;
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected override void Die(object speed = null)
    {
        base.Die(speed);
        this.BuildData();
        this._blend.isDie = true;
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected override void Reborn()
    {
        this.BuildData();
        this._blend.isDie = false;
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected virtual void StandFire()
    {
        this.BuildData();
        this._blend.isWalk = false;
        this._blend.walkType = NewAnimBlend.EWalkType.Idle;
        this._blend.standType = NewAnimBlend.EStandType.Stand;
        this._thirdAnimator.SetUpperAnimState(NewAnimBlend.EUpperState.LongAttack);
        this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
    }

    protected override void BeAttack(object speed = null)
    {
        this.BuildData();
        // When the upper body is not free, no hit state is set and nothing is pushed; only the
        // blend's position data is refreshed.
        if (this._thirdAnimator.IsUpperFreeing)
        {
            this._thirdAnimator.SetUpperAnimState(NewAnimBlend.EUpperState.Hit);
            this._thirdAnimator.OnAnimationDataChangeBlend(this._blend);
        }
    }

    public void BuildData()
    {
        // _ai comes from the base Init; until it is set, the blend is left untouched.
        if (this._ai == null)
        {
            return;
        }
        this._blend.postion = this._ai.transform.position;
        // Uses the LookAt transform's local Euler angles, which are relative to its parent.
        this._blend.lookAt = this._ai.LookAt.transform.localEulerAngles;
    }

    /// <summary>
    /// Branches on weaponsoft first. Within Main, id 10309761 and subclass 16 both give Gatling, 18
    /// gives Bowvs and anything else LongGun. Melee subclass 19 gives Glovevs and other melee gives
    /// Knife. Example: a Secondary record of any subclass returns ShortGun.
    /// </summary>
    public NewAnimBlend.EWeaponsType GetWeaponType(Equipui data)
    {
        if (data == null)
        {
            return NewAnimBlend.EWeaponsType.None;
        }
        Combat.Enum.WponSoft weaponsoft = (Combat.Enum.WponSoft)data.weaponsoft;
        if (Combat.Enum.WponSoft.Main == weaponsoft)
        {
            if (data.id == 10309761)
            {
                return NewAnimBlend.EWeaponsType.Gatling;
            }
            if (data.subclass == 16)
            {
                return NewAnimBlend.EWeaponsType.Gatling;
            }
            if (data.subclass == 18)
            {
                return NewAnimBlend.EWeaponsType.Bowvs;
            }
            return NewAnimBlend.EWeaponsType.LongGun;
        }
        else if (Combat.Enum.WponSoft.Secondary == weaponsoft)
        {
            return NewAnimBlend.EWeaponsType.ShortGun;
        }
        else if (Combat.Enum.WponSoft.Throw == weaponsoft)
        {
            return NewAnimBlend.EWeaponsType.Bomb;
        }
        else if (Combat.Enum.WponSoft.C4 == weaponsoft)
        {
            return NewAnimBlend.EWeaponsType.C4;
        }
        else
        {
            if (Combat.Enum.WponSoft.Melee == weaponsoft)
            {
                if (data.subclass == 19)
                {
                    return NewAnimBlend.EWeaponsType.Glovevs;
                }
                return NewAnimBlend.EWeaponsType.Knife;
            }
            return NewAnimBlend.EWeaponsType.None;
        }
    }

    /// <summary>
    /// Checks run in order. In classType 1, baseID 10309761 is tested before subclass, and subclass
    /// 7 returns None before the LongGun default. classType 3 with a subclass other than 1, 4 or 5
    /// falls through to None. Unlike the Equipui overload, subclass 17 gives Suncha and subclass 1
    /// gives ShortGun.
    /// </summary>
    public NewAnimBlend.EWeaponsType GetWeaponType(DataItemBase data)
    {
        if (data == null)
        {
            return NewAnimBlend.EWeaponsType.None;
        }
        if (data.classType == 1)
        {
            if (data.baseID == 10309761)
            {
                return NewAnimBlend.EWeaponsType.Gatling;
            }
            if (data.subclass == 7)
            {
                return NewAnimBlend.EWeaponsType.None;
            }
            if (data.subclass == 1)
            {
                return NewAnimBlend.EWeaponsType.ShortGun;
            }
            if (data.subclass == 16)
            {
                return NewAnimBlend.EWeaponsType.Gatling;
            }
            if (data.subclass == 17)
            {
                return NewAnimBlend.EWeaponsType.Suncha;
            }
            if (data.subclass == 18)
            {
                return NewAnimBlend.EWeaponsType.Bowvs;
            }
            return NewAnimBlend.EWeaponsType.LongGun;
        }
        else if (data.classType == 3)
        {
            if (data.subclass == 1)
            {
                return NewAnimBlend.EWeaponsType.Bomb;
            }
            if (data.subclass == 4)
            {
                return NewAnimBlend.EWeaponsType.C4;
            }
            if (data.subclass == 5)
            {
                return NewAnimBlend.EWeaponsType.RPG;
            }
        }
        else if (data.classType == 2)
        {
            if (data.subclass == 19)
            {
                return NewAnimBlend.EWeaponsType.Glovevs;
            }
            return NewAnimBlend.EWeaponsType.Knife;
        }
        return NewAnimBlend.EWeaponsType.None;
    }
}
